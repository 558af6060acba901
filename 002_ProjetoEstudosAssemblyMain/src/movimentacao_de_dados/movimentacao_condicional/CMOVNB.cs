/*
 * Copies the second register's value into the first only when the carry flag reads 0. Otherwise
 * Execute leaves both registers as they were.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados.movimentacao_condicional
{
    public class CMOVNB : Instrucao
    {
        public CMOVNB(params Register[] regs) : base("CMOVNB", "faz a operacao de movimentacao if  above or equal/not below. carry flag=0")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 0)
            {
                // Needs at least two registers. Index 0 is the destination and index 1 the source.
                registers[0].valor = registers[1].valor;
            }
        }

    }
}
