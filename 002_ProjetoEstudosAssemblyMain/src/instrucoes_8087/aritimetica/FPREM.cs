using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Partial remainder: ST0 = ST0 - trunc(ST0 / ST1) * ST1; for example, 501 and 2 give 1.
    /// </summary>
    public class FPREM : Instrucao {
        public FPREM() : base("FPREM", "Computes the remainder obtained from dividing the value in ST(0) by the value in ST(1)") {

        }

        public override void Execute() {
            BigDecimal st0 = VM.Inst().ST0.valor8087;
            BigDecimal st1 = VM.Inst().ST1.valor8087;
            VM.Inst().ST0.valor8087 = st0 - BigDecimal.Truncate(st0 / st1) * st1;
        }
    }
}
