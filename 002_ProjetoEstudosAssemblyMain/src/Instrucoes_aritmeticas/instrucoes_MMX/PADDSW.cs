/*
 * Adds the operands word lane by word lane with signed saturation, over the first operand's
 * qtdWordsPack lanes.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class PADDSW : Instrucao
    {
        public PADDSW(params Register[] regs) : base("PADDSW", "add packed signed word integers with signed saturation")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // The signed word sum passes through OperationSignedSaturation at width 16 before
                // SetWord stores it.
                registers[0].SetWord(i, Utils.OperationSignedSaturation(registers[0].GetWordSigned(i) + registers[1].GetWordSigned(i), 16));
            }
        }
    }

}
