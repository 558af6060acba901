/*
 * Computes a masked single-precision dot product in place. Destination and source lanes are first
 * copied into arrays, and immediate bits 4 to 7 enable the products of matching lanes. The enabled
 * products are summed into one float, then each destination lane gets that sum or 0. All reads
 * finish before any write, so the old destination lanes stay available while the products are
 * formed.
 */
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    /// <summary>
    /// Multiplies pairs of floats from destination and source under immediate bits, then stores the
    /// sum of the products into lanes chosen by the immediate.
    /// </summary>
    public class DPPS : Instrucao
    {
        public DPPS(Register dest, Register src, Register imm8)
            : base("DPPS", "Selectively multiply packed single precision floating-point values from xmm1 with packed double precision floating-point values from xmm2, add and selectively store the packed single precision floating-point values to xmm1.")
        {
            registers.Add(dest);
            registers.Add(src);
            registers.Add(imm8);
        }

        public override void Execute()
        {
            float[] tmp1 = new float[registers[0].qtdFloatsPack];
            float[] tmp2 = new float[registers[0].qtdFloatsPack];
            float[] x = new float[registers[0].qtdFloatsPack];
            float[] y = new float[registers[0].qtdFloatsPack];
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                x[i] = registers[0].GetFloat(i);
            }
            for (int i = 0; i < registers[1].qtdFloatsPack; i++)
            {
                y[i] = registers[1].GetFloat(i);
            }
            // The loop steps two lanes at a time and reads lane i + 1, so the destination's lane
            // count is expected to be even. With four lanes, bits 4, 5, 6 and 7 enable the
            // products of lanes 0, 1, 2 and 3.
            for (int i = 0; i < (registers[0].qtdFloatsPack); i += 2)
            {
                if (Utils.GetBit(registers[2].valor, 4 + i, 64) == 1)
                {
                    tmp1[i] = x[i] * y[i];
                }
                else tmp1[i] = 0;
                if (Utils.GetBit(registers[2].valor, 5 + i, 64) == 1)
                {
                    tmp2[i] = x[i + 1] * y[i + 1];
                }
                else
                    tmp2[i] = 0;
            }

            // The enabled products are summed, and the dot product goes to every selected lane.
            float soma = 0;
            for (int i = 0; i < (registers[0].qtdFloatsPack); i += 2)
            {
                soma += tmp1[i] + tmp2[i];
            }

            // Each lane's store is controlled by the same bit that enabled its product, bit 4 +
            // lane. For example, immediate 0x30 with destination 1, 2, 3, 4 and an all-1.0 source
            // gives a sum of 3, so lanes 0 and 1 become 3 and lanes 2 and 3 become 0.
            for (int i = 0; i < (registers[0].qtdFloatsPack); i += 2)
            {
                if (Utils.GetBit(registers[2].valor, 4 + i, 64) == 1)
                {
                    registers[0].SetFloat(i, soma);
                }
                else registers[0].SetFloat(i, 0);
                if (Utils.GetBit(registers[2].valor, 4 + i + 1, 32) == 1)
                {
                    registers[0].SetFloat(i + 1, soma);
                }
                else
                    registers[0].SetFloat(i + 1, 0);
            }
        }
    }
}
