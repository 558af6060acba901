/*
 * Emulates FISTTP. ST0 loses its fraction through WholeValue, is stored to memory at the operand's
 * width or into an 8087 register, and the FPU stack is then popped.
 */
using ExtendedNumerics;
using Iot.Device.Common;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FISTTP : Instrucao {
        public FISTTP(Register reg) : base("FISTTP", "Store ST(0) integer in memory with.") {
            registers.Add(reg);
        }

        public override void Execute() {
            if(registers[0] is MemoryAsRegister) {
                regMemory = (MemoryAsRegister)registers[0];
                switch (regMemory.qtdBitsDoRegister) {
                    case 16:
                        // Unlike FIST's rounding, the fraction is dropped, so ST0 = 2.7 stores 2.
                        // The whole part goes through an int cast here.
                        Utils.FromWordToMemory((int)VM.Inst().ST0.valor8087.WholeValue, regMemory.GetAdress());
                        break;
                    case 32:
                        Utils.FromDWordToMemory((int)VM.Inst().ST0.valor8087.WholeValue, regMemory.GetAdress());
                        break;
                    case 64:
                        // The 64-bit path turns the whole part back into a BigDecimal and converts
                        // it with ConverBigDecimalIntoQWord before the store.
                        Utils.FromQwordToMemory(Utils.ConverBigDecimalIntoQWord((BigDecimal)VM.Inst().ST0.valor8087.WholeValue), regMemory.GetAdress());
                        break;
                }
                // The pop runs for every width, including ones that wrote nothing.
                VM.stack8087.Pop();
            } else if(registers[0] is Register8087) {
                Register8087 r = (Register8087)registers[0];
                // An 8087 register receives the whole part as a BigDecimal before the pop.
                r.valor8087 = (BigDecimal)VM.Inst().ST0.valor8087.WholeValue;
                VM.stack8087.Pop();
            }
        }
    }
}
