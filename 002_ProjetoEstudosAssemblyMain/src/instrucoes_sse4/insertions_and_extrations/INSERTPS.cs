/*
 * Inserts one float from the source into a destination lane, then may zero one destination lane,
 * all steered by fields of the immediate. faixaBits reads two-bit fields: bits 6-7 pick the source
 * lane and bits 4-5 pick the destination lane. Bits 0-1, plus bit 2 weighted by 4, form a zeroing
 * code.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.insertions_and_extrations
{
    public class INSERTPS : Instrucao
    {
        public INSERTPS(Register dest, Register src, Register imm8) : base("INSERTPS", "Insert a single precision floating-point value selected by imm8 from xmm2/m32 into xmm1 at the specified destination element specified by imm8 and zero out destination elements in xmm1 as indicated in imm8.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(imm8);
        }

        public override void Execute()
        {
            int qualElementoM32 = faixaBits(registers[2].valor, 6);
            int qualPosicao = faixaBits(registers[2].valor, 4);
            // The zeroing code ranges from 0 to 7. For example, bits 0-1 equal to 3 with bit 2
            // clear give code 3, which zeros lane 2. Code 0 and codes 5 to 7 match no branch
            // below, so nothing is zeroed for them.
            int qualRegistradorZerar = faixaBits(registers[2].valor, 0) + Utils.GetBit(registers[2].valor, 2, Utils.byteSize) * 4;

            registers[0].SetFloat(qualPosicao, registers[1].GetFloat(qualElementoM32));
            // Zeroing runs after the insert, so a code that names the lane just written clears it
            // again: inserting at lane 1 with code 2 leaves lane 1 at 0.
            if (qualRegistradorZerar == 1)
                registers[0].SetFloat(0, 0);
            if (qualRegistradorZerar == 2)
                registers[0].SetFloat(1, 0);
            if (qualRegistradorZerar == 3)
                registers[0].SetFloat(2, 0);
            if (qualRegistradorZerar == 4)
                registers[0].SetFloat(3, 0);
		}
        /// <summary>
        /// Adds bit begin and twice bit begin+1, as returned by Utils.GetBit at byte width, into a
        /// field value; for example, bit begin set and bit begin+1 clear give 1.
        /// </summary>
        private int faixaBits(long valor,int begin) 
        {
            return (Utils.GetBit(valor, begin ,Utils.byteSize)) + (Utils.GetBit(valor, begin + 1, Utils.byteSize)) * 2; 
        }
        /// <summary>
        /// The BigInteger overload builds the same two-bit field.
        /// </summary>
        private int faixaBits(BigInteger valor, int begin)
        {
            return (Utils.GetBit(valor, begin,qtdBits: Utils.byteSize)) + (Utils.GetBit(valor, begin + 1, qtdBits: Utils.byteSize)) * 2;
        }
    }
}
