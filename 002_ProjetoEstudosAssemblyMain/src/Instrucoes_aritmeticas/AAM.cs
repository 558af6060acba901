/*
 * Splits AL into two decimal digits: AH gets AL divided by ten and AL keeps the remainder, so AL =
 * 50 gives AH = 5 and AL = 0.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class AAM : Instrucao
    {
        public AAM() : base("AAM", "ajuste BCD apos uma multiplicacao em AX")
        {
        }

        public override void Execute()
        {
            //https://www.amd.com/system/files/TechDocs/24594.pdf

            BigInteger AL = VM.Inst().AL.valor;
            BigInteger AH = VM.Inst().AH.valor;
            AH = AL / 10;
            AL = AL % 10;

            VM.Inst().AL.valor = AL;
            VM.Inst().AH.valor = AH;
        }
    }
}
