/*
 * Blends float lanes using the low bits of the third operand register as the mask. Bit i set
 * copies source lane i into the destination, and bit i clear leaves destination lane i as it was.
 * The loop count is the destination's qtdFloatsPack.
 */
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class BLENDVPS : Instrucao
    {
        public BLENDVPS(Register dest, Register src, Register immediate)
            : base("BLENDVPS", "Packed float precision floating-point values from the second source operand (third operand) are"
                         + " conditionally merged with values from the first source operand (second operand) and written to the destination operand (" +
                         "first operand). The immediate bits [7:0] determine whether the corresponding single precision floating-point value in the destination " +
                         "is copied from the second source or first source. If a bit in the mask, corresponding to a word, is “1”, then " +
                         "the double precision floating-point value in the second source operand is copied, else the value in the first source operand is copied.")
        {
            registers.Add(dest);
            registers.Add(src);
            registers.Add(immediate);
        }

        public override void Execute()
        {
            for (int i = 0; i < (registers[0].qtdFloatsPack); i++)
            {
                 // With four lanes, a mask value of 12 (binary 1100) takes lanes 2 and 3 from the
                 // source and keeps lanes 0 and 1.
                 if (Utils.GetBit(registers[2].valor, i, 64) == 1)
                {
                    registers[0].SetFloat(i, registers[1].GetFloat(i));
                }
                else
                {
                    // Rewrites the lane with its own value, so a clear bit leaves the destination
                    // float unchanged.
                    registers[0].SetFloat(i, registers[0].GetFloat(i));
                }
            }
        }
    }
}
