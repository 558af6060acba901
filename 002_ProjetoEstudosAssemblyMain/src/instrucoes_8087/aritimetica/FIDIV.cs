/*
 * Emulates integer division on the FPU without popping. The number of operands kept by the
 * constructor selects the form; other cases change nothing.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    public class FIDIV : Instrucao {
        public FIDIV(params Register[] regs) : base("FIDIV", "divid src operand by dest operands, intergers 16,32,or 64, and store in register dest") {
            // Null entries are dropped, so FIDIV(null, x) takes the one-operand path.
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
                // With no operands, ST0 becomes ST1 / ST0. For example, ST1 = 12 and ST0 = 4 give
                // ST0 = 3.
                VM.Inst().ST0.valor8087 = (VM.Inst().ST1.valor8087 / VM.Inst().ST0.valor8087);
            } else if (registers.Count == 1 && registers[0] is MemoryAsRegister) {
                regMemory = (MemoryAsRegister)registers[0];
                // ST0 is divided by a signed integer read at the operand's width. For example, ST0
                // = 7.5 and a word holding 3 give 2.5. Other widths do nothing.
                switch (regMemory.qtdBitsDoRegister) {
                    case 16:
                        int temp = (int)Utils.FromMemoryToWordSigned(regMemory.GetAdress());
                        VM.Inst().ST0.valor8087 /= temp;
                        break;
                    case 32:
                        int temp1 = (int)Utils.FromMemoryToDWordSigned(regMemory.GetAdress());
                        VM.Inst().ST0.valor8087 /= temp1;
                        break;
                    case 64:
                        long temp2 = (long)Utils.FromMemoryToQwordSigned(regMemory.GetAdress());
                        VM.Inst().ST0.valor8087 /= temp2;
                        break;
                }
            }

            // This is a separate if rather than an else branch, but it matches only when Count is
            // 2, so at most one form runs.
            if (registers.Count == 2 && registers[0] is Register8087 && registers[1] is Register8087) {
                Register8087 r1 = (Register8087)registers[0];
                Register8087 r2 = (Register8087)registers[1];
                // The register form stores second / first in the first register. For example, r1 =
                // 4 and r2 = 12 give r1 = 3.
                r1.valor8087 = r2.valor8087 / r1.valor8087;
            }
        }
    }
}
