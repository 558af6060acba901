/*
 * Subtracts the operands word lane by word lane with signed saturation, over the first operand's
 * qtdWordsPack lanes.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.aritmeticas
{
    public class PSUBSW : Instrucao
    {
        public PSUBSW(params Register[] regs) : base(" PSUBSW", 
                                        " subtract packed signed word integers with signed saturation")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // The difference of the signed word reads passes through OperationSignedSaturation
                // at width 16 before SetWord stores it.
                registers[0].SetWord(i, Utils.OperationSignedSaturation(registers[1].GetWordSigned(i)- registers[0].GetWordSigned(i), 16));
            }
        }
    }
}
