/*
 * Blends double lanes using the low bits of the third operand register, read as one number through
 * valor, as the mask. A 1 at bit i copies source lane i into the destination, and a 0 keeps the
 * destination lane. The lane count comes from the destination.
 */
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class BLENDVPD : Instrucao
    {
        public BLENDVPD(Register dest, Register src, Register immediate)
            : base("BLENDVPD", "Packed double precision floating-point values from the second source" +
            "operand (third operand) are conditionally merged with values from the first source operand (second operand) and written to the " +
            "destination operand (first operand). The immediate bits [7:0] determine whether the corresponding single precision floating-point value" +
            " in the destination is copied from the second source or first source. If a bit in the mask, corresponding to a word, is “1”, then the double " +
            "precision floating-point value in the second source operand is copied, else the value in the first source operand is copied.")
        {
            registers.Add(dest);
            registers.Add(src);
            registers.Add(immediate);
        }

        public override void Execute()
        {
            for (int i = 0; i < (registers[0].qtdDoublePack); i++)
            {
                 // A mask value of 1 takes lane 0 from the source and keeps lane 1.
                 if (Utils.GetBit(registers[2].valor, i, 64) == 1)
                {
                    registers[0].SetDouble(i, registers[1].GetDouble(i));
                }
                else
                {
                    // Writes the lane back with its own value, so it ends up unchanged and the
                    // result matches BLENDPD for the same mask.
                    registers[0].SetDouble(i, registers[0].GetDouble(i));
                }
            }
        }
    }
}
