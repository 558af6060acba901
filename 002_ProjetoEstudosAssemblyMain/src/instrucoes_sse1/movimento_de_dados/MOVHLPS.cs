/*
 * Copies the upper half of the second register's floats into the lower half of the first, and
 * leaves the first register's upper half as it was.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.movimento_de_dados
{
    public class MOVHLPS : Instrucao
    {
        public MOVHLPS(params Register[] regs) : base("MOVHLPS", "move 2 float-point numeros, entre registradores XMM,sendo fonte a parte alta, e sendo destino a parte baixa do 2o. registrador XMM")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            int qtdFloatDestin = registers[0].qtdFloatsPack;
            int metade = qtdFloatDestin / 2;
            int j = 0;

            for (int i = 0; i < (registers[0].qtdFloatsPack / 2); i++)
            {
                // metade walks the source from the midpoint while j walks the destination from 0.
                // With four floats, lane 0 takes source lane 2 and lane 1 takes source lane 3.
                registers[0].SetFloat(j++, registers[1].GetFloat(metade++));
            }
        }
    }
}
