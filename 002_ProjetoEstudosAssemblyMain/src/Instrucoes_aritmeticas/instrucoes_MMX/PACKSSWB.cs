using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    /// <summary>
    /// Packs destination words into bytes 0 to 3 and source words into bytes 4 onward, saturating
    /// at width 8.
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
                registers[0].SetByte(i, Utils.OperationSignedSaturation(registers[0].GetWord(i), 8));
                // The fixed offset of 4 assumes four word lanes.
                registers[0].SetByte(i + 4, Utils.OperationSignedSaturation(registers[1].GetWord(i), 8));
            }
        }
    }

}
