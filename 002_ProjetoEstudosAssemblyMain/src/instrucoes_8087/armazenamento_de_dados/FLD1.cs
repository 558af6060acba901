/*
 * Pushes the constant 1 as a BigDecimal, so it becomes ST0 and the old top moves down.
 */
using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados {
    public class FLD1 : Instrucao {
        public FLD1() : base("FLD1", "load stack top with 1 number") {

        }

        public override void Execute() {
            VM.stack8087.Push((BigDecimal)1);
        }
    }
}
