/*
 * Clears the sign flag bit, which LAHF copies into bit 4 of AL, and leaves the rest.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class CLS : Instrucao
    {
        public CLS() : base("CLS", "esvazia o signal flag")
        {
        }

        public override void Execute()
        {
             FlagsConfig.ClearBitFlag(FlagsConfig.BIT_SIGNAL);
        }
    }
}
