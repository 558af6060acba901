/*
 * Sets the direction flag bit with the one-argument SetBitFlag, and CLD clears it again.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class STD : Instrucao
    {
        public STD() : base("STD", "seta para 1 o carry flag")
        {
        }

        public override void Execute()
        {
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_DIRECT);
        }
    }
}
