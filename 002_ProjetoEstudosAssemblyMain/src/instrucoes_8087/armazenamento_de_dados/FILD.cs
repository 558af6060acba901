/*
 * Emulates FILD. A signed integer is read from memory at the operand's width and pushed onto the
 * FPU stack, so it becomes the new ST0. An 8087 register operand has its value pushed as it is.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FILD : Instrucao {
        public FILD(Register reg) : base("FILD", "armazena um inteiro na stack") {
            registers.Add(reg);
        }

        public override void Execute() {
            if (registers[0] is MemoryAsRegister) {
                regMemory = (MemoryAsRegister)registers[0];
                // Only 16, 32 and 64 bits are handled; any other width pushes nothing, and the
                // stack stays as it was.
                if (regMemory.qtdBitsDoRegister == 16) {
                    int temp = (int)Utils.FromMemoryToWordSigned(regMemory.GetAdress());
                    // The word is narrowed through short, so its sign survives the conversion to
                    // BigDecimal.
                    BigDecimal temp2 = (BigDecimal)(short)temp;
                    VM.stack8087.Push(temp2);
                } else if (regMemory.qtdBitsDoRegister == 32) {
                    int temp = (int)Utils.FromMemoryToDWordSigned(regMemory.GetAdress());
                    BigDecimal temp2 = (BigDecimal)temp;
                    VM.stack8087.Push(temp2);
                } else if (regMemory.qtdBitsDoRegister == 64) {
                    long temp = (long)Utils.FromMemoryToQwordSigned(regMemory.GetAdress());
                    BigDecimal temp2 = (BigDecimal)temp;
                    VM.stack8087.Push(temp2);

                }

            } else if (registers[0] is Register8087) {
                Register8087 r = (Register8087)registers[0];
                // The register's value is pushed unchanged, fraction included.
                VM.stack8087.Push(r.valor8087);
            }
        }
    }
}
