/*
 * Writes 1 into the first operand register when PF reads 1, otherwise 0; the result matches SETP's
 * for any flag state.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETPE : Instrucao
    {
        public SETPE(params Register[] regs) : base("SETPE", " Set byte if parity even (PF=1)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.PF_BIT_POS) == 1)
                registers[0].valor = 1;
            else
            registers[0].valor = 0;
        }

    }
}
