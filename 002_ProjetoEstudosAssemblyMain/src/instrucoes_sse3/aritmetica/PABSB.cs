/*
 * Overwrites each destination byte with the absolute value of the matching source byte.
 */
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PABSB : Instrucao
    {
        public PABSB(params Register[] regs) :
            base("PABSB", "computes the absolute value of each signed byte dataPackByteOrWords element")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // The source byte is read signed before Utils.Abs, so a lane holding -5 is written
                // back as 5.
                registers[0].SetByte(i, Utils.Abs(registers[1].GetByteSigned(i)));
            }
        }
    }
}
