/*
 * Emulates reversed division without a pop. The number of operands kept by the constructor selects
 * the form, and nothing is popped in any form.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    public class FDIVR : Instrucao {
        public FDIVR(params Register[] regs) : base("FDIVR", "divid src operand by dest operand and store the quocient in destiny register") {
            // Only non-null entries are kept, up to two and in order.
            if (regs != null && regs.Length != 0) {
                if (regs[0] != null) {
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
                // With no operands, the result goes to ST1 and ST0 is unchanged. For example, ST0
                // = 8 and ST1 = 2 give ST1 = 4.
                VM.Inst().ST1.valor8087 = VM.Inst().ST0.valor8087 / VM.Inst().ST1.valor8087;
            } else if (registers.Count == 1) {
                if (registers[0] is MemoryAsRegister) {
                    regMemory = (MemoryAsRegister)registers[0];
                    // The memory form stores memory / ST0 into ST0, the same order as FDIV's
                    // memory form.
                    BigDecimal temp = Utils.FromMemoryToBigDecimal(regMemory.GetAdress());

                    VM.Inst().ST0.valor8087 = temp / VM.Inst().ST0.valor8087;
                }
            } else if (registers.Count == 2) {
                if (registers[0] is Register8087 && registers[1] is Register8087) {
                    Register8087 r1 = (Register8087)registers[0];
                    Register8087 r2 = (Register8087)registers[1];

                    // The register form stores second / first in the first register. For example,
                    // r1 = 2 and r2 = 10 give r1 = 5.
                    r1.valor8087 = r2.valor8087 / r1.valor8087;
                }
            }
        }
    }
}
