/*
 * Clears the interrupt flag bit in FlagsConfig, the counterpart of STI, and leaves the other flags
 * unchanged.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class CLI : Instrucao
    {
        public CLI() : base("CLI", "esvazia o interrupt flag")
        {
        }

        public override void Execute()
        {
            FlagsConfig.ClearBitFlag(FlagsConfig.BIT_INTERRUPT);
        }
    }
}
