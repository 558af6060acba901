/*
 * Emulates an add without a pop. Execute chooses the form by how many non-null operands the
 * constructor kept. With none, ST1 is added into ST0. With one memory operand, the sum is written
 * to memory and ST0 is left unchanged. With two 8087 registers, the second is added into the
 * first.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    public class FADD : Instrucao {
        public FADD(params Register[] r) : base("FADD", "add source operand with a destination operand, and store in destination operand") {
            // Null entries are skipped, so FADD(null, x) keeps only x and takes the one-operand
            // path.
            if (r != null) {
                if (r.Length != 0) {
                    if (r[0] != null) {
                        registers.Add(r[0]);
                    }
                }

                if (r.Length > 1) {
                    if (r[1] != null) {
                        registers.Add(r[1]);
                    }
                }
            }
        }

        public override void Execute() {
            // b1 and b2 start at zero, but only the memory form reads them.
            BigDecimal b1 = 0, b2 = 0;

            if (registers.Count == 0) {
                VM.Inst().ST0.valor8087 = VM.Inst().ST0.valor8087 + VM.Inst().ST1.valor8087;
            } else if (registers.Count == 1) {
                if (registers[0] is MemoryAsRegister) {
                    MemoryAsRegister mem = (MemoryAsRegister)registers[0];
                    b1 = Utils.FromMemoryToBigDecimal(mem.GetAdress());
                    b2 = VM.Inst().ST0.valor8087;
                    BigDecimal soma = b1 + b2;
                    Utils.FromBigDecimalToMemory(soma, mem.GetAdress());
                }
            } else if (registers.Count == 2) {
                // Operands of other kinds fall through, and nothing is changed.
                if (registers[0] is Register8087 && registers[1] is Register8087) {
                    Register8087 r1 = (Register8087)registers[0];
                    Register8087 r2 = (Register8087)registers[1];

                    r1.valor8087 = r1.valor8087 + r2.valor8087;
                }
            }
        }
    }
}
