/*
 * Writes the source operand's value into one byte lane of the destination, chosen by the
 * immediate. All other destination lanes keep their values.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.insertions_and_extrations
{
    public class PINSRB : Instrucao
    {
        public PINSRB(Register dest, Register src, Register immediate) : base("PINSRB", "Insert a byte integer value from r32/m8 into xmm1 at the destination element in xmm1 specified by imm8")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(immediate);
        }

        public override void Execute()
        {
            int pos = (int)registers[2].valor;
            // The source's whole valor is cast to int and passed to SetByte.
            registers[0].SetByte(pos, (int)registers[1].valor);
		}
    }
}
