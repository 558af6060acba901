/*
 * Replaces AL and AH each with the packed BCD byte from NumberHelper.Dec2Bcd, so decimal 12
 * becomes 0x12 and 3 stays 3; flags are not touched.
 */
using System.Numerics;
using Iot.Device.Common;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class DAA : Instrucao
    {
        public DAA() : base("DAA", "ajuste BCD apos uma operacao de divisao")
        {
        }

        public override void Execute()
        {
            byte alBCD = NumberHelper.Dec2Bcd((int)VM.Inst().AL.valor);
            byte ahBCD = NumberHelper.Dec2Bcd((int)VM.Inst().AH.valor);
            VM.Inst().AH.valor = new BigInteger(ahBCD);
            VM.Inst().AL.valor = new BigInteger(alBCD);

        }
    }
}
