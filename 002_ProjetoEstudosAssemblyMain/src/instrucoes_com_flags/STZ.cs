/*
 * Sets the zero flag bit to 1, which LAHF then reports as bit 3 of AL.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class STZ : Instrucao
    {
        public STZ() : base("STZ", "seta para 1 o zero flag")
        {
        }

        public override void Execute()
        {
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO,1);
        }
    }
}
