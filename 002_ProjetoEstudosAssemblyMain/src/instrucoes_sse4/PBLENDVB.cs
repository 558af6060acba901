/*
 * Blends two registers byte by byte under a mask held in the third operand. For each byte lane of
 * the destination, the source byte replaces it when the mask byte's bit 7 is set; otherwise the
 * lane is left as it is.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class PBLENDVB : Instrucao
    {
        public PBLENDVB(Register xmm1, Register xmm2, Register imediateXMM) : base("PBLENDVB", "Select byte values from xmm1 and xmm2/m128 from mask specified in the high bit of each byte in XMM0 nand store the values into xmm1")
        {
            this.registers.Add(xmm1);
            this.registers.Add(xmm2);
            this.registers.Add(imediateXMM);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // Bit 7 of mask byte i is read with Utils.GetBit at byte width. The mask comes
                // from the third operand passed in, not from a fixed register.
                if (Utils.GetBit(registers[2].GetByte(i), 7, Utils.byteSize) == 1)
                {
                    registers[0].SetByte(i, registers[1].GetByte(i));

                }
                else 
                {
                    // With the mask bit clear, the destination byte is written back with its own
                    // value, so the lane does not change.
                    registers[0].SetByte(i, registers[0].GetByte(i));
			    }
            }
		}
    }
}
