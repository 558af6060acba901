using System;
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main;
using Xunit;

namespace asmVM.Tests
{
    public class Instrucoes8087Tests
    {
        [Fact]
        public void PilhaGuardaResultadosPopsArredondamentoEBcd()
        {
            Programa.Executa(
                "r: dd 0",
                "r2: dw 0",
                "r3: dw 0",
                "r4: dw 0",
                "r5: dw 0",
                "bcd: db 12h",
                "campo: dq 0",
                "campo2: dw 0",
                "marca: db 77",
                "tres: dw 3",
                "outro: dw 33",
                "d1: .double 2.75",
                "d2: .double 2.5",
                "FLD1",
                "FLD1",
                "FADD ST(0),ST(1)",
                "FLD1",
                "FADD ST(0),ST(1)",
                "FISTP dword ptr[r]",
                "FADAP",
                "FLD qword ptr[d1]",
                "FIST word ptr[r2]",
                "FLD qword ptr[d2]",
                "FISTP word ptr[r3]",
                "FIMUL word ptr[tres]",
                "FIDIVR word ptr[outro]",
                "FISTP word ptr[r4]",
                "FBLD byte ptr[bcd]",
                "FBSTP tbyte ptr[campo]",
                "FISTP word ptr[r5]");
            // 1+1+1 kept on the stack; FADAP leaves 1+2; 2.75 and 2.5 round to 3 and 2; 33 / (2.75*3)
            // = 4; the BCD byte 12h loads 12 and is stored back in 10 bytes, the db 77 after them
            // untouched.
            Assert.Equal(new byte[] { 3, 0, 0, 0, 3, 0, 2, 0, 4, 0, 3, 0, 0x12, 0x12, 0, 0, 0, 0, 0, 0, 0, 0, 0, 77 }, VM.memory[0..24]);
            Assert.Equal(0, VM.stack8087.GetQtdValues());

            // 2 in ST0 and 6 in ST2: FIDIVR gives 6 / 2 = 3 in ST0, FDIVRP 3 / 6 in ST2, which the pop
            // makes ST1.
            Programa.Executa("i: dw 6", "FILD word ptr[i]", "FLD1", "FLD1", "FADD ST(0),ST(1)", "FIDIVR ST(0),ST(2)", "FDIVRP ST(2),ST(0)");
            Assert.Equal((BigDecimal)0.5, VM.Inst().ST1.valor8087);

            // FADD's memory form stores a mantissa wider than an int.
            Programa.Executa("m: dq 1234567890123", "FLD1", "FADD [0]");
            Assert.Equal(BitConverter.GetBytes(1234567890124L), VM.memory[0..8]);
        }
    }
}
