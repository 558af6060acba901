/*
 * Stores 1 in the first operand register when the zero flag is set or the sign and overflow flags
 * differ, otherwise 0.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNG : Instrucao
    {
        public SETNG(params Register[] regs) : base("SETNG", "Set byte if not greater (ZF=1 or SF<>OF)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            // Example: ZF=0, SF=1, OF=0 makes SF and OF differ, so the result is 1.
            if (FlagsConfig.GetBitFlag(FlagsConfig.ZF_BIT_POS) == 1 ||
                FlagsConfig.GetBitFlag(FlagsConfig.SF_BIT_POS) != FlagsConfig.GetBitFlag(FlagsConfig.OF_BIT_POS))
                registers[0].valor = 1;
            else
             registers[0].valor = 0;
        }

    }
}
