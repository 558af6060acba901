/*
 * Clears the direction flag bit, which STD sets again, and leaves the other flags unchanged.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class CLD : Instrucao
    {
        public CLD() : base("CLD", "esvazia o direct flag")
        {
        }

        public override void Execute()
        {
            FlagsConfig.ClearBitFlag(FlagsConfig.BIT_DIRECT);
        }
    }
}
