/*
 * Emulates an add followed by a pop of the FPU stack. The constructor keeps up to two non-null
 * operands in order, and Execute picks the form from how many were kept. Every matched form pops
 * once after adding.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    public class FADAP : Instrucao {
        public FADAP(params Register[] regs) : base("FADAP", "adition the destination with ST(0)") {
            // A null array or a null entry is skipped, so Execute may see fewer operands than were
            // passed. A third argument is never kept.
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
                // With no operands, ST1 becomes ST1 + ST0, then the pop makes the sum ST0.
                VM.Inst().ST1.valor8087 = VM.Inst().ST1.valor8087 + VM.Inst().ST0.valor8087;
                VM.stack8087.Pop();
            } else if (registers.Count == 1) {
                if (registers[0] is MemoryAsRegister) {
                    regMemory = (MemoryAsRegister)registers[0];
                    // The memory operand is read as an extended BigDecimal, ST0 is added to it,
                    // and the sum is written back to the same address before the pop.
                    BigDecimal mem = Utils.FromMemoryToBigDecimal(regMemory.GetAdress());
                    BigDecimal st0 = VM.Inst().ST0.valor8087;
                    mem += st0;

                    Utils.FromBigDecimalToMemory(mem, regMemory.GetAdress());

                    VM.stack8087.Pop();
                }
            } else if (registers.Count == 2) {
                // For two operands, the first 8087 register gains the second. Any other mix of
                // operand kinds changes nothing and skips the pop.
                if(registers[0] is Register8087 && registers[1] is Register8087) {
                    Register8087 r = (Register8087)registers[0];
                    Register8087 r1 = (Register8087)registers[1];
                    r.valor8087 += r1.valor8087;
                    VM.stack8087.Pop();
                }
            }
        }
    }
}
