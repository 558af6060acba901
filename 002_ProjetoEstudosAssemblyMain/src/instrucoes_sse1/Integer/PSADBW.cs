using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.Integer
{
    /// <summary>
    /// Sums the absolute byte differences of both registers into the destination's first word.
    /// </summary>
    public class PSADBW : Instrucao
    {
        public PSADBW(params Register[] regs) : base("PSADBW", "compute sum of absolute differences")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Starts at zero; the sum of sixteen bytes is at most 16 times 255, which is 4080.
            int valor = 0;
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // Each difference is cast to byte after Abs, so it stays in 0 to 255.
                valor += (byte)Utils.Abs(registers[1].GetByte(i) - registers[0].GetByte(i));
            }
            registers[0].SetWord(0, valor);
        }
    }
}
