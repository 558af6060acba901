/*
 * Sets the parity flag bit to 1, which LAHF then reports as bit 1 of AL.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class STP : Instrucao
    {
        public STP() : base("STP", "seta para 1 o parity flag")
        {
        }

        public override void Execute()
        {
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY,1);
        }
    }
}
