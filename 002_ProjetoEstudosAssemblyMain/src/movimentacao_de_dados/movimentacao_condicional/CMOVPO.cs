/*
 * Copies the second register into the first only when the parity flag reads 0. With the flag at 1,
 * nothing changes.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados.movimentacao_condicional
{
    public class CMOVPO : Instrucao
    {
        public CMOVPO(params Register[] regs) : base("CMOVPO", " Parity/parity even, flag parity=0")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_PARITY) == 0)
            {
                // This is the same condition CMOVNP tests. Index 0 is the destination and index 1
                // the source.
                registers[0].valor = registers[1].valor;
            }
        }
    }
}
