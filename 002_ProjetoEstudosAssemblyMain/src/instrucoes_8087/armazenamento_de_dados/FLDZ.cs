/*
 * Pushes zero as a BigDecimal, so ST0 becomes 0 and the old top shifts down one place.
 */
using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FLDZ : Instrucao {
        public FLDZ() : base("FLDZ", "load stack top with 0 number") {

        }

        public override void Execute() {
            VM.stack8087.Push((BigDecimal)0);
        }
    }
}
