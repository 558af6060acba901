namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class MOVD : Instrucao
    {
        public MOVD(params Register[] regs) : base("MOVD", " Move um dado de 32 bits entre um registrador general-purpose e um registrador MMX")
        {
            registers.AddRange(regs);
        }

        /// <summary>
        /// Copies dword lane 0 of the source into dword lane 0 of the destination.
        /// </summary>
        public override void Execute()
        {
            registers[0].SetDWord(0, registers[1].GetDWord(0));
        }
    }

}
