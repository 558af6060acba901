namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    /// <summary>
    /// convert 2 unsigned words, to 2 unsigned qwords
    /// </summary>
    public class PMOVZXWQ : Instrucao
    {
        public PMOVZXWQ(Register dest, Register src) : base(" PMOVZXWQ", "convert 2 unsigned words, to 2 unsigned qwords")
        {
            registers.Add(dest);
            registers.Add(src);
        }

        public override void Execute()
        {
            // The lane count is fixed at two here rather than read from the register.
            for (int i = 0; i < 2; i++)
            {
                // Each lane takes an unsigned word, so 0x8000 becomes 32768.
                registers[0].SetQWord(i, registers[1].GetWord(i));
            }
        }
    }
}
