/*
 * Turns a sign/overflow mismatch into a 0 or 1 register value; its test is the exact negation of
 * SETNL's, so under the same flags the two write opposite values.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNGE : Instrucao
    {
        public SETNGE(params Register[] regs) : base("SETNGE", "Set if not greater or equal (SF<>OF)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            // Writes 1 when SF and OF differ, otherwise 0; only registers[0] changes.
            if (FlagsConfig.GetBitFlag(FlagsConfig.SF_BIT_POS) != FlagsConfig.GetBitFlag(FlagsConfig.OF_BIT_POS))
                registers[0].valor = 1;
            else
                registers[0].valor = 0;
        }

    }
}
