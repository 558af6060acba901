/*
 * Subtracts the operands byte lane by byte lane with signed saturation, over the first operand's
 * qtdBytesPack lanes.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.aritmeticas
{
    public class PSUBSB : Instrucao
    {
        public PSUBSB(params Register[] regs) : base(" PSUBSB",
                                         " subtract packed signed byte integers with signed saturation")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // The difference of the two signed reads goes through OperationSignedSaturation at
                // width 8 before SetByte stores it in lane i.
                registers[0].SetByte(i, Utils.OperationSignedSaturation(registers[1].GetByteSigned(i) - registers[0].GetByteSigned(i), 8));
            }
        }
    }
}
