/*
 * Clears the zero flag bit, which LAHF copies into bit 3 of AL; nothing else changes.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class CLZ : Instrucao
    {
        public CLZ() : base("CLZ", "esvazia o zero flag")
        {
        }

        public override void Execute()
        {
             FlagsConfig.ClearBitFlag(FlagsConfig.BIT_ZERO);
        }
    }
}
