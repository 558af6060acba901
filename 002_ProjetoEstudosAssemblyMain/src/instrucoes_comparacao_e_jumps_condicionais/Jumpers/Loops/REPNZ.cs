/*
 * REPNZ runs the same steps as REPNE: it decrements CX, then jumps to the label's address minus
 * one when ZF is 0 and CX is above zero.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais.Jumpers.Loops
{
    public class REPNZ:Instrucao
    {
        private Label labelToJump;
        public REPNZ(Label labelLoop) : base("REPNZ", "loop se ZF=0 e CX>0")
        {
            labelToJump = labelLoop;
        }
        public override void Execute()
        {
            VM.Inst().CX.valor = VM.Inst().CX.valor - 1;
            // CX 1 on entry becomes 0 here and the loop ends, whatever ZF holds.
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 0 && VM.Inst().CX.valor > 0)
            {
                VM.Inst().IP.valor = labelToJump.ipAdress - 1;
                VM.Inst().IPCounter = labelToJump.ipAdress - 1;
            }


        }
        
    }
}
