namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    /// <summary>
    /// Zero extend 4 packed 16-bit integers in the low 8 bytes of xmm2/m64 to 4 unsigned packed 32-bit integers in xmm1.
    /// </summary>
    public class PMOVZXWD : Instrucao
    {
        public PMOVZXWD(Register dest, Register src) : base("PMOVZXWD", "Zero extend 4 packed 16-bit integers in the low 8 bytes of xmm2/m64 to 4 unsigned packed 32-bit integers in xmm1.")
        {
            registers.Add(dest);
            registers.Add(src);
        }

        public override void Execute()
        {
            // The loop count comes from the destination's doubleword count, and each lane reads
            // source word i.
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                // The word is cast to int without a sign conversion, so values 0 to 65535 stay
                // non-negative.
                registers[0].SetDWord(i, ((int)registers[1].GetWord(i)));
            }
        }
    }
}
