/*
 * Emulates FLD. The operand's value is pushed onto the FPU stack. An 8087 register is pushed
 * directly; a memory operand is decoded by its width as a 32-bit float, a 64-bit double or an
 * 80-bit extended value.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FLD : Instrucao {
        public FLD(Register reg)
            : base("FLD", "armazena o operando float point na FPU stack") {
            registers.Add(reg);
        }


        public override void Execute() {
            if (registers[0] is Register8087) {
                // With ST0 as the operand, the current top value is pushed again.
                VM.stack8087.Push(((Register8087)registers[0]).valor8087);
            } else if (registers[0] is MemoryAsRegister) {
                MemoryAsRegister r = (MemoryAsRegister)registers[0];
                // The width comes from the operand. Any width other than 32, 64 or 80 reaches the
                // default and pushes nothing, so the stack is unchanged.
                switch (registers[0].qtdBitsDoRegister) {
                    case 32:
                        float temp = Utils.FromMemoryToNumberFloat(r.GetAdress());
                        // The push makes the value ST0 and the old top ST1.
                        VM.stack8087.Push(temp);
                        break;
                    case 64:
                        double temp2 = Utils.FromMemoryToNumberDOUBLE(r.GetAdress());
                        VM.stack8087.Push(temp2);
                        break;
                    case 80:
                        // The 80-bit case uses the same extended reader as the other instructions'
                        // memory forms.
                        BigDecimal temp3 = Utils.FromMemoryToBigDecimal(r.GetAdress());
                        VM.stack8087.Push(temp3);
                        break;
                    default:
                        break;
                }
            }
        } // Execute
    } // FLD
} // ns
