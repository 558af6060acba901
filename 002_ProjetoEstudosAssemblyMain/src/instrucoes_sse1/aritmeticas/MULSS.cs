/*
 * Multiplies lane pairs into the first register for the lower half of its lanes only. With four
 * floats, lanes 0 and 1 change and the upper lanes keep their values.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    public class MULSS : Instrucao
    {
        public MULSS(params Register[] regs) : base("MULSS", "multiply scalar single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack / 2; i++)
            {
                // A product too large for float becomes infinity. 2.5 times 4 gives 10.
                float value = registers[0].GetFloat(i) * registers[1].GetFloat(i);
                registers[0].SetFloat(i, value);
            }
        }
    }
}
