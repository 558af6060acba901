/*
 * Scans the source's words for the smallest value read through GetWord. It then writes that value
 * to destination word 0, its index to word 1, and zero to every higher destination word.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.horizontal_search
{
    public class PHMINPOSUW : Instrucao
    {
        public PHMINPOSUW(Register dest, Register src) : base("PHMINPOSUW", "Find the minimum unsigned word in xmm2/m128 and place its value in the low word of xmm1 and its index in the second-lowest word of xmm1")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }
        public override void Execute()
        {
            int posMin = 0;
            // Starting from word 0 with index 0 means a source whose words are all equal reports
            // index 0.
            BigInteger valorMin = registers[1].GetWord(0);
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // The strict comparison keeps the first index on ties: source words 5, 3, 3 give
                // value 3 at index 1. The scan covers as many source words as the destination has
                // word lanes.
                if (registers[1].GetWord(i) < valorMin)
                {
                    valorMin = registers[1].GetWord(i);
                    posMin = i;
                }
            }
            registers[0].SetWord(0, (int)valorMin);
            registers[0].SetWord(1, posMin);
            for (int i = 2; i < registers[0].qtdWordsPack; i++)
            {
                registers[0].SetWord(i, 0);
            }

        }
    }
}
