/*
 * Multiplies each signed qword lane of the destination by the matching signed qword lane of the
 * source. The low 64 bits of each product are stored back into the destination lane.
 */
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class PMULDQ : Instrucao
    {
        public PMULDQ(Register dest, Register src) : base("PMULDQ", "Performs a SIMD signed multiply of the packed signed dword/qword integers from each element of the first source operand with the corresponding element in the second source operand. The low 32/64 bits of each 64/128-bit intermediate results are stored to the destination operand.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            // All destination lanes are copied into vs as BigInteger before the multiply loop
            // writes any of them.
            BigInteger[] vs = new BigInteger[registers[0].qtdQWordsPack];
            for (int i = 0; i < vs.Length; i++)
            {
                vs[i] = registers[0].GetQWordSigned(i);
            }
            for (int i = 0; i < registers[0].qtdQWordsPack; i++)
            {
                BigInteger v1;
                BigInteger v2;
                v1 = vs[i];
                // The source lane is read fresh on each pass, while the destination operand comes
                // from the snapshot. For example, 2^32 times 2^32 is 2^64, whose low 64 bits are
                // all zero, so that lane becomes 0. And -1 times 3 masks to 2^64 - 3, which the
                // ulong-to-long casts turn back into -3.
                v2 = registers[1].GetQWordSigned(i);
                // Each product is computed in BigInteger, so it cannot overflow, and its low 64
                // bits are stored as a signed qword.
                registers[0].SetQWordSigned(i, (long)(ulong)((v1 * v2) & ulong.MaxValue));
            }
        }
    }
}
