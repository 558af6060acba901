/*
 * Clears every qword lane of the destination, then copies the source qword at the index given by
 * the immediate into qword 0.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.insertions_and_extrations
{
    public class PEXTRQ : Instrucao
    {
        public PEXTRQ(Register dest, Register src, Register immediate) : base("PEXTRQ", "Extract a quad word integer value from xmm2 at the source byte offset specified by imm8 into reg or m8. The upper bits of r32 or r64 are zeroed")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(immediate);
        }

        public override void Execute()
        {
            // The immediate's value is cast to int and used directly as the source qword index.
            int pos = (int)registers[2].valor;
            // The clear comes first so that, after the write, only qword 0 holds a nonzero value.
            for (int i = 0; i < registers[0].qtdQWordsPack; i++)
            {
                registers[0].SetQWord(i,0);
            }
            registers[0].SetQWord(0, registers[1].GetQWord(pos));


		}
    }
}
