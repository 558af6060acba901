/*
 * Pushes log base 2 of 10, computed with BigDecimal.Log2 on each execution, onto the FPU stack.
 */
using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FLDL2T : Instrucao {
        public FLDL2T() : base("FLDL2T", "load stack top with log2 constant") { }

        public override void Execute() {
            VM.stack8087.Push(BigDecimal.Log2(10));
        }
    }
}
