/*
 * Multiplies each float lane of the first register by the same lane of the second, in place,
 * across every lane of the first.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    public class MULPS : Instrucao
    {
        public MULPS(params Register[] regs) : base("MULPS", "multiply packed single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                // A product beyond the float range becomes infinity, so 1e30 times 1e30 gives
                // infinity.
                registers[0].SetFloat(i, registers[0].GetFloat(i) * registers[1].GetFloat(i));
            }
        }
    }
}
