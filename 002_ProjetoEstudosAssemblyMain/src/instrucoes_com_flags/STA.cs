/*
 * Sets the auxiliary flag, which makes AAA and AAS adjust even when the low nibble is 9 or less.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class STA: Instrucao
    {
        public STA() : base("STA", "seta para 1 o auxiliar parity flag")
        {
        }

        public override void Execute()
        {
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_AUXILIAR_PARITY, 1);
        }
    }
}
