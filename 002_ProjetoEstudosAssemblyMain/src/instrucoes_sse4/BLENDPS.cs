/*
 * Blends single-precision lanes: when bit i of the third operand is 1, source lane i replaces
 * destination lane i, and otherwise the destination lane is left alone. The loop runs over the
 * destination's qtdFloatsPack lanes.
 */
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class BLENDPS : Instrucao
    {
        public BLENDPS(Register dest, Register src, Register immediate)
            : base("BLENDPS", "Packed single precision floating-point values from the second sourceoperand (third operand) are"
                        + " conditionally merged with values from the first source operand (second operand) and written to the destination operand (" +
                        "first operand). The immediate bits [7:0] determine whether the corresponding single precision floating-point value in the destination " +
                        "is copied from the second source or first source. If a bit in the mask, corresponding to a word, is “1”, then the single precision " +
                        "floating-point value in the second source operand is copied, else the value in the first source operand] is copied.")
        {
            registers.Add(dest);
            registers.Add(src);
            registers.Add(immediate);
        }

        public override void Execute()
        {
            for (int i = 0; i < (registers[0].qtdFloatsPack); i++)
            {
                // With four lanes and an immediate of 5 (binary 0101), lanes 0 and 2 come from the
                // source and lanes 1 and 3 keep their destination values.
                if (Utils.GetBit(registers[2].valor, i, 64) == 1)
                {
                    registers[0].SetFloat(i, registers[1].GetFloat(i));
                }
            }
        }
    }
}
