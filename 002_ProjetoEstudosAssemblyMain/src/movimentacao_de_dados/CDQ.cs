/*
 * Reads EAX, writes that value into AX, then sets EDX by the sign: 4294967295, all 32 bits set,
 * when bit 31 of EAX is 1, and 0 otherwise; Math.Pow gives that value exactly as a double before
 * the cast.
 */
using ProjetoEstudosAssembly.Util;
using System;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados
{
    public class CDQ : Instrucao
    {
        // Converte valor-dupla-palavra em valor-quad-palavra
        public CDQ() : base("CDQ", "converte o valor de EAX para EDX:AX, preserva o sinal de EAX")
        {
        }

        override
        public void Execute()
        {
            BigInteger valor = VM.Inst().EAX.valor;
            VM.Inst().AX.valor = valor;
            if (Utils.GetBit(valor, 31, 32) == 1)
                VM.Inst().EDX.valor = (BigInteger) (Math.Pow(2, 32) - 1);
            else
                VM.Inst().EDX.valor = 0;

            return;
        }
    }
}
