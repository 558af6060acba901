/*
 * Writes the value of the second operand, cast to int, into the dword lane of the first operand
 * selected by DI.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class SETDwordMMX : Instrucao
    {
        public SETDwordMMX(params Register[] regs) : base("SETDwordMMX", "move um dado de 32 bits, para o pack dwords MMX, tendo como indice em DI")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            int index = (int)VM.Inst().DI.valor;
            registers[0].SetDWord(index, (int)registers[1].valor);
        }
    }

}
