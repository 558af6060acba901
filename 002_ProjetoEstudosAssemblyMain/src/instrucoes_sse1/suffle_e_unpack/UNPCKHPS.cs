/*
 * Interleaves the upper floats of both registers into the first: from [a0,a1,a2,a3] and
 * [b0,b1,b2,b3] it gives [a2,b2,a3,b3].
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.suffle_e_unpack
{
    public class UNPCKHPS : Instrucao
    {
        public UNPCKHPS(params Register[] regs) : base("UNPCKHPS", "unpack and interleave high packed single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
                // Each destination lane is read before the write that replaces it, so these four
                // steps must keep this order.
                registers[0].SetFloat(0, registers[0].GetFloat(2));
                registers[0].SetFloat(1, registers[1].GetFloat(2));
                registers[0].SetFloat(2, registers[0].GetFloat(3));
                registers[0].SetFloat(3, registers[1].GetFloat(3));
        }
    }
}
