using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.insertions_and_extrations
{
    /// <summary>
    /// Writes the source operand's value into one qword lane of the destination, chosen by the
    /// immediate. All other destination lanes keep their values.
    /// </summary>
    public class PINSRQ : Instrucao
    {
        public PINSRQ(Register dest, Register src, Register immediate) : base("PINSRQ", "Insert a qword integer value from r/m64 into the xmm1 at the destination element specified by imm8")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(immediate);
        }

        public override void Execute()
        {
            int pos = (int)registers[2].valor;
            // The source's valor is passed to SetQWord as it is, without a cast.
            registers[0].SetQWord(pos, registers[1].valor);

		}
    }
}
