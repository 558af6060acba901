/*
 * Sets the carry flag through the one-argument SetBitFlag, so a following ADC adds one more.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class STC : Instrucao
    {
        public STC() : base("STC", "seta para 1 o carry flag")
        {
        }

        public override void Execute()
        {
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY); // carry flag
        }
    }
}
