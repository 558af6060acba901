/*
 * Adjusts AL after a subtraction: 6 comes off when the low nibble is above 9 and 0x60 when the
 * high nibble is, with the carry flag set or cleared at each test.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class DAS : Instrucao
    {
        public DAS() : base("DAS", "ajuste BCD apos uma operacao de subtracao")
        {
        }

        public override void Execute()
        {
            BigInteger AL = VM.Inst().AL.valor;
            BigInteger loNibble = AL & 0xf;
            BigInteger hiNibble = (AL >> 0x4) & 0xf;

            if (loNibble > 0x9)
            {
                AL -= 0x6;
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 1);
            }
            else
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
            }

            // This later test overwrites the carry, so AL = 13 (0x0D) ends as 7 with carry clear.
            if (hiNibble > 0x9)
            {
                AL -= 0x60;
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 1);
            }
            else
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
            }

            VM.Inst().AL.valor = AL;

        }
    }
}
