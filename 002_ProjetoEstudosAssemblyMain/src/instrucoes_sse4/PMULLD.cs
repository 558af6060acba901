/*
 * Multiplies each signed dword lane of the destination by the matching signed dword lane of the
 * source. The low 32 bits of each product are stored back into the destination lane as a signed
 * dword.
 */
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class PMULLD : Instrucao
    {
        public PMULLD(Register dest, Register src) : base("PMULLD", "Performs a SIMD signed multiply of the packed signed dword/qword integers from each element of the first source operand with the corresponding element in the second source operand. The low 32/64 bits of each 64/128-bit intermediate results are stored to the destination operand.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            // All destination dword lanes are copied into vs as BigInteger before the multiply
            // loop writes any of them.
            BigInteger[] vs = new BigInteger[registers[0].qtdDWordsPack];
            for (int i = 0; i< vs.Length;i++)
            {
                vs[i] = registers[0].GetDWordSigned(i);
            }
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                BigInteger v1;
                BigInteger v2;
                v1 = vs[i]; 
                // The source lane is read on each pass, and the destination operand comes from the
                // snapshot. For a negative product, -2 times 3 is -6; masking gives 2^32 - 6, and
                // the uint-to-int casts turn that back into -6.
                v2 = registers[1].GetDWordSigned(i);
                // The product of two dwords can need 64 bits, e.g. 0x10000 * 0x10000 = 2^32. Its
                // low 32 bits are kept, as a signed dword.
                registers[0].SetDWordSigned(i,(int)(uint)((v1 * v2) & 0xFFFFFFFF));
            }
        }
    }
}
