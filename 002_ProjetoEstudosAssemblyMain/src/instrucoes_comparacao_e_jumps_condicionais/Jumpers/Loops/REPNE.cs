/*
 * REPNE decrements CX on every pass and jumps back to its label only when ZF is 0 and CX is still
 * above zero.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais.Jumpers.Loops
{
    public class REPNE:Instrucao
    {
        private Label labelToJump;
        public REPNE(Label labelLoop) : base("REPNE", "loop se ZF=0 e CX>0")
        {
            labelToJump = labelLoop;
        }
        public override void Execute()
        {
            VM.Inst().CX.valor = VM.Inst().CX.valor - 1;

            // Both conditions are checked after the decrement, so CX 1 on entry never jumps.
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 0&& VM.Inst().CX.valor>0)
            {
                VM.Inst().IP.valor = labelToJump.ipAdress - 1;
                VM.Inst().IPCounter = labelToJump.ipAdress - 1;
            }


        }
    }
}
