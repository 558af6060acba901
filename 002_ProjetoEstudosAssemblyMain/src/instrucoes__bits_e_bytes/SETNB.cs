/*
 * Writes 1 into the first operand register when the carry flag reads 0, otherwise 0; extra
 * operands are stored but Execute reads only registers[0].
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNB : Instrucao
    {
        public SETNB(params Register[] regs) : base("SETNB", "Set byte if not below (CF=0)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.CF_BIT_POS) == 0)
                registers[0].valor = 1;
            else
                registers[0].valor = 0;
        }

    }
}
