using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// Negates ST(0) by multiplying by -1, so zero stays zero.
    /// </summary>
    public class FCHS : Instrucao {
        public FCHS() : base("FCHS", "Complements the sign bit of ST(0)") {

        }

        public override void Execute() {
            VM.Inst().ST0.valor8087 *= -1;
        }
    }
}
