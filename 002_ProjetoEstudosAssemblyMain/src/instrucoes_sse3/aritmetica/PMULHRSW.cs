/*
 * Multiplies matching signed words of the destination and source, then scales and rounds each
 * product. The results are written back into the destination words.
 */
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
  public  class PMULHRSW : Instrucao
    {
        public PMULHRSW(params Register[] regs) :
            base("PMULHRSW", " multiplies vertically each signed 16-bit integer from the destination operand with the corresponding signed 16-bit integer of the source operand, producing intermediate, signed 32-bit integers.")
        {
            // Index 0 is both a factor and the target, and index 1 is the other factor.
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Results are held in backup and written only after every lane is computed. This way,
            // every product uses the destination's original words.
            BigInteger[] backup = new BigInteger[registers[0].qtdWordsPack];
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // The 32-bit product is shifted right by 14, rounded by adding 1 and shifted once
                // more, then masked. For example 16384*16384 = 268435456, which becomes 8192.
                BigInteger resultado = ((((registers[0].GetWordSigned(i) * registers[1].GetWordSigned(i)) >> 14) + 1) >> 1) & (int)Utils.Mask(16, 33);
                backup[i] = resultado;
            }
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // SetWordSigned stores each rounded, masked value into its lane after the full
                // pass.
                registers[0].SetWordSigned(i, backup[i]);
            }
        }
    }
}
