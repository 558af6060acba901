/*
 * Tests, dword lane by dword lane, whether the second operand's dword is greater than the first's.
 * The matching dword of the first becomes 255 where it is, and 0 otherwise.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.comparacao
{
    public class PCMPGTD : Instrucao
    {
        public PCMPGTD(params Register[] regs) : base("PCMPGTD", "compare packed signed double word integers for  greater than")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                // Equal values give 0 because the test is strict; each pass reads and writes lane
                // i only.
                if (registers[1].GetDWord(i) > registers[0].GetDWord(i))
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
