using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.Linq;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PHSUBSW : Instrucao
    {
        public PHSUBSW(params Register[] regs) :
            base("PHSUBSW", "subtract two adjacent, signed 16-bit integers horizontally from the source and destination operands and packs the signed, saturated 16-bit results to the destination operand.")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Each result is the lower word minus the upper, clamped to 16 signed bits.
            int tamanho = registers[0].qtdWordsPack / 2;
            for (int i = 0; i < tamanho; i += 2)
            {
                // The difference is formed in int before clamping. For example -30000-10000 =
                // -40000 becomes -32768.
                registers[0].SetWordSigned(i, (int)Utils.OperationSignedSaturation(registers[0].GetWordSigned(i) - registers[0].GetWordSigned(i + 1), 16));
                registers[0].SetWordSigned(i + tamanho, (int)Utils.OperationSignedSaturation(registers[1].GetWordSigned(i + tamanho) - registers[1].GetWordSigned(i + tamanho + 1), 16));
            }
        }
    }
}
