/*
 * Pushes BigDecimal's value of pi onto the FPU stack, making it ST0 above the previous values.
 */
using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FLDPI : Instrucao {
        public FLDPI() : base("FLDPI", "load stack top with PI constant") {

        }

        public override void Execute() {
            VM.stack8087.Push(BigDecimal.Pi);
        }
    }
}
