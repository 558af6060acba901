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

            // The result: word i sums the absolute differences of the 4 destination bytes from
            // i + 4 * bit 2 of the immediate with the 4 source bytes from 4 * bits 0-1. The bytes
            // are read before the byte view below is written.
            int blocoDestino = Utils.GetBit(registers[2].valor, 2, 32) * 4;
            int blocoOrigem = (int)(registers[2].valor & 3) * 4;
            BigInteger[] somas = new BigInteger[registers[0].qtdWordsPack];
            for (int i = 0; i < somas.Length; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    somas[i] += Utils.Abs(registers[0].GetByte(blocoDestino + i + j) - registers[1].GetByte(blocoOrigem + j));
                }
            }

            // The byte view keeps the byte differences, as the SSE4 suite reads them. Destination
            // bytes are copied out first because the second loop overwrites the destination byte
            // by byte.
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
            for (int i = 0; i < somas.Length; i++)
            {
                registers[0].SetWord(i, somas[i]);
            }
        }
    }
}
