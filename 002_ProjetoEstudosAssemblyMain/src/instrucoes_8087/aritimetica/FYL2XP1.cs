using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// ST1 = ST1 * log2(ST0 + 1), then the stack pops. The logarithm is taken in double precision.
    /// </summary>
    public class FYL2XP1 : Instrucao {
        public FYL2XP1() : base("FYL2XP1", "Computes ST(1) * log2(ST(0) + 1.0), stores the result in ST(1) and pops the FPU stack") {

        }

        public override void Execute() {
            VM.Inst().ST1.valor8087 *= System.Math.Log2((double)(VM.Inst().ST0.valor8087 + 1));
            VM.stack8087.Pop();
        }
    }
}
