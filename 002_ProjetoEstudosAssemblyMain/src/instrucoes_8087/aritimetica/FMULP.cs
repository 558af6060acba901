/*
 * Multiplies two 8087 registers, or ST1 by ST0 when there are no operands, and then pops the
 * emulated 8087 stack once.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Multiplies and pops; without operands the product goes into ST1.
    /// </summary>
    public class FMULP : Instrucao {
        public FMULP(Register dest, Register src) : base("FMULP", "multiply register dest by register src, store in dest, and pop stack FPU") {
            // Either both operands are kept or neither is, so registers holds zero or two entries,
            // and Execute can index [1] without checking the count.
            if (dest != null && src != null) {
                registers.Add(dest);
                registers.Add(src);
            }
        }

        public override void Execute() {
            if (registers.Count == 0) {
                VM.Inst().ST1.valor8087 = VM.Inst().ST1.valor8087 * VM.Inst().ST0.valor8087;
            } else if (registers[0] is Register8087 && registers[1] is Register8087) {
                Register8087 r1 = (Register8087)registers[0];
                Register8087 r2 = (Register8087)registers[1];

                r1.valor8087 = r1.valor8087 * r2.valor8087;
            }
            // The pop runs in every form, even when the operands are not both 8087 registers.
            VM.stack8087.Pop();
        }
    }
}
