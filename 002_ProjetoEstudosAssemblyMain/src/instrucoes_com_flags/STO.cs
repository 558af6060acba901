/*
 * Sets the overflow flag bit to 1, which LAHF then reports as bit 5 of AL.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class STO: Instrucao
    {
        public STO() : base("STO", "seta para 1 o overflow flag")
        {
        }

        public override void Execute()
        {
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_OVERFLOW, 1);
        }
    }
}
