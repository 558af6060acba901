/*
 * Adds the operands byte lane by byte lane into the first operand, over its qtdBytesPack lanes.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    /// <summary>
    /// Byte-lane addition without saturation: each lane wraps, so 200 + 100 gives 44.
    /// </summary>
    public class PADDB : Instrucao
    {
        public PADDB(params Register[] regs) : base("PADDB", "Packed Add of Bytes")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // The & 0xFF keeps only the low 8 bits of the int sum, so SetByte always gets a
                // value from 0 to 255.
                registers[0].SetByte(i, (registers[0].GetByte(i) + registers[1].GetByte(i)) & 0xFF);
            }
        }
    }

}
