/*
 * Widens source bytes into the destination's word lanes: word i takes byte i read through
 * GetByteSigned. Only as many low source bytes as there are destination words are read.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    public class PMOVSXBW : Instrucao
    {
        public PMOVSXBW(Register dest, Register src) : base("PMOVSXBW", "Sign extend 8 packed 8-bit integers in the low 8 bytes of xmm2/m64 to 8 packed 16-bit integers in xmm1")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                registers[0].SetWordSigned(i, (int)registers[1].GetByteSigned(i));
            }

        }

    }
}
