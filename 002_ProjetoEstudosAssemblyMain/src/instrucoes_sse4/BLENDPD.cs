/*
 * Copies each double lane of the second operand into the first where the matching low bit of the
 * third operand is 1. Other lanes are left as they were, so the destination also serves as the
 * first source. The lane count comes from the destination's qtdDoublePack.
 */
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class BLENDPD : Instrucao
    {
        public BLENDPD(Register dest, Register src, Register immediate)
            : base("BLENDPD", "Packed double precision floating-point values from the second sourceoperand (third operand) are"
                        + " conditionally merged with values from the first source operand (second operand) and written to the destination operand (" +
                        "first operand). The immediate bits [7:0] determine whether the corresponding single precision floating-point value in the destination " +
                        "is copied from the second source or first source. If a bit in the mask, corresponding to a word, is “1”, then the double precision " +
                        "floating-point value in the second source operand is copied, else the value in the first source operand] is copied.")
        {
            registers.Add(dest);
            registers.Add(src);
            registers.Add(immediate);
        }

        public override void Execute()
        {
            for (int i = 0; i < (registers[0].qtdDoublePack); i++)
            {
                // Bit i selects lane i. With two lanes and an immediate of 2 (binary 10), only
                // lane 1 takes the source value and lane 0 keeps its own.
                if (Utils.GetBit(registers[2].valor, i, 64) == 1)
                {
                    registers[0].SetDouble(i, registers[1].GetDouble(i));
                }
            }
        }
    }
}
