/*
 * Subtracts the operands word lane by word lane with unsigned saturation, over the first operand's
 * qtdWordsPack lanes.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.aritmeticas
{
    public class PSUBUSW : Instrucao
    {
        public PSUBUSW(params Register[] regs) : base("PSUBUSW", "subtract packed unsigned word integers with  unsigned saturation")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // The unsigned difference passes through OperationUnsignedSaturation at width 16
                // before SetWord stores it.
                registers[0].SetWord(i, Utils.OperationUnsignedSaturation(registers[1].GetWord(i) - registers[0].GetWord(i), 16));
            }
        }
    }
}
