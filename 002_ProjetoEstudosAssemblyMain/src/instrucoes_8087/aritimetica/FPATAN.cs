using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    /// <summary>
    /// ST1 = arctan(ST0 / ST1), then the stack pops. Atan2 is used, so a zero ST1 gives pi/2
    /// instead of a division by zero.
    /// </summary>
    public class FPATAN : Instrucao {
        public FPATAN() : base("FPATAN", "Computes the arctangent of ST(0) divided by ST(1), stores the result in ST(1) and pops the FPU stack") {

        }

        public override void Execute() {
            VM.Inst().ST1.valor8087 = System.Math.Atan2((double)VM.Inst().ST0.valor8087, (double)VM.Inst().ST1.valor8087);
            VM.stack8087.Pop();
        }
    }
}
