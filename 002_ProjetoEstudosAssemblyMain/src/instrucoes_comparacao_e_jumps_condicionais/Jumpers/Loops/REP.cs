/*
 * REP decrements CX and, while CX stays above zero, sends both IP and IPCounter to one less than
 * its label's address.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais.Jumpers.Loops
{
    public class REP : Instrucao
    {
        //simples repetição com reg CX
        private Label labelToJump;
        public REP(Label labelLoop):base("REP", "loop se ZF=0 e CX>0")
        {
            labelToJump = labelLoop;
        }

        public override void Execute()
        {
            //um contador que eh decrementado a cada interação
            VM.Inst().CX.valor = VM.Inst().CX.valor - 1;
            // With CX 2 the body runs twice: the first REP leaves 1 and jumps, the second leaves 0
            // and falls through. A CX of 0 at entry becomes -1 and does not jump.
            if (VM.Inst().CX.valor > 0)
            {
                VM.Inst().IP.valor = labelToJump.ipAdress - 1;
                VM.Inst().IPCounter = labelToJump.ipAdress - 1;
            }


        }


    }
}
