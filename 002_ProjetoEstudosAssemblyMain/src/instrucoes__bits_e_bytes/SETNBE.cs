using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNBE : Instrucao
    {
        public SETNBE(params Register[] regs) : base("SETNBE", "Set byte if not below or equal (CF=0) and (ZF=0)")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            // Writes 1 when CF and ZF are both clear, otherwise 0; only the first operand register
            // is written.
            if (FlagsConfig.GetBitFlag(FlagsConfig.CF_BIT_POS) == 0 &&
                FlagsConfig.GetBitFlag(FlagsConfig.ZF_BIT_POS) == 0)
                registers[0].valor = 1;
            else
            registers[0].valor = 0;
        }

    }
}
