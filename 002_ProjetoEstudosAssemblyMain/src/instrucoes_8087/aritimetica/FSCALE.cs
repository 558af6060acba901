using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// ST(0) is multiplied by 2 to the power of ST(1) truncated toward zero; for example, ST0 = 1
    /// and ST1 = 2.7 give 4.
    /// </summary>
    public class FSCALE : Instrucao {
        public FSCALE() : base("FSCALE", "Truncates the value in ST(1) and adds it to the exponent of ST(0), multiplying ST(0) by 2 to that power") {

        }

        public override void Execute() {
            VM.Inst().ST0.valor8087 *= BigDecimal.Pow(2, (double)BigDecimal.Truncate(VM.Inst().ST1.valor8087));
        }
    }
}
