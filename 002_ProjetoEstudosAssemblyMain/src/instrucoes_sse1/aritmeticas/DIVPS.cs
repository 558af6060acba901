/*
 * Divides each float lane of the first register by the same lane of the second, in place, across
 * every lane of the first.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    public class DIVPS : Instrucao
    {
        public DIVPS(params Register[] regs) : base("DIVPS", "divide packed, single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                // Float rules apply: 6 over 4 gives 1.5, 1 over 0 gives infinity, and 0 over 0
                // gives NaN.
                registers[0].SetFloat(i, registers[0].GetFloat(i) / registers[1].GetFloat(i));

            }
        }
    }
}
