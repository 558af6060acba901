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
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Each result is the lower word minus the upper. Source pairs are read and written
            // from offset tamanho.
            int tamanho = registers[0].qtdWordsPack / 2;
            // Example with 8 words: tamanho 4, passes i = 0 and 2. Word 4 = s4-s5.
            for (int i = 0; i < tamanho; i += 2)
            {
                // The difference is formed in int, and the setter decides how it fits in 16 bits.
                registers[0].SetWordSigned(i, (int)(registers[0].GetWordSigned(i) -
                registers[0].GetWordSigned(i + 1)));
                registers[0].SetWordSigned(i + tamanho, (int)(registers[1].GetWordSigned(i + tamanho) -
                registers[1].GetWordSigned(i + tamanho + 1)));
            }
        }
    }
}
