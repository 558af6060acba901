/*
 * Writes 1 into the first operand register when the overflow flag is set, otherwise 0; operands
 * after the first are stored but never read.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETO : Instrucao
    {
        public SETO(params Register[] regs) : base("SETO", "Set byte if overflow (OF=1)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.OF_BIT_POS) == 1)
                registers[0].valor = 1;
            else
            registers[0].valor = 0;
        }

    }
}
