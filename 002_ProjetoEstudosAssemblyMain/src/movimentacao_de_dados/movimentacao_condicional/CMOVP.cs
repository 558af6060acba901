/*
 * Copies the second register into the first only when the parity flag reads 1. With the flag at 0,
 * nothing changes.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados.movimentacao_condicional
{
    public class CMOVP : Instrucao
    {
        public CMOVP(params Register[] regs) : base("CMOVP", " Parity/parity even")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_PARITY) == 1)
            {
                // This is the same condition CMOVPE tests. Index 0 is the destination.
                registers[0].valor = registers[1].valor;
            }
        }
    }
}
