using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Rounds ST(0) to the nearest integral value; for example, 500.3 gives 500.
    /// </summary>
    public class FRNDINT : Instrucao {
        public FRNDINT() : base("FRNDINT", "Rounds the source value in the ST(0) register to the nearest integral value") {

        }

        public override void Execute() {
            VM.Inst().ST0.valor8087 = BigDecimal.Round(VM.Inst().ST0.valor8087);
        }
    }
}
