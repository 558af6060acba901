/*
 * Replaces each word of the first register with the smaller of it and the second register's word
 * in the same position. It walks as many words as the first register holds, so the second must
 * have at least that many.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.Integer
{
    public class PMINSW : Instrucao
    {
        public PMINSW(params Register[] regs) : base("PMINSW", "minimum of packed signed word integers")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                int valor0 = (int)registers[0].GetWord(i);
                int valor1 = (int)registers[1].GetWord(i);
                int menor = 0;

                // On a tie the destination's own word is kept. With 5 and 9 the lane becomes 5.
                if (valor0 <= valor1)
                {
                    menor = valor0;

                }
                else
                {
                    menor = valor1;
                }

                registers[0].SetWord(i, menor);
            }
        }
    }
}
