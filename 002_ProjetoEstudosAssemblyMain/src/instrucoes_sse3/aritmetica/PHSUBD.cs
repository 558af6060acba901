using System.Collections.Generic;
using System.Linq;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PHSUBD : Instrucao
    {
        public PHSUBD(params Register[] regs) :
            base("PHSUBD", " subtract two adjacent, signed 32-bit integers horizontally from the source and destination operands and packs the signed 32-bit results to the destination operand")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Each result is the lower dword minus the upper. The source's pairs are read and
            // written from offset tamanho.
            int tamanho = registers[0].qtdDWordsPack / 2;
            // Example with 4 dwords: tamanho 2, one pass. Dword 0 = d0-d1, dword 2 = s2-s3.
            for (int i = 0; i < tamanho; i += 2)
            {
                registers[0].SetDWord(i, registers[0].GetDWord(i) - registers[0].GetDWord(i + 1));
                registers[0].SetDWord(i + tamanho,
                registers[1].GetDWord(i + tamanho) -
                registers[1].GetDWord(i + tamanho + 1));
            }
        }
    }
}
