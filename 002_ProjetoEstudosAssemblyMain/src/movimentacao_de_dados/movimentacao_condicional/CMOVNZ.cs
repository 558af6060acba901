/*
 * Copies the second register into the first when the zero flag reads 0. With the flag at 1, both
 * registers stay as they were.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados.movimentacao_condicional
{
    public class CMOVNZ : Instrucao
    {
        public CMOVNZ(params Register[] regs) : base("CMOVNZ", "faz a operacao de movimentacao de dados se flag zero =0")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 0)
            {
                // This is the same test as CMOVNE. Index 0 is the destination and index 1 the
                // source.
                registers[0].valor = registers[1].valor;
            }
        }
    }
}
