using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Keeps the larger float of each lane pair in the destination.
    /// </summary>
    public class MAXPS : Instrucao
    {
        public MAXPS(params Register[] regs) : base("MAXPS", "return maximum of packed single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        /// <summary>
        /// Retorna no 1o. registrador,1 float da posição correspondente ao maior valor entre os 2 registrador, com relação a posição
        /// dos 2
        /// </summary>
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                float valor0 = registers[0].GetFloat(i);
                float valor1 = registers[1].GetFloat(i);
                // The destination's value is kept unless the source is strictly greater.
                float maior = valor0;

                // Any comparison with NaN is false, so a NaN in the source never replaces the
                // destination, while a NaN in the destination stays.
                if (valor1 > maior)
                {
                    maior = valor1;
                }


                registers[0].SetFloat(i, maior);
            }
        }
    }
}
