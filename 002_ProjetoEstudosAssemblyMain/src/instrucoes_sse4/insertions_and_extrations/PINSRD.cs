/*
 * Writes the source operand's value into one dword lane of the destination, chosen by the
 * immediate. All other destination lanes keep their values.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.insertions_and_extrations
{
    public class PINSRD : Instrucao
    {
        public PINSRD(Register dest, Register src, Register immediate) : base("PINSRD", "Insert a dword integer value from r/m32 into the xmm1 at the destination element specified by imm8")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(immediate);
        }


        public override void Execute()
        {
            int pos = (int)registers[2].valor;
            // The source's whole valor is cast to int and passed to SetDWord.
            registers[0].SetDWord(pos, (int)registers[1].valor);
        }
    }
}
