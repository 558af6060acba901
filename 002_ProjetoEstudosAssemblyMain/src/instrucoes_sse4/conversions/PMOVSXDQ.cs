/*
 * Widens source dwords into the destination's qword lanes: qword i takes the signed dword i of the
 * source, so only the lowest source dwords are read.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    public class PMOVSXDQ : Instrucao
    {
        public PMOVSXDQ(Register dest, Register src) : base("PMOVSXDQ", "convert 2 signed words in pack, to 2 signed qwords")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdQWordsPack; i++)
            {
                registers[0].SetQWordSigned(i, registers[1].GetDWordSigned(i));
            }

        }

    }
}
