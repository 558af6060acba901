/*
 * Adds the operands byte lane by byte lane with unsigned saturation, over the first operand's
 * qtdBytesPack lanes.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class PADDUSB : Instrucao
    {
        public PADDUSB(params Register[] regs) : base("PADDUSB",
                                        "add packed unsigned byte integers with unsigned saturation")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // The unsigned sum goes through OperationUnsignedSaturation at width 8 before
                // SetByte stores it in lane i.
                registers[0].SetByte(i, Utils.OperationUnsignedSaturation(registers[0].GetByte(i) + registers[1].GetByte(i), 8));
            }
        }

    }

}
