/*
 * Sets the sign flag bit to 1, which LAHF then reports as bit 4 of AL.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class STS : Instrucao
    {
        public STS() : base("STS", "seta para 1 o signal flag")
        {
        }

        public override void Execute()
        {
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL,1);
        }
    }
}
