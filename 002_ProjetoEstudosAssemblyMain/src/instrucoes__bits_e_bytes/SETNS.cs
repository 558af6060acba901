/*
 * Sets the first operand register to 1 when the sign flag is clear and 0 when it is set, the
 * opposite of SETS.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNS : Instrucao
    {
        public SETNS(params Register[] regs) : base("SETNS", "Set byte if not sign (SF=0)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.SF_BIT_POS) == 0)
                registers[0].valor = 1;
            else
            registers[0].valor = 0;
        }

    }
}
