/*
 * Copies the second register into the first when the zero flag reads 0. With the flag at 1,
 * nothing changes.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados.movimentacao_condicional
{
    public class CMOVNE : Instrucao
    {
        public CMOVNE(params Register[] regs) : base("CMOVNE", "faz a operacao de movimentacao de dados se flag zero=0")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 0)
            {
                // Index 0 receives the value and index 1 supplies it. At least two registers are
                // required.
                registers[0].valor = registers[1].valor;
            }
        }
    }
}
