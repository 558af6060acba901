/*
 * Replaces each byte of the first register with the larger of it and the second register's byte in
 * the same position. It covers every byte the first register holds, so the source needs at least
 * as many.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.Integer
{
    public class PMAXUB : Instrucao
    {
        public PMAXUB(params Register[] regs) : base("PMAXUB", "maximum of packed unsigned byte integers")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // The byte casts make the comparison unsigned, so 128 beats 127 even with its top
                // bit set.
                byte valor0 = (byte)registers[0].GetByte(i);
                byte valor1 = (byte)registers[1].GetByte(i);
                byte maior = 0;

                // A tie keeps the destination's byte.
                if (valor0 >= valor1)
                {
                    maior = valor0;

                }
                else
                {
                    maior = valor1;
                }

                registers[0].SetByte(i, maior);
            }
        }
    }
}
