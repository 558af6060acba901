/*
 * Sets CF and ZF from two bitwise tests over the destination and source without writing either
 * register. ZF becomes 1 when destination AND source is zero in every byte, and CF becomes 1 when
 * source AND NOT destination is zero in every byte.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.pack_test
{
    public class PTEST : Instrucao
    {
        public PTEST(Register dest, Register src) : base("PTEST", "Set ZF if xmm2/m128 AND xmm1 result is all 0s. Set CF if xmm2/m128 AND NOT xmm1 result is all 0s.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            // Both registers are copied byte by byte into BigInteger arrays, vs1 from the source
            // and vs2 from the destination, with the count taken from the destination.
            BigInteger[] vs1 = new BigInteger[registers[0].qtdBytesPack];
            BigInteger[] vs2 = new BigInteger[registers[0].qtdBytesPack];
            for (int i = 0;i<registers[0].qtdBytesPack; i++)
            {
                vs1[i] = registers[1].GetByte(i);
                vs2[i] = registers[0].GetByte(i);
            }
            bool cfSet, zfSet;
            // Both flags start true, and a single failing byte clears each one, so a flag stays
            // set only if every byte passes.
            cfSet = true;
            zfSet = true;
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                if((vs2[i] & vs1[i])!= 0) 
                {
                    zfSet = false;
                }
                // For example, destination byte 0x0F and source byte 0x03 AND to 0x03, which
                // clears ZF. NOT 0x0F AND 0x03 is 0, so that byte keeps CF set.
                if ((~vs2[i] & vs1[i]) != 0)
                {
                    cfSet = false;
                }
            }    
            // Both flags are always written, as 1 or 0, replacing whatever they held before.
            if(cfSet) 
            {
                FlagsConfig.SetBitFlag(FlagsConfig.CF, 1);
            }
            else
            {
                FlagsConfig.SetBitFlag(FlagsConfig.CF, 0);

            }
            if (zfSet)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.ZF, 1);
            }
            else
            {
                FlagsConfig.SetBitFlag(FlagsConfig.ZF, 0);

            }
        }
    }
}
