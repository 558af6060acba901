using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.Integer
{
    /// <summary>
    /// Averages each byte pair, keeping the result in the destination.
    /// </summary>
    public class PAVGB : Instrucao
    {
        public PAVGB(params Register[] regs) : base("PAVGB", "compute average of packed unsigned byte integers")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                byte valor0 = (byte)registers[0].GetByte(i);
                byte valor1 = (byte)registers[1].GetByte(i);

                // The sum is taken as int, so 255 and 255 give 511 and then 255 without overflow;
                // the + 1 makes the halving round up.
                registers[0].SetByte(i, (valor0 + valor1 + 1) >> 1);
            }
        }
    }
}
