/*
 * Packs signed dwords into words with unsigned saturation through
 * Utils.OperationUnsignedSaturation at width 16. The destination's dwords fill the low words of
 * the destination, and the source's dwords fill the words after them.
 */
using ProjetoEstudosAssembly.Util;
using System;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.saturation
{
    public class PACKUSDW : Instrucao
    {
        public PACKUSDW(Register dest, Register src) : base("PACKUSDW", "Convert max qtd packed signed doubleword integers from xmm1 and max qtd packed signed doubleword integers from xmm2/m128 into 2*max qtd doublewords packed unsigned word integers in xmm1 using unsigned saturation.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            // Results are buffered as BigInteger, and the destination is written only after all
            // inputs have been read.
            BigInteger[] resultados = new BigInteger[registers[0].qtdWordsPack];
            // dif, the destination's dword count, is the word offset where the source's results
            // start; with 4 dwords, the source fills words 4 to 7.
            int dif = registers[0].qtdDWordsPack;
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                // Dwords are read as signed and saturated to the unsigned word range before they
                // are buffered.
                resultados[i] = Utils.OperationUnsignedSaturation(registers[0].GetDWordSigned(i), 16);
            }
            // The second half reads the source, but the loop is bounded by the destination's dword
            // count.
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                resultados[i + dif] = Utils.OperationUnsignedSaturation(registers[1].GetDWordSigned(i), 16);
            }
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // Every destination word lane is overwritten with its saturated result through
                // SetWordSigned.
                registers[0].SetWordSigned(i, resultados[i]);
            }
        }
    }
}
