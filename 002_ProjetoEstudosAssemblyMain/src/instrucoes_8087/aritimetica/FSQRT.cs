using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Square root of ST(0), or of the 8087 register given as operand, kept in the same register.
    /// </summary>
    public class FSQRT : Instrucao {
        public FSQRT(Register reg) : base("FSQRT", "Computes the square root of the source value in the ST(0) register and stores the result in ST(0)") {
            if (reg != null) {
                registers.Add(reg);
            }
        }

        public override void Execute() {
            Register8087 r = VM.Inst().ST0;
            if (registers.Count == 1 && registers[0] is Register8087) {
                r = (Register8087)registers[0];
            }
            r.valor8087 = BigDecimal.SquareRoot(r.valor8087, r.precision);
        }
    }
}
