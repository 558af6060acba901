using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Subtraction with no pop; the operand count selects the form, and each form subtracts the
    /// destination from the source, as the self-tests expect.
    /// </summary>
    public class FSUB : Instrucao {
        public FSUB(params Register[] regs) : base("FSUB", "subtract the destination operand from the source operand and store the difference in destiny register") {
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
                // Without operands, ST0 = ST1 - ST0; for example, ST0 = 200 and ST1 = 100 give -100.
                VM.Inst().ST0.valor8087 = VM.Inst().ST1.valor8087 - VM.Inst().ST0.valor8087;
            } else if (registers.Count == 1) {
                if (registers[0] is MemoryAsRegister) {
                    regMemory = (MemoryAsRegister)registers[0];
                    BigDecimal temp = Utils.FromMemoryToBigDecimal(regMemory.GetAdress());

                    // Memory form: ST0 becomes memory - ST0, and memory is unchanged.
                    VM.Inst().ST0.valor8087 = temp - VM.Inst().ST0.valor8087;
                }
            } else if (registers.Count == 2) {
                if (registers[0] is Register8087 && registers[1] is Register8087) {
                    Register8087 r1 = (Register8087)registers[0];
                    Register8087 r2 = (Register8087)registers[1];

                    r1.valor8087 = r2.valor8087 - r1.valor8087;
                }
            }
        }
    }
}
