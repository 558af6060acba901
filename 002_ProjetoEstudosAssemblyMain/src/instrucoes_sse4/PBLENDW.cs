/*
 * Blends two registers word by word under a mask held in the third operand. For each word lane of
 * the destination, the source word replaces it when the mask word's bit 15 is set; otherwise the
 * lane is left as it is.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class PBLENDW : Instrucao
    {
        public PBLENDW(Register dest, Register src, Register imediateXMM) : base("PBLENDW", "Select word values from xmm1 and xmm2/m128 from mask specified in the high bit of each word in XMM0 nand store the values into xmm1")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(imediateXMM);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // Bit 15 of mask word i is read with Utils.GetBit at word width. The mask comes
                // from the third operand passed in, not from a fixed register.
                if (Utils.GetBit(registers[2].GetWord(i), 15, Utils.wordSize) == 1)
                {
                    registers[0].SetWord(i, registers[1].GetWord(i));
                }
                else
                {
                    // With the mask bit clear, the destination word is written back with its own
                    // value, so the lane does not change.
                    registers[0].SetWord(i, registers[0].GetWord(i));
                }
            }
        }
    }
}
