using System;
using System.Numerics;
using ExtendedNumerics;
using Iot.Device.Common;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    /// <summary>
    /// Emulates FBLD: the operand is passed through NumberHelper.Dec2Bcd and the result is pushed
    /// as a BigDecimal onto the FPU stack.
    /// </summary>
    public class FBLD : Instrucao {
        public FBLD(Register src) : base("FBLD", "Convert BCD value to floating-point and push onto the FPU stack.") {
            registers.Add(src);
        }

        public override void Execute() {
            if (registers[0] is Register8087) {
                Register8087 r = (Register8087)registers[0];
                // WholeValue drops the fraction before the int cast, so only the integer part of
                // the 8087 value is converted.
                BigDecimal dec = (BigDecimal)NumberHelper.Dec2Bcd((int)r.valor8087.WholeValue);
                VM.stack8087.Push(dec);
            } else {
                // Non-8087 operands supply their plain valor, which is cast to int before
                // conversion.
                BigDecimal dec = (BigDecimal)NumberHelper.Dec2Bcd((int)registers[0].valor);
                VM.stack8087.Push(dec);
            }
        }
    }
}
