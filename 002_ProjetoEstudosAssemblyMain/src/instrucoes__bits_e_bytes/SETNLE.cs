using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class SETNLE : Instrucao
    {
        public SETNLE(params Register[] regs) : base("SETNLE", "Set byte if not less or equal (ZF=1 and SF<>OF")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            // Writes 1 when ZF is set or SF and OF differ, otherwise 0; same test as SETNGE.
            if (FlagsConfig.GetBitFlag(FlagsConfig.ZF_BIT_POS) == 1 ||
                FlagsConfig.GetBitFlag(FlagsConfig.SF_BIT_POS) != FlagsConfig.GetBitFlag(FlagsConfig.OF_BIT_POS))
                registers[0].valor = 1;
            else
            registers[0].valor = 0;
        }

    }
}
