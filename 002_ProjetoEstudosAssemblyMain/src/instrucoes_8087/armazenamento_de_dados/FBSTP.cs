using ExtendedNumerics;
using Iot.Device.Common;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    /// <summary>
    /// Stores ST(0) through Dec2Bcd into a register, or as 10 packed-BCD bytes into memory, then
    /// pops the FPU stack.
    /// </summary>
    public class FBSTP : Instrucao {
        public FBSTP(Register dest) : base("FBSTP", "Store ST(0) in dest operand and pop ST(0)") {
            registers.Add(dest);
        }

        public override void Execute() {
            if (registers[0] is Register8087) {
                Register8087 r = (Register8087)registers[0];
                // ST(0) is read before the pop, because after Pop the value would be gone.
                r.valor8087 = (BigDecimal)NumberHelper.Dec2Bcd((int)VM.Inst().ST0.valor8087.WholeValue);
                VM.stack8087.Pop();
            } else if (registers[0] is MemoryAsRegister) {
                // Any other operand type is ignored and the stack is left unpopped.
                regMemory = (MemoryAsRegister)registers[0];
                // ST0 rounded to an integer: two decimal digits a byte, lowest first, in 9 bytes,
                // and the sign in bit 7 of byte 9.
                System.Numerics.BigInteger inteiro = Utils.ArredondaParaInteiro(VM.Inst().ST0.valor8087);
                long adress = regMemory.GetAdress();
                VM.memory[adress + 9] = (byte)(inteiro < 0 ? 0x80 : 0);
                inteiro = System.Numerics.BigInteger.Abs(inteiro);
                for (int i = 0; i < 9; i++) {
                    VM.memory[adress + i] = NumberHelper.Dec2Bcd((int)(inteiro % 100));
                    inteiro /= 100;
                }
                VM.stack8087.Pop();
            }
        }
    }
}
