/*
 * Sets the interrupt flag bit with the one-argument SetBitFlag, and CLI clears it again.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class STI : Instrucao
    {
        public STI() : base("STI", "seta para 1 o interrupt flag")
        {
        }

        public override void Execute()
        {
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_INTERRUPT);
        }
    }
}
