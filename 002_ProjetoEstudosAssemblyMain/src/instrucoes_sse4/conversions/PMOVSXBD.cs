/*
 * Widens source bytes into the destination's dword lanes: dword i takes byte i read through
 * GetByteSigned. As a result, only as many low source bytes as there are destination dwords are
 * read.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    public class PMOVSXBD : Instrucao
    {
        public PMOVSXBD(Register dest, Register src) : base("PMOVSXBD", "Sign extend 8 packed 8-bit integers in the low 8 bytes of xmm2/m64 to 4 signed packed 32-bit integers in xmm1")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                registers[0].SetDWordSigned(i,(int)registers[1].GetByteSigned(i));
            }

        }
    }
}
