/*
 * Sets the first operand register to 1 when CF is clear and to 0 when it is set, the same test
 * SETNB makes, so both give equal results.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNC : Instrucao
    {
        public SETNC(params Register[] regs) : base("SETNC", "Set byte if not carry (CF=0)")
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
