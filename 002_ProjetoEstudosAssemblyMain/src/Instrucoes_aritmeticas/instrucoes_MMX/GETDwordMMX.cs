/*
 * Reads the dword lane selected by DI from the first operand and stores it, cast to long, as the
 * value of the second operand.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class GETDwordMMX : Instrucao
    {
        public GETDwordMMX(params Register[] regs) : base("GETDwordMMX", "armazena um dado de 32 bits, no 2o. operando, de um dword no registrador 1o. MMX, e indice em DI")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            int index = (int)VM.Inst().DI.valor;
            registers[1].valor = (long)registers[0].GetDWord(index);
        }
    }

}
