using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Reversed integer divide: the memory form writes memory / ST0 back to memory, truncated to
    /// the operand's width.
    /// </summary>
    public class FIDIVR : Instrucao {
        public FIDIVR(params Register[] regs) : base("FIDIVR", "divid dest operand by src operand, with values in intergers 16,32,or 64, and store in register dest") {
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

                switch(regMemory.qtdBitsDoRegister) {
                    case 16:
                        int temp = (int)Utils.FromMemoryToWordSigned(regMemory.GetAdress());

                        // The quotient is truncated to int and then wrapped to 16 bits; for
                        // example, 7 / 2 = 3.5 is stored as 3.
                        BigDecimal temp2 = (BigDecimal)(short)(int)((BigDecimal)temp / VM.Inst().ST0.valor8087);
                        Utils.FromWordBigDecimalToMemory(temp2, regMemory.GetAdress());
                        break;
                    case 32:
                        int temp3 = (int)Utils.FromMemoryToDWordSigned(regMemory.GetAdress());

                        // The 32-bit quotient is truncated toward zero before the store.
                        BigDecimal temp4 = (BigDecimal)(int)((BigDecimal)temp3 / VM.Inst().ST0.valor8087);
                        Utils.FromDWordBigDecimalToMemory(temp4, regMemory.GetAdress());
                        break;
                    case 64:
                        long temp5 = (long)Utils.FromMemoryToQwordSigned(regMemory.GetAdress());
                        // The 64-bit quotient is converted with ConverBigDecimalIntoQWord, then
                        // stored in the quadword BigDecimal format.
                        BigDecimal temp6 = (BigDecimal)(Utils.ConverBigDecimalIntoQWord((BigDecimal)temp5 / VM.Inst().ST0.valor8087));
                        Utils.FromQuadWordBigDecimalToMemory(temp6, regMemory.GetAdress());
                        break;
                }
            }

            if(registers.Count == 2 && registers[0] is Register8087 && registers[1] is Register8087) {
                Register8087 r1 = (Register8087) registers[0];
                Register8087 r2 = (Register8087) registers[1];
                // The register form divides the first register by the second.
                r1.valor8087 = r1.valor8087 / r2.valor8087;
            }
        }
    }
}
