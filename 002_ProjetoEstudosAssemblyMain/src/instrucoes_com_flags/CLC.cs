/*
 * Clears the carry flag bit, the one ADC adds in and DEC saves and restores.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class CLC : Instrucao
    {
        public CLC() : base("CLC", "esvazia o carry flag")
        {
        }

        public override void Execute()
        {
            FlagsConfig.ClearBitFlag(FlagsConfig.BIT_CARRY);
        }
    }
}
