/*
 * Moves the first register's high quadword into its low lane and then puts the second register's
 * high quadword in the high lane.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer
{
    public class PUNPCKHQDQ : Instrucao
    {
        public PUNPCKHQDQ(params Register[] regs) : base("PUNPCKHQDQ", "Unpack high quadwords")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            registers[0].SetQWord(0, registers[0].GetQWord(1));
            registers[0].SetQWord(1, registers[1].GetQWord(1));
        }
    }
}
