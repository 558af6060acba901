/*
 * Writes 1 into the first operand register when ZF reads 0, otherwise 0; it tests the same flag
 * and value as SETNZ, so both write equal results.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNE : Instrucao
    {
        public SETNE(params Register[] regs) : base("SETNE", "Set byte if not equal (ZF=0)")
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
