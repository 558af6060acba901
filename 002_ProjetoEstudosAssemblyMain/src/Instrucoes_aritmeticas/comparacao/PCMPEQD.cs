/*
 * Compares the operands dword lane by dword lane, over the first operand's qtdDWordsPack lanes,
 * and overwrites each dword of the first with 255 on a match and 0 otherwise.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.comparacao
{
    public class PCMPEQD : Instrucao
    {
        public PCMPEQD(params Register[] regs) : base("PCMPEQD", " compare packed double words for equal")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                // Each pass touches only lane i, so earlier writes never change a later compare.
                if (registers[0].GetDWord(i) == registers[1].GetDWord(i))
                {
                    registers[0].SetDWord(i, 255);
                }
                else
                {
                    registers[0].SetDWord(i, 0);
                }
            }
        }
    }
}
