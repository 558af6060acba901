/*
 * Copies the second register into the first byte by byte, over every byte the first register
 * holds, so the whole destination is replaced.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.movimento_de_dados
{
    public class MOVUPS : Instrucao
    {
        public MOVUPS(params Register[] regs) : base("MOVUPS", "move 128 bits de um registrador XMM, para memoria, ou vice-versa")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < (registers[0].qtdBytesPack); i++)
            {
                // Each byte is written at the same index it was read from.
                registers[0].SetByte(i, (int)registers[1].GetByte(i));
            }
        }
    }
}
