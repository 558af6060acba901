/*
 * Reduces the not-less-or-equal condition to a single 0 or 1 in the first operand register. Both
 * parts must hold: with SF=OF but ZF=1 the result is still 0.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNLE : Instrucao
    {
        public SETNLE(params Register[] regs) : base("SETNLE", "Set byte if not less or equal (ZF=0 and SF=OF)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            // Writes 1 when ZF is clear and SF equals OF, otherwise 0.
            if (FlagsConfig.GetBitFlag(FlagsConfig.ZF_BIT_POS) == 0 &&
                FlagsConfig.GetBitFlag(FlagsConfig.SF_BIT_POS) == FlagsConfig.GetBitFlag(FlagsConfig.OF_BIT_POS))
                registers[0].valor = 1;
            else
            registers[0].valor = 0;
        }

    }
}
