using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    /// <summary>
    /// Packs destination words into the low bytes and source words into the bytes that follow,
    /// saturating at width 8.
    /// </summary>
    public class PACKSSWB : Instrucao
    {
        public PACKSSWB(params Register[] regs) : base("PACKSSWB", " pack words into bytes  with signed saturation")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                registers[0].SetByte(i, Utils.OperationSignedSaturation(registers[0].GetWordSigned(i), 8));
                // The source words follow the destination's: from byte 4 on mm, from byte 8 on xmm.
                registers[0].SetByte(i + registers[0].qtdWordsPack, Utils.OperationSignedSaturation(registers[1].GetWordSigned(i), 8));
            }
        }
    }

}
