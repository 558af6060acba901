using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Reversed integer divide: the memory form stores the integer operand / ST0 in ST0.
    /// </summary>
    public class FIDIVR : Instrucao {
        public FIDIVR(params Register[] regs) : base("FIDIVR", "divid src operand by dest operand, with values in intergers 16,32,or 64, and store in register dest") {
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
                VM.Inst().ST0.valor8087 = (VM.Inst().ST1.valor8087 / VM.Inst().ST0.valor8087);
            } else if (registers.Count == 1 && registers[0] is MemoryAsRegister) {
                regMemory = (MemoryAsRegister)registers[0];

                // ST0 = integer operand / ST0, the integer read at the operand's width.
                VM.Inst().ST0.valor8087 = FISUB.FromMemoryToInteger(regMemory) / VM.Inst().ST0.valor8087;
            }

            if(registers.Count == 2 && registers[0] is Register8087 && registers[1] is Register8087) {
                Register8087 r1 = (Register8087) registers[0];
                Register8087 r2 = (Register8087) registers[1];
                // The register form divides the second register by the first, as FDIVR does.
                r1.valor8087 = r2.valor8087 / r1.valor8087;
            }
        }
    }
}
