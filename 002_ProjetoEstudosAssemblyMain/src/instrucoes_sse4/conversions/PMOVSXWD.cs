namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    public class PMOVSXWD : Instrucao
    {
        public PMOVSXWD(Register dest, Register src) : base("PMOVSXWD", "Sign extend 4 packed 16-bit integers in the low 8 bytes of xmm2/m64 to 4 packed 32-bit integers in xmm1.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            // Dword i takes signed word i, so only the low four source words are read.
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                registers[0].SetDWordSigned(i, (int)registers[1].GetWordSigned(i));
            }

        }

    }
}
