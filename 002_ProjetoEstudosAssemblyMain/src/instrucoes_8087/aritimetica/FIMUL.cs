/*
 * Emulates an integer multiply on the FPU without popping. Each form is tested by its own if on
 * the kept operand count, so at most one runs. With no operands, ST1 is multiplied by ST0. With
 * two 8087 registers, both values are converted to int before multiplying.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Integer multiply; the operand count selects the form.
    /// </summary>
    public class FIMUL : Instrucao {
        public FIMUL(params Register[] regs) : base("FIMUL", "Multiplies the destination and source operands and stores the product in the destination location.") {

            // Only non-null entries are kept, up to two and in order, and their count chooses the
            // form.
            if (regs != null && regs.Length != 0) {
                if (regs.Length != 0 && regs[0] != null) {
                    registers.Add(regs[0]);
                }

                if (regs.Length > 1) {
                    if (regs[1] != null) {
                        registers.Add(regs[1]);
                    }
                }
            }
        }

        public override void Execute() {
            if (registers.Count == 0) {
                // The product goes into ST1, while ST0 stays and nothing is popped. For example,
                // ST1 = 4 and ST0 = 3 give ST1 = 12.
                VM.Inst().ST1.valor8087 = VM.Inst().ST1.valor8087 * VM.Inst().ST0.valor8087;
            }

            if (registers.Count == 1) {
                if(registers[0] is MemoryAsRegister) {
                    regMemory = (MemoryAsRegister)registers[0];
                    // The integer is read at the operand's width.
                    BigDecimal val1 = FISUB.FromMemoryToInteger(regMemory);
                    BigDecimal val2 = VM.Inst().ST0.valor8087;

                    // ST0 is multiplied as a real; for example, mem 3 and ST0 2.5 give 7.5.
                    VM.Inst().ST0.valor8087 = val1 * val2;
                }
            }

            if (registers.Count == 2) {
                if (registers[0] is Register8087 && registers[1] is Register8087) {
                    Register8087 r1 = (Register8087) registers[0];
                    Register8087 r2 = (Register8087) registers[1];
                    // Both values are converted to int before multiplying, so the first register
                    // receives an integer product.
                    r1.valor8087 = (int)r1.valor8087 * (int)r2.valor8087;
                }
            }
        }
    }
}
