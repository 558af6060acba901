using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.movimento_de_dados
{
    /// <summary>
    /// Copies every float lane of the source into the destination, bounded by the destination's
    /// float count.
    /// </summary>
    public class MOVLPS : Instrucao
    {
        public MOVLPS(params Register[] regs) : base("MOVLPS", "move 2 float-points numero,para a parte baixa de um registrador SSE, ou vice-versa")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // The low half of the destination's floats, so the upper floats keep their values.
            for (int i = 0; i < (registers[0].qtdFloatsPack / 2); i++)
            {
                registers[0].SetFloat(i, registers[1].GetFloat(i));
            }
        }
    }
}
