/*
 * Writes one over the square root of each lower-half float of the second register into the same
 * lane of the first, so 4 gives 0.5.
 */
using ProjetoEstudosAssembly.Main;
using System;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    public class RSQRTSS : Instrucao
    {
        public RSQRTSS(params Register[] regs) : base("RSQRTSS", "reciprocal of square root of scalar single precision floating-point value")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[1].qtdFloatsPack / 2; i++)
            {
                // The root is taken in double and cast to float before dividing. Zero gives
                // infinity and a negative value gives NaN.
                registers[0].SetFloat(i, (1 / (float)Math.Sqrt(registers[1].GetFloat(i))));
            }
        }
    }
}
