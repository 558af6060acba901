/*
 * Multiplies each destination byte by the signed source byte in the same lane. It then sums each
 * neighbouring pair of products into a signed word clamped to 16 bits, and writes these words over
 * the destination.
 */
using ProjetoEstudosAssembly.Util;
using System;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PMADDUBSW : Instrucao
    {
        public PMADDUBSW(params Register[] regs) :
            base("PMADDUBSW", "multiplies each unsigned byte value with the corresponding signed byte value to produce an intermediate, 16-bit signed integer. Each adjacent pair of 16-bit signed values are added horizontally. The signed, saturated 16-bit results are packed to the destination operand")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            int qtdbyte = registers[0].qtdBytesPack;
            int[] destin = new int[registers[0].qtdBytesPack];
            int[] result_intermediario = new int[qtdbyte];
            // The destination bytes are taken from pack into an int array, and those values serve
            // as the multiplicands.
            registers[0].pack.CopyTo(destin, 0);
            for (int i = 0; i < qtdbyte; i++)
            {
                int destino = destin[i];
                // The source byte is signed: FFh counts as -1.
                int source = (sbyte)(byte)(registers[1].GetByte(i) & 0xFF);
                // For example, a destination value of 200 times a source byte of FFh gives 200 *
                // -1 = -200.
                result_intermediario[i] = destino * source;

            }
            int qtdword = registers[0].qtdWordsPack;
            for (int i = 0; i < qtdword; i++)
            {
                // Word i sums products 2i and 2i+1, then saturates to 16 signed bits: 255*127 +
                // 255*127 = 64770 becomes 32767. All products are computed before any word is
                // written.
                registers[0].SetWord(i, (int)Utils.OperationSignedSaturation(result_intermediario[2 * i] + result_intermediario[2 * i + 1], 16));

            }
        }
    }
}
