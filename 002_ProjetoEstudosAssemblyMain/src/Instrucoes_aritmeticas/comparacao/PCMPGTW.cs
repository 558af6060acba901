/*
 * Tests, word lane by word lane, whether the second operand's word is greater than the first's.
 * The matching word of the first becomes 255 where it is, and 0 otherwise.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.comparacao
{
    public class PCMPGTW : Instrucao
    {
        public PCMPGTW(params Register[] regs) : base("PCMPGTW", "compare packed signed word integers for greater than")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // The operands are read as signed, as in PCMPGTB.
                if (registers[1].GetWordSigned(i) > registers[0].GetWordSigned(i))
                {
                    registers[0].SetWord(i, 255);
                }
                else
                {
                    // Equal words land here too, since the test is strictly greater.
                    registers[0].SetWord(i, 0);
                }
            }
        }
    }
}
