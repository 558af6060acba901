/*
 * Subtracts adjacent signed words horizontally from the destination and source, saturating each
 * difference to 16 signed bits, and writes the results as destination words.
 */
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
            // Registers keep argument order: index 0 is read and written, and index 1 is only
            // read.
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Each result is the lower word minus the upper, clamped to 16 signed bits:
            // -30000-10000 = -40000 becomes -32768.
            OperacaoHorizontal.Executa(registers[0].qtdWordsPack, registers[0].GetWordSigned, registers[1].GetWordSigned, (a, b) => Utils.OperationSignedSaturation(a - b, 16), registers[0].SetWordSigned);
        }
    }
}
