/*
 * Pushes log base 2 of e, computed with BigDecimal on each execution, as the new FPU stack top.
 */
using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FLD2E : Instrucao {
        public FLD2E() : base("FLD2E", "load stack top with constant log2(e)") {

        }

        public override void Execute() {
            VM.stack8087.Push(BigDecimal.Log2(BigDecimal.E));
        }
    }
}
