/*
 * Clears the auxiliary flag bit, which AAA and AAS test and then set when they adjust.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class CLA : Instrucao
    {
        public CLA() : base("CLA", "esvazia o auxiliar parity flag")
        {
        }

        public override void Execute()
        {
             FlagsConfig.ClearBitFlag(FlagsConfig.BIT_AUXILIAR_PARITY);
        }
    }
}
