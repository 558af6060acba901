/*
 * Packs six flags into the low bits of AL: carry at bit 0, then parity, auxiliary, zero, sign and
 * overflow at bits 1 to 5. With only carry and zero set, AL becomes 1 + 8 = 9.
 */
using System;

namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class LAHF : Instrucao
    {
        public LAHF() : base("LAHF", "carrega para AL os bits de estado flag")
        {
        }

        public override void Execute()
        {
            int bits = (int)(Math.Pow(2, 0) * FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) + Math.Pow(2, 1) * FlagsConfig.GetBitFlag(FlagsConfig.BIT_PARITY) + Math.Pow(2, 2) * FlagsConfig.GetBitFlag(FlagsConfig.BIT_AUXILIAR_PARITY) + Math.Pow(2, 3) * FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) + Math.Pow(2, 4) * FlagsConfig.GetBitFlag(FlagsConfig.BIT_SIGNAL) + Math.Pow(2, 5) * FlagsConfig.GetBitFlag(FlagsConfig.BIT_OVERFLOW));

            VM.Inst().AL.valor = bits;
        }
    }
}
