using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Reversed division followed by a pop, in every form.
    /// </summary>
    public class FDIVRP : Instrucao {
        public FDIVRP(params Register[] regs) : base("FDIVRP", "divid src operand by dest operand and store the quocient in destiny register, and pop stack FPU") {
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
                // Without operands, ST1 = ST0 / ST1, then the pop makes the quotient ST0.
                VM.Inst().ST1.valor8087 = VM.Inst().ST0.valor8087 / VM.Inst().ST1.valor8087;
                VM.stack8087.Pop();
            } else if (registers.Count == 1) {
                if (registers[0] is MemoryAsRegister) {
                    regMemory = (MemoryAsRegister)registers[0];
                    BigDecimal temp = Utils.FromMemoryToBigDecimal(regMemory.GetAdress());
                    // The pop comes before the division, so the divisor is the new ST(0), the old
                    // ST(1).
                    VM.stack8087.Pop();

                    VM.Inst().ST0.valor8087 = temp / VM.Inst().ST0.valor8087;
                }
            } else if (registers.Count == 2) {
                if (registers[0] is Register8087 && registers[1] is Register8087) {
                    Register8087 r1 = (Register8087)registers[0];
                    Register8087 r2 = (Register8087)registers[1];

                    // As in FDIVR, the second register is divided by the first, into the first.
                    r1.valor8087 = r2.valor8087 / r1.valor8087;
                    VM.stack8087.Pop();
                }
            }
        }
    }
}
