using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Divides the destination by the source, in that order, for the lower half of the lanes.
    /// </summary>
    public class DIVSS : Instrucao
    {
        public DIVSS(params Register[] regs) : base("DIVSS", "divide scalar single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // With four floats per pack this changes lanes 0 and 1; a zero in the source yields
            // infinity or NaN.
            for (int i = 0; i < registers[0].qtdFloatsPack / 2; i++)
            {
                float value = registers[0].GetFloat(i) / registers[1].GetFloat(i);
                registers[0].SetFloat(i, value);
            }
        }
    }
}
