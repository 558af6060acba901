/*
 * Replaces every float lane of the first register with the smaller of it and the second register's
 * lane at the same index.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    public class MINPS : Instrucao
    {
        public MINPS(params Register[] regs) : base("MINPS", "return minimum of packed single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                float valor0 = registers[0].GetFloat(i);

                float valor1 = registers[1].GetFloat(i);

                float menor = valor0;

                // A false comparison keeps the destination's value, so a NaN on either side leaves
                // the lane unchanged. Comparing -0.0 against 0.0 keeps whichever of the two the
                // destination held.
                if (valor1 < menor)
                {
                    menor = valor1;
                }
                registers[0].SetFloat(i, menor);
            }
        }
    }
}
