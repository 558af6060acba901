/*
 * Each form writes destination minus source into the destination. Operands are kept as in FSUB:
 * null entries are skipped, at most two are kept, and their count picks the form.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Reversed subtraction: the operands are swapped relative to FSUB, and there is no pop.
    /// </summary>
    public class FSUBR : Instrucao {
        public FSUBR(params Register[] regs) : base("FSUBR", "subtract the source operand from the destination operand and store the difference in destiny register") {
            if (regs != null) {
                if (regs.Length != 0 && regs[0] != null) {
                    registers.Add(regs[0]);
                }

                if (regs.Length > 1 && regs[1] != null) {
                    registers.Add(regs[1]);
                }
            }
        }

        public override void Execute() {
            if (registers.Count == 0) {
                // Without operands, ST0 = ST0 - ST1.
                VM.Inst().ST0.valor8087 = VM.Inst().ST0.valor8087 - VM.Inst().ST1.valor8087;
            } else if (registers.Count == 1) {
                // A single operand that is not memory leaves the registers unchanged.
                if (registers[0] is MemoryAsRegister) {
                    regMemory = (MemoryAsRegister)registers[0];
                    // The value is read as a decimal by Utils.FromMemoryToBigDecimal, not by
                    // integer width as FISUBR reads it through FISUB.FromMemoryToInteger.
                    BigDecimal temp = Utils.FromMemoryToBigDecimal(regMemory.GetAdress());

                    // Memory form: ST0 becomes ST0 - memory; memory itself is unchanged.
                    VM.Inst().ST0.valor8087 = VM.Inst().ST0.valor8087 - temp;
                }
            } else if (registers.Count == 2) {
                if (registers[0] is Register8087 && registers[1] is Register8087) {
                    Register8087 r1 = (Register8087)registers[0];
                    Register8087 r2 = (Register8087)registers[1];

                    // For example, r1 = 10 and r2 = 4 give r1 = 6, where FSUB with the same
                    // operands gives -6. Other operand shapes change nothing.
                    r1.valor8087 = r1.valor8087 - r2.valor8087;
                }
            }
        }
    }
}
