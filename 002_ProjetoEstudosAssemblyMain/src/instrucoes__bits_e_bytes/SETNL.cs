/*
 * Writes 1 into the first operand register when SF equals OF, otherwise 0; for example SF=1, OF=1
 * gives 1, while SF=1, OF=0 gives 0.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNL : Instrucao
    {
        public SETNL(params Register[] regs) : base("SETNL", "Set byte if not less (SF=OF)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.SF_BIT_POS) == FlagsConfig.GetBitFlag(FlagsConfig.OF_BIT_POS)) 
                registers[0].valor = 1;
            else
            registers[0].valor = 0;
        }

    }
}
