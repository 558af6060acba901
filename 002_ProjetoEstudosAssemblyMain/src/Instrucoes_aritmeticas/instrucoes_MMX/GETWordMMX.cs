/*
 * Reads the word lane selected by DI from the first operand and stores it, cast to int, as the
 * value of the second operand.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{

    public class GETWordMMX : Instrucao
    {
        public GETWordMMX(params Register[] regs) : base("GETWordMMX", "armazena um dado de 16 bits no 2o. operando, tendo 1o. operando um registrador MMX, e indice em DI")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            int index = (int)VM.Inst().DI.valor;
            registers[1].valor = (int)registers[0].GetWord(index);
        }
    }

}
