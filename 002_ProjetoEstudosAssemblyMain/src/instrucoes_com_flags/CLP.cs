/*
 * Clears the parity flag bit, which LAHF copies into bit 1 of AL, and leaves the rest.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class CLP : Instrucao
    {
        public CLP() : base("CLP", "esvazia o parity flag")
        {
        }

        public override void Execute()
        {
             FlagsConfig.ClearBitFlag(FlagsConfig.BIT_PARITY);
        }
    }
}
