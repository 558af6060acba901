/*
 * Writes the exact reciprocal of each lower-half float of the second register into the same lane
 * of the first, so 4 becomes 0.25.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    public class RCPSS : Instrucao
    {
        public RCPSS(params Register[] regs) : base("RCPSS", "compute reciprocal of scalar single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // The lane count is taken from the source, so a second register is required. Zero
            // gives infinity and -0.0 gives negative infinity.
            for (int i = 0; i < registers[1].qtdFloatsPack / 2; i++)
            {
                float value = 1 / registers[1].GetFloat(i);

                registers[0].SetFloat(i, value);
            }
        }
    }
}
