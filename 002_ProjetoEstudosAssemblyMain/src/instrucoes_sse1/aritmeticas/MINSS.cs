/*
 * Keeps the smaller float of each lane pair in the first register, for the lower half of its lanes
 * only. With four floats, lanes 0 and 1 change and lanes 2 and 3 stay.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    public class MINSS : Instrucao
    {
        public MINSS(params Register[] regs) : base("MINSS", "return minimum of scalar single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack / 2; i++)
            {

                float valor0 = registers[0].GetFloat(i);
                float valor1 = registers[1].GetFloat(i);
                float menor = valor0;

                // Ties and NaN on either side give false here, so the destination's value stays.
                // With 3.0 and 1.5 the lane becomes 1.5.
                if (valor1 < valor0)
                {
                    menor = valor1;
                }


                registers[0].SetFloat(i, menor);
            }
        }
    }
}
