using System;
using System.Numerics;
using ExtendedNumerics;
using Iot.Device.Common;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    /// <summary>
    /// Emulates FBLD: the operand's packed BCD digits, two a byte and lowest first, are decoded
    /// and the number is pushed onto the FPU stack. A 10-byte operand has its sign in bit 7 of
    /// byte 9: 12h loads 12.
    /// </summary>
    public class FBLD : Instrucao {
        public FBLD(Register src) : base("FBLD", "Convert BCD value to floating-point and push onto the FPU stack.") {
            registers.Add(src);
        }

        public override void Execute() {
            BigInteger bcd;
            if (registers[0] is Register8087) {
                // WholeValue drops the fraction, so only the integer part of the 8087 value is
                // read as digits.
                bcd = ((Register8087)registers[0]).valor8087.WholeValue;
            } else if (registers[0] is MemoryAsRegister) {
                MemoryAsRegister mem = (MemoryAsRegister)registers[0];
                bcd = Utils.FromMemoryToDoubleQuadWordSigned(mem.GetAdress(), mem.qtdBitsDoRegister);
            } else {
                bcd = registers[0].valor;
            }
            BigDecimal dec = 0, potencia = 1;
            for (int i = 0; i < 18; i++) {
                dec += (int)((bcd >> (4 * i)) & 0xF) * potencia;
                potencia *= 10;
            }
            if (registers[0].qtdBitsDoRegister == 80 && ((bcd >> 79) & 1) == 1) {
                dec = -dec;
            }
            VM.stack8087.Push(dec);
        }
    }
}
