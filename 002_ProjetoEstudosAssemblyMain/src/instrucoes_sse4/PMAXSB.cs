/*
 * Replaces each byte lane of the destination with the larger of its own byte and the matching
 * source byte. Both bytes are read through GetByteSigned, and the result is written in place.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class PMAXSB : Instrucao
    {
        public PMAXSB(Register xm1, Register xm2) : base("PMAXSB", "Compare signed byte integers in mm2/m64 and mm1 and returns maximum values.")
        {
            this.registers.Add(xm1);
            this.registers.Add(xm2);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                int val1 = (int)registers[0].GetByteSigned(i);
                int val2 = (int)registers[1].GetByteSigned(i);
                // Because both reads are signed, a lane whose value reads as negative loses to any
                // lane that is zero or positive. On a tie the source value is written, which
                // equals the destination's value.
                if (val1 > val2)
                    registers[0].SetByte(i, val1);
                else
                    registers[0].SetByte(i, val2);

            }
        }
    }
}
