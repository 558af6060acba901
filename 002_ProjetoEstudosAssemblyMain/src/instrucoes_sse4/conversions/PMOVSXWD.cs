namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    public class PMOVSXWD : Instrucao
    {
        public PMOVSXWD(Register dest, Register src) : base("PMOVSXWD", "Sign extend 4 packed 8-bit integers in the low 4 bytes of xmm2/m32 to 4 packed 32-bit integers in xmm1.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            // Dword i takes the byte at index i as returned by GetByteSigned, so only the low four
            // source bytes are read.
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                registers[0].SetDWordSigned(i, (int)registers[1].GetByteSigned(i));
            }

        }

    }
}
