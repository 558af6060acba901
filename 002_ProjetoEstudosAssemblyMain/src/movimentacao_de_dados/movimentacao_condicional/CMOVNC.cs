/*
 * Copies the second register into the first when the carry flag reads 0. A set carry flag leaves
 * both registers unchanged.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados.movimentacao_condicional
{
    public class CMOVNC : Instrucao
    {
        public CMOVNC(params Register[] regs) : base("CMOVNC", "faz a operacao de movimentacao de dados se carry flag=0")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 0)
            {
                // Index 0 is the destination and index 1 the source, so at least two registers are
                // required.
                registers[0].valor = registers[1].valor;
            }
        }
    }
}
