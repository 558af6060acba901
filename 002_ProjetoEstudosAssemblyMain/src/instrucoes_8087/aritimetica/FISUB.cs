using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Integer subtract; memory integers are read by width, as FIADD reads them.
    /// </summary>
    public class FISUB : Instrucao {
        public FISUB(params Register[] regs) : base("FISUB", "subtract integers, the destination operand from the source operand") {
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
                // Without operands, the difference goes into ST1, as FIMUL does.
                VM.Inst().ST1.valor8087 = VM.Inst().ST1.valor8087 - VM.Inst().ST0.valor8087;
            } else if (registers.Count == 1) {
                if (registers[0] is MemoryAsRegister) {
                    regMemory = (MemoryAsRegister)registers[0];
                    // Memory form: ST0 becomes memory - ST0.
                    VM.Inst().ST0.valor8087 = FromMemoryToInteger(regMemory) - VM.Inst().ST0.valor8087;
                }
            } else if (registers.Count == 2) {
                if (registers[0] is Register8087 && registers[1] is Register8087) {
                    Register8087 r1 = (Register8087)registers[0];
                    Register8087 r2 = (Register8087)registers[1];

                    r1.valor8087 = r2.valor8087 - r1.valor8087;
                }
            }
        }

        /// <summary>
        /// Reads a signed word, dword or qword; other widths read 0.
        /// </summary>
        public static BigDecimal FromMemoryToInteger(MemoryAsRegister mem) {
            switch (mem.qtdBitsDoRegister) {
                case 16:
                    return Utils.FromMemoryToWordSigned(mem.GetAdress());
                case 32:
                    return Utils.FromMemoryToDWordSigned(mem.GetAdress());
                case 64:
                    return Utils.FromMemoryToQwordSigned(mem.GetAdress());
            }
            return 0;
        }
    }
}
