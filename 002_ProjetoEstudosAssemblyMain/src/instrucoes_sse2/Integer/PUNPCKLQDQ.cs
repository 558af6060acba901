/*
 * Leaves the first register's low quadword in lane 0 and copies the second register's low quadword
 * into lane 1.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer
{
    public class PUNPCKLQDQ : Instrucao
    {
        public PUNPCKLQDQ(params Register[] regs) : base("PUNPCKLQDQ", "Unpack low quadwords")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            registers[0].SetQWord(0, registers[0].GetQWord(0));
            registers[0].SetQWord(1, registers[1].GetQWord(0));
        }
    }
}
