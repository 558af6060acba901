using ProjetoEstudosAssembly.Main;
using System;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Writes the square root of the low source lanes into the destination.
    /// </summary>
    public class SQRTSS : Instrucao
    {
        public SQRTSS(params Register[] regs) : base("SQRTSS", "compute square root of scalar single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // With four floats per pack lanes 0 and 1 change and lanes 2 and 3 stay, as in the
            // other scalar forms.
            for (int i = 0; i < registers[1].qtdFloatsPack / 2; i++)
            {
                registers[0].SetFloat(i, (float)Math.Sqrt(registers[1].GetFloat(i)));
            }
        }
    }
}
