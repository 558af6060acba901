namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    /// <summary>
    /// convert 2 unsigned dwords in pack to 2 unsigned qwords
    /// </summary>
    public class PMOVZXDQ : Instrucao
    {
        /// <summary>
        /// The source register is stored at index 1 and the destination at index 0; Execute depends
        /// on this order.
        /// </summary>
        public PMOVZXDQ(Register dest, Register src) : base("PMOVZXDQ", "convert 2 unsigned dwords in pack to 2 unsigned qwords")
        {
            registers.Add(dest);
            registers.Add(src);
        }

        public override void Execute()
        {
            // Lane i of the destination takes unsigned dword i of the source, so only the lowest
            // dwords of the source are read.
            for (int i = 0; i < registers[0].qtdQWordsPack; i++)
            {
                registers[0].SetQWord(i, (uint)registers[1].GetDWord(i));
            }
        }
    }
}
