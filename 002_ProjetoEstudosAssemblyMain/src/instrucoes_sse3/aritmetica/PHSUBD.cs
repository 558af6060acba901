/*
 * Subtracts adjacent dwords horizontally from the destination and source through
 * OperacaoHorizontal, storing the differences in the destination dwords.
 */
using System.Collections.Generic;
using System.Linq;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PHSUBD : Instrucao
    {
        public PHSUBD(params Register[] regs) :
            base("PHSUBD", " subtract two adjacent, signed 32-bit integers horizontally from the source and destination operands and packs the signed 32-bit results to the destination operand")
        {
            // Execute reads index 0 as destination and first input and index 1 as second input, so
            // fewer than two registers cannot run.
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Each result is the lower dword minus the upper.
            OperacaoHorizontal.Executa(registers[0].qtdDWordsPack, registers[0].GetDWord, registers[1].GetDWord, (a, b) => a - b, registers[0].SetDWord);
        }
    }
}
