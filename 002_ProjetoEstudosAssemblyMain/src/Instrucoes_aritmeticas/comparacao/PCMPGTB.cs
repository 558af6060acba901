/*
 * Tests, byte lane by byte lane, whether the second operand's signed byte is greater than the
 * first's. Each byte of the first is overwritten with 255 where it is and 0 where it is not.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.comparacao
{
    public class PCMPGTB : Instrucao
    {
        public PCMPGTB(params Register[] regs) : base("PCMPGTB",
                                        "compare packed signed byte integers for greater than")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // Equal bytes give 0, since the test is strictly greater. Lane i is the only lane
                // written in this pass.
                if (registers[1].GetByteSigned(i) > registers[0].GetByteSigned(i))
                {
                    registers[0].SetByte(i, 255);
                }
                else
                {
                    registers[0].SetByte(i, 0);
                }
            }
        }
    }
}
