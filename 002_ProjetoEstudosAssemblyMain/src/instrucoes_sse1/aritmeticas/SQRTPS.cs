using ProjetoEstudosAssembly.Main;
using System;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Replaces each float of the destination with the square root of the source's float, or of
    /// its own without a source.
    /// </summary>
    public class SQRTPS : Instrucao
    {
        public SQRTPS(params Register[] regs) : base("SQRTPS", "compute square roots of packed single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                // Math.Sqrt works in double and the result is narrowed back to float; negatives
                // give NaN.
                registers[0].SetFloat(i, (float)Math.Sqrt((registers[1] ?? registers[0]).GetFloat(i)));
            }
        }
    }
}
