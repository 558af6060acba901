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
            // Destination pairs come from its low words. Source pairs are read from index tamanho
            // upward and land at the same offset.
            int tamanho = registers[0].qtdWordsPack / 2;
            // Example with 8 words: tamanho 4, passes i = 0 and 2. Word 4 gets s4+s5.
            for (int i = 0; i < tamanho; i += 2)
            {
                // The sum is formed in int, and the setter decides how it fits in 16 bits.
                registers[0].SetWordSigned(i, (int)(registers[0].GetWordSigned(i) +
                registers[0].GetWordSigned(i + 1)));
                registers[0].SetWordSigned(i + tamanho,
                (int)(registers[1].GetWordSigned(i + tamanho) +
                registers[1].GetWordSigned(i + tamanho + 1)));
            }
        }
    }
}
