/*
 * Stores 1 in the first operand register when ZF is set, otherwise 0; under the same flags it
 * writes the opposite of SETNZ.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETZ : Instrucao
    {
        public SETZ(params Register[] regs) : base("SETZ", "Set byte if zero (ZF=1)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.ZF_BIT_POS) == 1)
                registers[0].valor = 1;
            else
             registers[0].valor = 0;
        }

    }
}
