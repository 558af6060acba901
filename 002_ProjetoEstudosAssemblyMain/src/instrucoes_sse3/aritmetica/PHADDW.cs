using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.Linq;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PHADDW : Instrucao
    {
        public PHADDW(params Register[] regs) :
            base("PHADDW", " adds two adjacent, signed 16-bit integers horizontally from the source and destination operands and packs the signed 16-bit results to the destination operand")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // The sum is formed in BigInteger, and the setter decides how it fits in 16 bits.
            OperacaoHorizontal.Executa(registers[0].qtdWordsPack, registers[0].GetWordSigned, registers[1].GetWordSigned, (a, b) => a + b, registers[0].SetWordSigned);
        }
    }
}
