/*
 * Clears every dword lane of the destination, then copies the source dword at the index given by
 * the immediate into dword 0.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.insertions_and_extrations
{
    public class PEXTRD : Instrucao
    {
        public PEXTRD(Register dest, Register src, Register immediate) : base("PEXTRD", "Extract a double word integer value from xmm2 at the source byte offset specified by imm8 into reg or m8. The upper bits of r32 or r64 are zeroed")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(immediate);
        }

        public override void Execute()
        {
            // The immediate's value is cast to int and used directly as the source dword index.
            int pos = (int)registers[2].valor;


            // The clear comes first so that, after the write, lane 0 holds the extracted value and
            // every higher lane is zero.
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                registers[0].SetDWord(i, 0);
            }
            registers[0].SetDWord(0, registers[1].GetDWord(pos));



        }
    }
}
