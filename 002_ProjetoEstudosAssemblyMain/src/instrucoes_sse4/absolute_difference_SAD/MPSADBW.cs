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
            // The result: word i sums the absolute differences of the 4 destination bytes from
            // i + 4 * bit 2 of the immediate with the 4 source bytes from 4 * bits 0-1. The bytes
            // are read before any word is written.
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

            for (int i = 0; i < somas.Length; i++)
            {
                registers[0].SetWord(i, somas[i]);
            }
        }
    }
}
