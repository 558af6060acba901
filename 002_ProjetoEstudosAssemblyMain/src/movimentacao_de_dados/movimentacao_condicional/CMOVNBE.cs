using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados.movimentacao_condicional
{
    /// <summary>
    /// Copies the second register into the first when carry and zero are both clear.
    /// </summary>
    public class CMOVNBE : Instrucao
    {
        public CMOVNBE(params Register[] regs) : base("CMOVNBE", "faz a operacao de movimentacao if  not below or equal.")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            // Moves only when bit 0 and bit 6 are both zero; either one set blocks it.
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 0 && FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 0)
            {
                registers[0].valor = registers[1].valor;
            }
        }
    }
}
