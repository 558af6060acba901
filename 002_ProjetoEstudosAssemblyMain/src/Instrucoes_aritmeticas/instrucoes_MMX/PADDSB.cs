/*
 * Adds the operands byte lane by byte lane with signed saturation, over the first operand's
 * qtdBytesPack lanes.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class PADDSB : Instrucao
    {
        public PADDSB(params Register[] regs) : base("PADDSB", " add packed signed byte integers with signed saturation")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // The sum of the signed reads goes through OperationSignedSaturation at width 8
                // before lane i is written.
                registers[0].SetByte(i, Utils.OperationSignedSaturation(registers[0].GetByteSigned(i) + registers[1].GetByteSigned(i), 8));
            }
        }
    }

}
