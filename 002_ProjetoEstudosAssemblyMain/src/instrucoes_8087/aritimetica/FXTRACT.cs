using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Splits ST(0) in decimal: the exponent replaces ST(0) and the significand is pushed on top;
    /// for example, 200 = 2 x 10^2 leaves ST0 = 2 and ST1 = 2.
    /// </summary>
    public class FXTRACT : Instrucao {
        public FXTRACT() : base("FXTRACT", "Separates the source value in the ST(0) register into its exponent and significand") {

        }

        public override void Execute() {
            BigDecimal valor = BigDecimal.Normalize(VM.Inst().ST0.valor8087);
            int casas = BigDecimal.NumberOfDigits(valor.Mantissa) - 1;
            VM.stack8087.Pop();
            VM.stack8087.Push(valor.Exponent + casas);
            VM.stack8087.Push(new BigDecimal(valor.Mantissa, -casas));
        }
    }
}
