using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Replaces each float of the destination with the exact reciprocal of the source's float, or
    /// of its own without a source.
    /// </summary>
    public class RCPPS : Instrucao
    {
        public RCPPS(params Register[] regs) : base("RCPPS", "compute reciprocals of packed single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                // A zero lane gives infinity.
                float value = 1/(registers[1] ?? registers[0]).GetFloat(i);

                registers[0].SetFloat(i, value);

            }
        }
    }
}
