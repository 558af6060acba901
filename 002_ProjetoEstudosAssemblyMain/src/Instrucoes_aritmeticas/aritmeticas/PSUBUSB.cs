/*
 * Subtracts the operands byte lane by byte lane with unsigned saturation, over the first operand's
 * qtdBytesPack lanes.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.aritmeticas
{
    public class PSUBUSB : Instrucao
    {
        public PSUBUSB(params Register[] regs) : base("PSUBUSB",
                                        "subtract packed unsigned  byte integers with unsigned saturation")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // The raw difference of the unsigned reads goes through
                // OperationUnsignedSaturation at width 8 before lane i is written.
                registers[0].SetByte(i, Utils.OperationUnsignedSaturation(registers[1].GetByte(i) - registers[0].GetByte(i), 8));
            }
        }

    }
}
