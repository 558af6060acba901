/*
 * Converts each signed dword of the second register to a float in the same lane of the first. The
 * lane count comes from the source's dword count.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.conversao
{
    public class CVTPI2PS : Instrucao
    {
        public CVTPI2PS(params Register[] regs) : base("CVTPI2PS", "convert packed doubleword integers to packed single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < (registers[1].qtdDWordsPack); i++)
            {
                // Integers beyond 2^24 can round in float, so 16777217 becomes 16777216.0.
                float dword = (int)registers[1].GetDWordSigned(i);
                registers[0].SetFloat(i, dword);
            }
        }
    }
}
