/*
 * Applies the sign of each source byte to the matching destination byte, over the destination's
 * qtdBytesPack lanes. The first loop computes Utils.ConversaoComplementoDe1 of every destination
 * byte before any lane is written, and the second loop writes only the lanes the source picks.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class PSIGNB : Instrucao
    {
        public PSIGNB(Register r0, Register r1) : base("PSIGNB", "negates each signed integer element of the destination operand if the sign of the corresponding dataPackByteOrWords element in the source operand is less than zero")
        {
            registers.Add(r0);
            registers.Add(r1);
        }

        public override void Execute()
        {

            // There is one slot per destination byte lane, and the source is indexed with the same
            // count, so both registers must hold at least that many byte lanes.
            int[] negativeComplement = new int[registers[0].qtdBytesPack];

            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                negativeComplement[i] = (int)Utils.ConversaoComplementoDe1(registers[0].GetByteSigned(i));
            }

            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // Lanes whose source byte is negative are replaced, lanes with a zero source are
                // cleared, and lanes with a positive source keep their value.
                if(registers[1].GetByteSigned(i) < 0)
                {
                    registers[0].SetByte(i, negativeComplement[i]);
                }
                else if (registers[1].GetByteSigned(i) == 0)
                {
                    registers[0].SetByte(i, 0);
                }
            }
        }
    }
}
