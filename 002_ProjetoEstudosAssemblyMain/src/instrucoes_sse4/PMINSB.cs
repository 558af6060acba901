/*
 * Replaces each byte lane of the destination with the smaller of its own byte and the matching
 * source byte. Both are read through GetByteSigned and written in place.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class PMINSB : Instrucao
    {
        public PMINSB(Register xm1, Register xm2) : base("PMINSB", "Compare signed byte integers in mm2/m64 and mm1 and returns minimum values.")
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
                // Because both reads are signed, a lane whose value reads as negative wins over
                // zero or any positive value. On a tie the source's equal value is written.
                if (val1 < val2)
                    registers[0].SetByte(i, val1);
                else
                    registers[0].SetByte(i, val2);

            }
        }
    }
}
