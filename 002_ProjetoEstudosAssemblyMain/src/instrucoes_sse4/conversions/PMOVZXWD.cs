namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    /// <summary>
    /// Sign extend 4 packed 8-bit integers in the low 4 bytes of xmm2/m32 to 4 unsigned packed 32-bit integers in xmm1.
    /// </summary>
    public class PMOVZXWD : Instrucao
    {
        public PMOVZXWD(Register dest, Register src) : base("PMOVZXWD", "Sign extend 4 packed 8-bit integers in the low 4 bytes of xmm2/m32 to 4 unsigned packed 32-bit integers in xmm1.")
        {
            registers.Add(dest);
            registers.Add(src);
        }

        public override void Execute()
        {
            // The loop count comes from the destination's doubleword count, and each lane reads
            // source byte i.
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                // The byte is cast to int without a sign conversion, so values 0 to 255 stay
                // non-negative.
                registers[0].SetDWord(i, ((int)registers[1].GetByte(i)));
            }
        }
    }
}
