using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Replaces ST(0) with its tangent, then pushes 1, so ST1 holds the tangent and ST0 holds 1.
    /// </summary>
    public class FPTAN : Instrucao {
        public FPTAN() : base("FPTAN", "Computes the tangent of ST(0), replaces ST(0) with the result and pushes 1.0 onto the FPU stack") {

        }

        public override void Execute() {
            BigDecimal tangente = System.Math.Tan((double)VM.Inst().ST0.valor8087);
            VM.stack8087.Pop();
            VM.stack8087.Push(tangente);
            VM.stack8087.Push(1);
        }
    }
}
