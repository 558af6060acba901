/*
 * Packs signed dwords into words with signed saturation through Utils.OperationSignedSaturation at
 * width 16. The destination's dwords fill the low words of the destination, and the source's
 * dwords fill the words after them.
 */
using ProjetoEstudosAssembly.Util;
using System;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.saturation
{
    public class PACKSSDW : Instrucao
    {
        public PACKSSDW(Register dest, Register src) : base("PACKSSDW", "Convert max qtd packed signed doubleword integers from xmm1 and max qtd packed signed doubleword integers from xmm2/m128 into 2*max qtd double words packed unsigned word integers in xmm1 using signed saturation.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);

        }

        public override void Execute()
        {
            // All results are gathered in resultados and written only after every input dword has
            // been read.
            int[] resultados = new int[registers[0].qtdWordsPack];
            // dif, the destination's dword count, is the word offset where the source's results
            // start; with 4 dwords, the source fills words 4 to 7.
            int dif = registers[0].qtdDWordsPack;
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                resultados[i] = (int)Utils.OperationSignedSaturation(registers[0].GetDWordSigned(i), 16);
            }
            // This loop is bounded by the source's own dword count.
            for (int i = 0; i < registers[1].qtdDWordsPack; i++)
            {
                resultados[i + dif] = (int)Utils.OperationSignedSaturation(registers[1].GetDWordSigned(i), 16);
            }
            // Every destination word lane is overwritten from the buffer through SetWordSigned.
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {                
                registers[0].SetWordSigned(i,resultados[i]);
            }
        }
    }
}
