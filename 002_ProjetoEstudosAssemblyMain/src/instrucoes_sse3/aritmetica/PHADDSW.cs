/*
 * Adds adjacent signed words horizontally from the destination and source, clamping each sum to 16
 * signed bits, and stores the results as destination words.
 */
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.Linq;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PHADDSW : Instrucao
    {
        public PHADDSW(params Register[] regs) :
            base("PHADDSW", "adds two adjacent, signed 16-bit integers horizontally from the source and destination operands and packs the signed, saturated 16-bit results to the destination operand.")
        {
            // Index 0 is the destination and first input and index 1 is the second input, so at
            // least two registers are required.
            registers.AddRange(regs);
        }

        /// <summary>
        /// Words are read with GetWordSigned, so negative lanes add as negatives before the clamp:
        /// -5 + 3 gives -2, which is unchanged.
        /// </summary>
        public override void Execute()
        {
            // The sum is clamped to 16 signed bits: 30000+10000 = 40000 becomes 32767.
            OperacaoHorizontal.Executa(registers[0].qtdWordsPack, registers[0].GetWordSigned, registers[1].GetWordSigned, (a, b) => Utils.OperationSignedSaturation(a + b, 16), registers[0].SetWordSigned);
        }
    }
}
