/*
 * Writes 1 into the first operand register when the overflow flag is clear and 0 when it is set,
 * giving the opposite result to SETO.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNO : Instrucao
    {
        public SETNO(params Register[] regs) : base("SETNO", "Set byte if not overflow (OF=0)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.OF_BIT_POS) == 0)
                registers[0].valor = 1;
            else
            registers[0].valor = 0;
        }

    }
}
