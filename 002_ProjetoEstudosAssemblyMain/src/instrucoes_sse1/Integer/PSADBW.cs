using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.Integer
{
    /// <summary>
    /// Sums the absolute byte differences of each 8-byte half of both registers into the first
    /// word of that half of the destination: word 0, and word 4 on xmm.
    /// </summary>
    public class PSADBW : Instrucao
    {
        public PSADBW(params Register[] regs) : base("PSADBW", "compute sum of absolute differences")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int metade = 0; metade < registers[0].qtdBytesPack / 8; metade++)
            {
                // Starts at zero; the sum of eight bytes is at most 8 times 255, which is 2040.
                int valor = 0;
                for (int i = 8 * metade; i < 8 * metade + 8; i++)
                {
                    // Each difference is cast to byte after Abs, so it stays in 0 to 255.
                    valor += (byte)Utils.Abs(registers[1].GetByte(i) - registers[0].GetByte(i));
                }
                registers[0].SetWord(4 * metade, valor);
            }
        }
    }
}
