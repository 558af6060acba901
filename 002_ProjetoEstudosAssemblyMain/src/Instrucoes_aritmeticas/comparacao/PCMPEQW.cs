/*
 * Compares the operands word lane by word lane, over the first operand's qtdWordsPack lanes, and
 * writes 255 into each matching word of the first and 0 into the others.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.comparacao
{
    public class PCMPEQW : Instrucao
    {
        public PCMPEQW(params Register[] regs) : base("PCMPEQW", "compare packed words for equal")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // Each pass reads and writes lane i only, so each compare sees the original words.
                if (registers[0].GetWord(i) == registers[1].GetWord(i))
                {
                    registers[0].SetWord(i, 255);
                }
                else
                {
                    registers[0].SetWord(i, 0);
                }
            }
        }
    }
}
