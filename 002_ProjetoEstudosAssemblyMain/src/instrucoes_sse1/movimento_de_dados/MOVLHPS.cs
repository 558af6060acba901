/*
 * Copies the lower half of the second register's floats into the upper half of the first, and
 * leaves the first register's lower half as it was.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.movimento_de_dados
{
    public class MOVLHPS : Instrucao
    {
        public MOVLHPS(params Register[] regs) : base("MOVLHPS", "move float-point numeros, entre registradores XMM,sendo fonte a parte baixa, e sendo destino a parte alta do 2o. registrador XMM")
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
                // With four floats, lanes 2 and 3 take source lanes 0 and 1. When one register is
                // both, only lower lanes are read and only upper lanes written.
                registers[0].SetFloat(metade++, registers[1].GetFloat(j++));
            }
        }
    }
}
