/*
 * Subtracts on the emulated 8087 registers and then pops the stack once, whichever form ran.
 * Operands are kept as in FSUB: null entries are skipped and at most two are kept.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Subtracts and pops; the register forms subtract as FSUB does, the memory form leaves
    /// ST0 - memory in ST0.
    /// </summary>
    public class FSUBP : Instrucao {
        public FSUBP(params Register[] regs) : base("FSUBP", "subtract the destination operand from the source operand, store in dest, and pop stack FPU") {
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
                // The same as FSUB without operands: ST0 = ST1 - ST0, so ST0 = 200 and ST1 = 100
                // give -100 before the pop.
                VM.Inst().ST0.valor8087 = VM.Inst().ST1.valor8087 - VM.Inst().ST0.valor8087;
            } else if (registers.Count == 1 && registers[0] is MemoryAsRegister) {
                regMemory = (MemoryAsRegister)registers[0];
                BigDecimal valorMemoria = Utils.FromMemoryToBigDecimal(regMemory.GetAdress());

                // This is the reverse of FSUB's memory form; for example, ST0 = 10 and memory 3
                // give 7.
                VM.Inst().ST0.valor8087 = VM.Inst().ST0.valor8087 - valorMemoria;
            } else if (registers.Count == 2 && registers[0] is Register8087 && registers[1] is Register8087) {
                Register8087 r1 = (Register8087)registers[0];
                Register8087 r2 = (Register8087)registers[1];

                r1.valor8087 = r2.valor8087 - r1.valor8087;
            }
            // Also reached when no form matched, so an operand of any other shape still pops.
            VM.stack8087.Pop();
        }
    }
}
