/*
 * REPZ runs the same steps as REPE: it decrements CX, then jumps to the label's address minus one
 * when ZF is 1 and CX is above zero.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais.Jumpers.Loops
{
    public class REPZ:Instrucao
    {
        private Label labelToJump;
        public REPZ(Label labelLoop) : base("REPZ", "loop se ZF=1 e CX>0")
        {
            labelToJump = labelLoop;
        }

        public override void Execute()
        {
            VM.Inst().CX.valor = VM.Inst().CX.valor - 1;
            // CX counts down even on the pass where ZF ends the loop.
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1 && VM.Inst().CX.valor > 0)
            {
                VM.Inst().IP.valor = labelToJump.ipAdress - 1;
                VM.Inst().IPCounter = labelToJump.ipAdress - 1;
            }
        }

    }
}
