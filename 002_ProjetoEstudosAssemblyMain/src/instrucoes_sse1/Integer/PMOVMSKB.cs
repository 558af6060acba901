/*
 * Builds a number from the second register's bytes and stores it as the first register's whole
 * valor. It sets a bit through Utils.SetBit for each byte whose Utils.GetBit test returns 1.
 */
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.Integer
{
    public class PMOVMSKB : Instrucao
    {
        public PMOVMSKB(params Register[] regs) : base("PMOVMSKB", "move byte mask")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Starting at zero means bytes that fail the test leave their bits clear.
            long regDest = 0;

            for (int i = 0; i < registers[1].qtdBytesPack; i++)
            {
                byte bt = (byte)registers[1].GetByte(i);

                // The test receives the byte, that byte's own lane index i and 8.
                if (Utils.GetBit(bt, i, 8) == 1)
                {
                    regDest = Utils.SetBit((int)regDest, i);
                }
            }

            registers[0].valor = regDest;
        }
    }
}
