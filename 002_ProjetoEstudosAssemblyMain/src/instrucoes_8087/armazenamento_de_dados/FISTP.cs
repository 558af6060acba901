/*
 * Emulates FISTP. It stores ST0 to memory as a rounded integer, or unrounded to an 8087 register,
 * and then pops the FPU stack once.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FISTP : Instrucao {
        /// <summary>
        /// Exactly one operand is kept. One that is neither memory nor an 8087 register matches no
        /// branch, so Execute neither stores nor pops.
        /// </summary>
        public FISTP(Register reg): base("FISTP", "armazena no registrador dest/mem dist, e pop stack FPU") {
            registers.Add(reg);
        }

        public override void Execute() {
            if (registers[0] is MemoryAsRegister) {
                regMemory = (MemoryAsRegister)registers[0];
                if (regMemory.qtdBitsDoRegister == 16) {
                    // ST0 is rounded to the nearest integer, ties to even, and the store keeps the
                    // bits of the width: 70000 becomes 4464.
                    Utils.FromWordToMemory(Utils.ArredondaParaInteiro(VM.Inst().ST0.valor8087), regMemory.GetAdress());
                } else if (regMemory.qtdBitsDoRegister == 32) {
                    // The 32-bit and 64-bit stores use the same rounding as the 16-bit one.
                    Utils.FromDWordToMemory(Utils.ArredondaParaInteiro(VM.Inst().ST0.valor8087), regMemory.GetAdress());
                } else if(regMemory.qtdBitsDoRegister == 64) {
                    Utils.FromQwordToMemory(Utils.ArredondaParaInteiro(VM.Inst().ST0.valor8087), regMemory.GetAdress());
                }
                // The pop happens even when the width is not 16, 32 or 64 and nothing was written.
                VM.stack8087.Pop();
            } else if(registers[0] is Register8087) {
                Register8087 r = (Register8087)registers[0];
                // The register form takes ST0 without rounding before the pop.
                r.valor8087 = VM.Inst().ST0.valor8087;
                VM.stack8087.Pop();
            }
        }
    }
}
