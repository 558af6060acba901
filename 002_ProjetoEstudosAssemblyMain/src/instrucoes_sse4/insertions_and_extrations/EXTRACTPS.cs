/*
 * Copies the dword form of one float lane of the source, chosen by the immediate, into dword 0 of
 * the destination.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.insertions_and_extrations
{
    public class EXTRACTPS : Instrucao
    {
        public EXTRACTPS(Register dest, Register src, Register imm8) : base("EXTRACTPS", "Extract one single precision floating-point value from xmm1 at the offset specified by imm8 and store the result in reg or m32. Zero extend the results in 64-bit register if applicable.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(imm8);
        }

        public override void Execute()
        {
            // The immediate's full value is cast to int and used as the float lane index.
            int pos = (int)registers[2].valor;
            // Utils.FromFloatToDWord turns the float into a long that is cast to int for the
            // write. Only dword 0 of the destination is written; its other lanes keep their
            // values.
            long num = Utils.FromFloatToDWord(registers[1].GetFloat(pos));
            registers[0].SetDWord(0, (int)num);
        }
    }
}
