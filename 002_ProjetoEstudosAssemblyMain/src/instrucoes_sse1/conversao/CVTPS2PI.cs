/*
 * Converts each float lane of the second register to a dword in the same position of the first,
 * for as many dwords as the first register holds.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.conversao
{
    public class CVTPS2PI : Instrucao
    {
        public CVTPS2PI(params Register[] regs) : base("CVTPS2PI", "convert packed single precision floating-point values to packed doubleword integers")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < (registers[0].qtdDWordsPack); i++)
            {
                // The int cast drops the fraction toward zero, so 2.9 gives 2 and -2.7 gives -2.
                // The value then passes through a float before the second cast.
                float dWord = (int)registers[1].GetFloat(i);
                registers[0].SetDWord(i, (int)dWord);
            }
        }
    }
}
