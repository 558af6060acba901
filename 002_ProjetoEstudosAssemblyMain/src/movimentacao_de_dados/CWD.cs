using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados
{
    /// <summary>
    /// Sign-extends AX into DX.
    /// </summary>
    public class CWD : Instrucao
    {
        // converte valor-palavra para valor-dupla-palavra
        public CWD() : base("CWD", "converte o valor de AX para DX:AX")
        {
        }
        override
        public void Execute()
        {
            BigInteger valor = VM.Inst().AX.valor;
            // DX takes the sign of AX: 65535 when bit 15 is set, 0 otherwise.
            if (Utils.GetBit(valor, 15, 16) == 1)
                VM.Inst().DX.valor = 65535;
            else
                VM.Inst().DX.valor = 0;
            VM.Inst().AX.valor = valor;

            return;
        }
    }
}
