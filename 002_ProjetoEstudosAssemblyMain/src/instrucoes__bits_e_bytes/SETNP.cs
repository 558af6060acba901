/*
 * Stores 1 in the first operand register when the parity flag reads 0, otherwise 0; its test
 * matches SETPO's, so both write the same value.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNP : Instrucao
    {
        public SETNP(params Register[] regs) : base("SETNP", "Set byte if not parity (PF=0)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.PF_BIT_POS) == 0)
                registers[0].valor = 1;
            else
            registers[0].valor = 0;
        }

    }
}
