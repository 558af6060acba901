/*
 * Copies the second register into the first only when the zero flag reads 1. With the flag at 0,
 * both registers keep their values.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados.movimentacao_condicional
{
    public class CMOVZ : Instrucao
    {
        public CMOVZ(params Register[] regs) : base("CMOVZ", "faz a operacao de movimentacao de dados se flag zero =1")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1)
            {
                // Index 0 receives the value and index 1 supplies it. At least two registers are
                // required.
                registers[0].valor = registers[1].valor;
            }
        }
    }
}
