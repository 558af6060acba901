/*
 * Writes 1 into the first operand register when ZF reads 0, otherwise 0; without any operand,
 * registers[0] throws when Execute runs.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNZ : Instrucao
    {
        public SETNZ(params Register[] regs) : base("SETNZ", "Set byte if not zero (ZF=0)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.ZF_BIT_POS) == 0)
                registers[0].valor = 1;
            else
            registers[0].valor = 0;
        }

    }
}
