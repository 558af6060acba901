/*
 * REPE decrements CX on every pass and jumps back to its label only when ZF is 1 and CX is still
 * above zero.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais.Jumpers.Loops
{
    public class REPE:Instrucao
    {
        private Label labelToJump;
        public REPE(Label labelLoop) :base("REPE","loop se ZF=1 e CX>0")
        {
            labelToJump = labelLoop;
        }
        public override void Execute()
        {
            // The decrement comes before the ZF test, so a loop ended by ZF still leaves CX one
            // lower.
            VM.Inst().CX.valor = VM.Inst().CX.valor - 1;

            // somente se a FLAG ZERO for 1 eh possivel realizar iteracao 
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1 && VM.Inst().CX.valor > 0)
            {
                VM.Inst().IP.valor = labelToJump.ipAdress - 1;
                VM.Inst().IPCounter = labelToJump.ipAdress - 1;

            }


        }
    }
}
