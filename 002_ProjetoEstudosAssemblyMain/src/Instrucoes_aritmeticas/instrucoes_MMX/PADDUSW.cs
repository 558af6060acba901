/*
 * Adds the operands word lane by word lane with unsigned saturation, over the first operand's
 * qtdWordsPack lanes.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class PADDUSW : Instrucao
    {
        public PADDUSW(params Register[] regs) : base("PADDUSW", "add packed unsigned word integers with unsigned saturation")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // The unsigned word sum passes through OperationUnsignedSaturation at width 16
                // before lane i is written.
                registers[0].SetWord(i, Utils.OperationUnsignedSaturation(registers[0].GetWord(i) + registers[1].GetWord(i), 16));
            }
        }
    }

}
