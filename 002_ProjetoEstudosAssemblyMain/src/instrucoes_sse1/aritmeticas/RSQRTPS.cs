using ProjetoEstudosAssembly.Main;
using System;
using System.Collections.Generic;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Replaces each float of the destination with the reciprocal of the square root of the
    /// source's float, or of its own without a source.
    /// </summary>
    public class RSQRTPS : Instrucao
    {
        public RSQRTPS(params Register[] regs) : base("RSQRTPS", "compute reciprocals of square roots of packed single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                // Zero gives infinity and a negative value gives NaN.
                registers[0].SetFloat(i, (1 / (float)Math.Sqrt((registers[1] ?? registers[0]).GetFloat(i))));
            }
        }
    }
}
