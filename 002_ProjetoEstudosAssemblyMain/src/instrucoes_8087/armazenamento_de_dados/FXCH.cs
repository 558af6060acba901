/*
 * Emulates FXCH. The top of the FPU stack is swapped with a memory operand or an 8087 register:
 * the top is popped, the operand's value is pushed, and the popped value is stored in the operand.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FXCH : Instrucao {
        public FXCH(Register dest) : base("FXCH", "exchanges stack top with destination operand") {
            registers.Add(dest);
        }

        public override void Execute() {
            if (registers[0] is MemoryAsRegister) {
                regMemory = (MemoryAsRegister)registers[0];
                // The memory value is read before the pop, so the new top comes from memory's old
                // contents.
                BigDecimal temp1 = Utils.FromMemoryToBigDecimal(regMemory.GetAdress());
                BigDecimal temp2 = VM.stack8087.Pop();

                VM.stack8087.Push(temp1);
                // The write comes after the push, and the stack ends at its starting depth.
                Utils.FromBigDecimalToMemory(temp2, regMemory.GetAdress());
            } else if (registers[0] is Register8087) {
                Register8087 r = (Register8087)registers[0];
                BigDecimal temp1 = r.valor8087;
                // Popping removes ST0, and pushing puts the register's old value in its place.
                BigDecimal temp2 = VM.stack8087.Pop();

                //setting values
                VM.stack8087.Push(temp1);
                r.valor8087 = temp2;
            }
        }
    }
}
