/*
 * Subtracts adjacent signed words horizontally from the destination and source via
 * OperacaoHorizontal. The differences are written back through SetWordSigned with no clamp of
 * their own.
 */
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.Linq;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PHSUBW : Instrucao
    {
        public PHSUBW(params Register[] regs) :
            base("PHSUBW", "performs horizontal subtraction on each adjacent pair of 16-bit signed integers by subtracting the most significant word from the least significant word of each pair in the source and destination operands, and packs the signed 16-bit results to the destination operand (first operand)")
        {
            // Execute uses index 0 as destination and first input and index 1 as second input, so
            // at least two registers must be passed.
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Each result is the lower word minus the upper; the setter decides how it fits in 16
            // bits.
            OperacaoHorizontal.Executa(registers[0].qtdWordsPack, registers[0].GetWordSigned, registers[1].GetWordSigned, (a, b) => a - b, registers[0].SetWordSigned);
        }
    }
}
