namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class MOVD : Instrucao
    {
        public MOVD(params Register[] regs) : base("MOVD", " Move um dado de 32 bits entre um registrador general-purpose e um registrador MMX")
        {
            registers.AddRange(regs);
        }

        /// <summary>
        /// Copies only word lane 0 of the source into word lane 0 of the destination.
        /// </summary>
        public override void Execute()
        {
            registers[0].SetWord(0, (int)registers[1].GetWord(0));
        }
    }

}
