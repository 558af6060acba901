using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNA : Instrucao
    {
        public SETNA(params Register[] regs) : base("SETNA", " Set byte if not above (CF=1) or (ZF=1)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            // Writes 1 to the first operand when CF or ZF is set, otherwise 0; an empty operand
            // list makes registers[0] throw.
            if (FlagsConfig.GetBitFlag(FlagsConfig.CF_BIT_POS) == 1 || FlagsConfig.GetBitFlag(FlagsConfig.ZF_BIT_POS) == 1)
                registers[0].valor = 1;
            else
             registers[0].valor = 0;
        }

    }
}
