/*
 * Writes 1 into the first operand register when the sign flag is set and 0 when it is clear; only
 * registers[0] is ever written.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETS : Instrucao
    {
        public SETS(params Register[] regs) : base("SETS", "Set byte if sign (SF=1)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.SF_BIT_POS) == 1)
                registers[0].valor = 1;
            else
            registers[0].valor = 0;
        }

    }
}
