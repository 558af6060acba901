/*
 * Writes 1 into the first operand register when PF reads 0, otherwise 0, giving the opposite of
 * SETPE under the same flags.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETPO : Instrucao
    {
        public SETPO(params Register[] regs) : base("SETPO", "Set byte if parity odd (PF=0)")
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
