using ProjetoEstudosAssembly.Main;
using System;
using System.Collections.Generic;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Replaces each float of the destination with the reciprocal of its square root.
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
                // Zero gives infinity and a negative value gives NaN; the input is the destination
                // itself.
                registers[0].SetFloat(i, (1 / (float)Math.Sqrt(registers[0].GetFloat(i))));
            }
        }
    }
}
