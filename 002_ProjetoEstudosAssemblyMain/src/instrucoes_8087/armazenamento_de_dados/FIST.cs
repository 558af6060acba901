/*
 * Emulates FIST. ST0 is rounded to an integer and written to memory at the operand's width,
 * without popping the stack. An 8087 register destination receives ST0 as it is, with no rounding.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FIST : Instrucao {
        public FIST(Register reg) : base("FIST", "armazena na stack o valor em Y(0)") {
            registers.Add(reg);
        }

        public override void Execute() {
            if (registers[0] is MemoryAsRegister) {
                regMemory = (MemoryAsRegister)registers[0];
                if (regMemory.qtdBitsDoRegister == 16) {
                    // ST0 is rounded to the nearest integer, ties to even; values beyond 16 bits
                    // are left to FromWordToMemory.
                    Utils.FromWordToMemory(Utils.ArredondaParaInteiro(VM.Inst().ST0.valor8087), regMemory.GetAdress());
                } else if (regMemory.qtdBitsDoRegister == 32) {
                    // This width passes the address through an int cast, unlike the 16-bit and
                    // 64-bit stores.
                    Utils.FromDWordToMemory(Utils.ArredondaParaInteiro(VM.Inst().ST0.valor8087), (int)regMemory.GetAdress());
                } else if(regMemory.qtdBitsDoRegister == 64) {
                    // A width other than 16, 32 or 64 writes nothing.
                    Utils.FromQwordToMemory(Utils.ArredondaParaInteiro(VM.Inst().ST0.valor8087), regMemory.GetAdress());
                }

            } else if(registers[0] is Register8087) {
                Register8087 r = (Register8087)registers[0];
                // ST0 stays on the stack; only the destination changes.
                r.valor8087 = VM.Inst().ST0.valor8087;
            }
        }
    }
}
