/*
 * Interleaves the lower floats of both registers into the first: from [a0,a1,a2,a3] and
 * [b0,b1,b2,b3] it gives [a0,b0,a1,b1].
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.suffle_e_unpack
{
    public class UNPCKLPS : Instrucao
    {
        public UNPCKLPS(params Register[] regs) : base("UNPCKLPS", "unpack and interleave low packed single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Lane 1 is saved first because the second write replaces it before it moves to lane
            // 2. Lane 0 is saved too and written back unchanged.
            float r00 = registers[0].GetFloat(0);
            float r02 = registers[0].GetFloat(1);

                registers[0].SetFloat(0, r00);
                registers[0].SetFloat(1, registers[1].GetFloat(0));
                registers[0].SetFloat(2, r02);
                registers[0].SetFloat(3, registers[1].GetFloat(1));
        }
    }
}
