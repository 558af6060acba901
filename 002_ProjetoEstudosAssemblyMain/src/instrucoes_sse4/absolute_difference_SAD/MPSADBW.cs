using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.absolute_difference_SAD
{
    public class MPSADBW : Instrucao
    {
        public MPSADBW(Register dest, Register src, Register immediate) : base("MPSADBW", "Sums absolute 8-bit integer difference of adjacent groups of 4 byte integers in xmm1 and xmm2/m128 and writes the results in xmm1. Starting offsets within xmm1 and xmm2/m128 are determined by imm8.")
        {
            registers.Add(dest);
            registers.Add(src);
            registers.Add(immediate);
        }
        public override void Execute()
        {
            // Bit 0 of the immediate selects a starting offset of 0 or 4 bytes; this value is used
            // for reading the source register.
            int offsetDest = Utils.GetBit(registers[2].valor, 0,32)*4;
            // Bit 1 selects 0 or 4; this value is used for reading the destination bytes.
            int offsetSrc = Utils.GetBit(registers[2].valor, 1, 32)*4;

            // Destination bytes are copied out first because the second loop overwrites the
            // destination byte by byte.
            BigInteger[] dest = new BigInteger[registers[0].qtdBytesPack / 4];
            for(int i = 0; i < registers[0].qtdBytesPack / 4; i++)
            {
                dest[i] = registers[0].GetByte(i+offsetSrc);
            }
            for(int i = 0; i < registers[0].qtdBytesPack / 4; i++)
            {
                BigInteger src = registers[1].GetByte(i + offsetDest);
                // Each result is the absolute difference of one byte pair, cast back to int and
                // written to byte i.
                registers[0].SetByte(i,(int)Utils.Abs(dest[i]-src));
            }
        }
    }
}
