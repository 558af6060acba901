using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.Integer
{
    /// <summary>
    /// Averages each word pair, keeping the result in the destination.
    /// </summary>
    public class PAVGW : Instrucao
    {
        public PAVGW(params Register[] regs) : base("PAVGW", "compute average of packed nunsigned word integers")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                int valor0 = (int)registers[0].GetWord(i);
                int valor1 = (int)registers[1].GetWord(i);

                // The int sum cannot overflow for words; the + 1 makes the halving round up, so 3
                // and 4 give 4.
                registers[0].SetWord(i, (valor0 + valor1 + 1) >> 1);
            }
        }
    }
}
