using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNAE : Instrucao
    {
        public SETNAE(params Register[] regs) : base("SETNAE", "Set byte if not above or equal (CF=1)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            // Writes 1 when CF is set, otherwise 0; only the first operand register is written.
            if (FlagsConfig.GetBitFlag(FlagsConfig.CF_BIT_POS) == 1)
                registers[0].valor = 1;
            else
                registers[0].valor = 0;
        }

    }
}
