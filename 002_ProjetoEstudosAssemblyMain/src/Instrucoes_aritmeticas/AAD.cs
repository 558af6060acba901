/*
 * Folds AH into AL as AH times ten plus AL and then clears AH, so AH = 5 and AL = 9 leave AL = 59
 * and AH = 0.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class AAD : Instrucao
    {
        public AAD() : base("AAD", "ajuste BCD apos uma adicao, resultado da adicao em AX")
        {
        }

        public override void Execute()
        {
            BigInteger AL = VM.Inst().AL.valor;
            BigInteger AH = VM.Inst().AH.valor;

            AL += AH * 10;
            AH = 0x0;

            VM.Inst().AL.valor = AL;
            VM.Inst().AH.valor = AH;

        }
    }
}
