using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.movimento_de_dados
{
    /// <summary>
    /// Stores the register's upper floats into memory's lower floats, the same steps as MOVHLPS; a
    /// memory source loads its lower floats into the register's upper floats.
    /// </summary>
    public class MOVHPS : Instrucao
    {
        public MOVHPS(params Register[] regs) : base("MOVHPS", "move 2 float-points numero,para a parte alta de um registrador SSE, ou vice-versa")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            int qtdFloatDestin = registers[0].qtdFloatsPack;
            // With four floats per pack the read starts at lane 2 and the destination lanes 0 and
            // 1 receive it.
            int metade = qtdFloatDestin / 2;
            int j = 0;
            if (registers[1] is Adress_Modes.MemoryAsRegister)
            {
                j = metade;
                metade = 0;
            }

            for (int i = 0; i < (registers[0].qtdFloatsPack / 2); i++)
            {
                registers[0].SetFloat(j++, registers[1].GetFloat(metade++));
            }
        }
    }
}
