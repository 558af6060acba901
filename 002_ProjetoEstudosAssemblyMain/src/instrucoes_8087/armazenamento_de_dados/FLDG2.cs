/*
 * Pushes log base 10 of 2, computed with BigDecimal.Log10 on each execution, as the new stack top.
 */
using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FLDG2 : Instrucao {
        public FLDG2() : base("FLDG2", "load stack top with log10(2) constant") {

        }

        public override void Execute() {
            VM.stack8087.Push(BigDecimal.Log10(2));
        }
    }
}
