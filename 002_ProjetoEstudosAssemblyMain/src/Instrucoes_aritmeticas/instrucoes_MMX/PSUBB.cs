/*
 * Subtracts the operands byte lane by byte lane from signed reads, over the first operand's
 * qtdBytesPack lanes. The raw difference goes to SetByte with no mask or saturation.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class PSUBB : Instrucao
    {
        public PSUBB(params Register[] regs) : base("PSUBB", "Packed Subtract of Bytes")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                registers[0].SetByte(i, (registers[1].GetByteSigned(i) - registers[0].GetByteSigned(i)));
            }
        }
    }

}
