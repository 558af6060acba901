using System;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    /// <summary>
    /// The horizontal adds and subtracts: the low half of the result holds the pairs of the
    /// destination (d0 op d1, d2 op d3, ...), the high half those of the source. Every lane is
    /// read before any is written, so one register can be both operands.
    /// </summary>
    public static class OperacaoHorizontal
    {
        public static void Executa<T>(int qtdLanes, Func<int, T> destino, Func<int, T> origem, Func<T, T, T> operacao, Action<int, T> grava)
        {
            T[] resultado = new T[qtdLanes];
            int metade = qtdLanes / 2;
            for (int k = 0; k < metade; k++)
            {
                resultado[k] = operacao(destino(2 * k), destino(2 * k + 1));
                resultado[metade + k] = operacao(origem(2 * k), origem(2 * k + 1));
            }
            for (int k = 0; k < qtdLanes; k++)
            {
                grava(k, resultado[k]);
            }
        }
    }
}
