using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    /// <summary>
    /// Multiplies pairs of doubles from destination and source under immediate bits 4 and 5, then
    /// writes their sum to lanes controlled by the immediate.
    /// </summary>
    public class DPPD : Instrucao
    {
        public DPPD(Register dest, Register src,Register imm8)
            : base("DPPD", "Selectively multiply packed double precision floating-point values from xmm1 with packed double precision floating-point values from xmm2, add and selectively store the packed double precision floating-point values to xmm1.")
        {
            registers.Add(dest);
            registers.Add(src);
            registers.Add(imm8);
        }

        /// <summary>
        /// Both inputs are copied into arrays first so writing the destination later cannot change
        /// the factors being read.
        /// </summary>
        public override void Execute()
        {
            double[] tmp1 = new double[registers[0].qtdDoublePack];
            double[] tmp2 = new double[registers[0].qtdDoublePack];
            double[] x = new double[registers[0].qtdDoublePack];
            double[] y = new double[registers[0].qtdDoublePack];
            for (int i = 0; i < registers[0].qtdDoublePack; i++)
            {
                x[i] = registers[0].GetDouble(i);
            }
            for (int i = 0; i < registers[1].qtdDoublePack; i++)
            {
                y[i] = registers[1].GetDouble(i);
            }
            // Steps over lanes in pairs; with two doubles the loop runs once, handling lanes 0 and
            // 1.
            for (int i = 0; i < (registers[0].qtdDoublePack); i += 2)
            {
                // Bit 4 enables the first product and bit 5 the second, regardless of the pair
                // index.
                if (Utils.GetBit(registers[2].valor, 4, 64) == 1)
                {
                    tmp1[i] = x[i] * y[i];
                }
                else tmp1[i] = 0;
                if (Utils.GetBit(registers[2].valor, 5, 64) == 1)
                {
                    tmp2[i] = x[i + 1] * y[i + 1];
                }
                else
                    tmp2[i] = 0;
            }

            // The two enabled products are summed, and the dot product goes to each selected lane.
            // A lane whose selecting bit is 0 is set to 0 instead of keeping its old value.
            for (int i = 0; i < (registers[0].qtdDoublePack); i += 2)
            {
                if (Utils.GetBit(registers[2].valor, 4 + i, 64) == 1)
                {
                    registers[0].SetDouble(i, tmp1[i] + tmp2[i]);
                }
                else registers[0].SetDouble(i, 0);
                if (Utils.GetBit(registers[2].valor, 4 + i + 1, 64) == 1)
                {
                    registers[0].SetDouble(i + 1, tmp1[i] + tmp2[i]);
                }
                else
                    registers[0].SetDouble(i + 1, 0);
            }
        }
    }
}
