using ProjetoEstudosAssembly.Main;
using System;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Writes the square root of each source lane into the destination.
    /// </summary>
    public class SQRTSS : Instrucao
    {
        public SQRTSS(params Register[] regs) : base("SQRTSS", "compute square root of scalar single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // The loop covers every lane the source holds, not only the low one, so the
            // destination must hold as many floats.
            for (int i = 0; i < registers[1].qtdFloatsPack; i++)
            {
                registers[0].SetFloat(i, (float)Math.Sqrt(registers[1].GetFloat(i)));
            }
        }
    }
}
