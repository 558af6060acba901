/*
 * Packs signed dwords into signed words with saturation. The destination's dwords fill the low
 * word lanes and the source's dwords fill the word lanes that follow.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class PACKSSDW : Instrucao
    {
        public PACKSSDW(params Register[] regs) : base("PACKSSDW",
                                        "converts packed signed doubleword integers  into packed signed word integers using signed saturation")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            // Both operands are taken to have this many dwords. With half = 2, destination dwords
            // go to words 0 and 1 and source dwords to words 2 and 3.
            int half = registers[0].qtdDWordsPack;
            for (int i = 0; i < half; i++)
            {
                // Each signed dword saturates to the signed word range.
                registers[0].SetWordSigned(i, Utils.OperationSignedSaturation(registers[0].GetDWordSigned(i), 16));
                registers[0].SetWordSigned(i + half, Utils.OperationSignedSaturation(registers[1].GetDWordSigned(i), 16));
            }
        }
    }

}
