/*
 * Replaces ST0 in place with 2 raised to ST0, minus 1. For example, ST0 = 3 becomes 7.
 */
using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    public class F2XM1 : Instrucao {
        public F2XM1(): base("F2XM1", "Computes the exponential value of 2 to the power of the source operand minus 1") {

        }

        public override void Execute() {
            // The exponent passes through double, so it carries only double precision.
            VM.Inst().ST0.valor8087 = BigDecimal.Pow(2, (double)VM.Inst().ST0.valor8087) - 1;
        }
    }
}
