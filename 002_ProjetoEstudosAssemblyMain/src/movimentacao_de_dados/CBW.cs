/*
 * Sign-extends AL into AX: AX first takes AL's value, then AH is overwritten with 255 when bit 7
 * of AL is 1, or 0 otherwise, so AL = 0x80 gives AH = 0xFF.
 */
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados
{
    public class CBW : Instrucao
    {

        public CBW() : base("CBW", "converte o valor de AL para AX,perserva o sinal de AL para AX")
        {
        }
        override
        public void Execute()
        {
            BigInteger valor = VM.Inst().AL.valor;
            VM.Inst().AX.valor = valor;
            if (Utils.GetBit(valor, 7, 8) == 1)
                VM.Inst().AH.valor = 255;
            else
                VM.Inst().AH.valor = 0;

            return;
        }
    }
}
