/*
 * Replaces ST0 with its absolute value in place. A negative value is multiplied by -1, so -3.5
 * becomes 3.5; any other value is left as it is.
 */
using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    public class FABS : Instrucao {
        public FABS() : base("FABS", "Clears the sign bit of ST(0) to create the absolute value of the operand") {

        }

        public override void Execute() {
            if (VM.Inst().ST0.valor8087 < 0) {
                VM.Inst().ST0.valor8087 *= -1;
            }
        }
    }
}
