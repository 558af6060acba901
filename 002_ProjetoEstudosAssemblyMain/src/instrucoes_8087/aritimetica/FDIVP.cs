/*
 * Emulates divide-and-pop. Each matched form divides once and then pops the FPU stack once.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    public class FDIVP : Instrucao {
        public FDIVP(params Register[] regs) : base("FDIVP", "divide register dest by register src, store in dest, and pop stack FPU") {
            if (regs != null && regs.Length != 0) {
                // The first entry is added without a null check. A null first element fails the
                // later type tests, so Execute then changes nothing.
                registers.Add(regs[0]);
                if (regs.Length > 1) {
                    if (regs[1] != null) {
                        registers.Add(regs[1]);
                    }
                }
            }
        }
        public override void Execute() {
            if (registers.Count == 0) {
                // ST1 becomes ST1 / ST0, and the pop then leaves the quotient on top. For example,
                // ST1 = 9 and ST0 = 3 end with 3 as ST0.
                VM.Inst().ST1.valor8087 = VM.Inst().ST1.valor8087 / VM.Inst().ST0.valor8087;
                VM.stack8087.Pop();
            } else if (registers.Count == 1 && registers[0] is MemoryAsRegister) {
                regMemory = (MemoryAsRegister)registers[0];
                BigDecimal valorMemoria = Utils.FromMemoryToBigDecimal(regMemory.GetAdress());
                BigDecimal valorDoST0 = VM.Inst().ST0.valor8087;

                // The memory form writes memory / ST0 back to the operand's address, then pops.
                Utils.FromBigDecimalToMemory(valorMemoria / valorDoST0, regMemory.GetAdress());
                VM.stack8087.Pop();
            } else if (registers.Count == 2 && registers[0] is Register8087 && registers[1] is Register8087) {
                Register8087 r1 = (Register8087)registers[0];
                Register8087 r2 = (Register8087)registers[1];

                r1.valor8087 = r1.valor8087 / r2.valor8087;
                VM.stack8087.Pop();
            }
        }
    }
}
