/*
 * Clears the overflow flag bit, which SAHF loads from AL and LAHF writes to bit 5.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class CLO : Instrucao
    {
        public CLO() : base("CLO", "esvazia o overflow flag")
        {
        }

        public override void Execute()
        {
             FlagsConfig.ClearBitFlag(FlagsConfig.BIT_OVERFLOW);
        }
    }
}
