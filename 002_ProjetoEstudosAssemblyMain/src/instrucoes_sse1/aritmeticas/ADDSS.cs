using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Adds every float lane pair, not just the low lane, into the destination.
    /// </summary>
    public class ADDSS : Instrucao
    {
        public ADDSS(params Register[] regs) : base("ADDSS", "add scalar single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // The loop runs over all lanes of the destination, so the source must hold at least as
            // many floats.
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                registers[0].SetFloat(i, registers[0].GetFloat(i) + registers[1].GetFloat(i));
            }
        }
    }
}
