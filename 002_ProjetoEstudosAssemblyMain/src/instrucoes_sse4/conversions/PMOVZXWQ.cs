namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    /// <summary>
    /// convert 2 signed word, to 2 unsigned qwords
    /// </summary>
    public class PMOVZXWQ : Instrucao
    {
        public PMOVZXWQ(Register dest, Register src) : base(" PMOVZXWQ", "convert 2 signed word, to 2 unsigned qwords")
        {
            registers.Add(dest);
            registers.Add(src);
        }

        public override void Execute()
        {
            // The lane count is fixed at two here rather than read from the register.
            for (int i = 0; i < 2; i++)
            {
                // Each lane takes a signed word, so a negative word is stored as a negative value
                // in the qword lane.
                registers[0].SetQWord(i, registers[1].GetWordSigned(i));
            }
        }
    }
}
