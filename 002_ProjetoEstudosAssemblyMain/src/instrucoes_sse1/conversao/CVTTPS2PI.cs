/*
 * Converts each float lane of the second register to a dword in the first by cutting off the
 * fraction, for as many dwords as the first register holds.
 */
using ProjetoEstudosAssembly.Main;
using System;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.conversao
{
    public class CVTTPS2PI : Instrucao

    {
        public CVTTPS2PI(params Register[] regs) : base("CVTTPS2PI", "convert with truncation packed single precision floating-point values to packed doubleword integers")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < (registers[0].qtdDWordsPack); i++)
            {
                // Truncate moves toward zero, so 2.9 gives 2 and -2.7 gives -2. The integer is
                // held in a float before being cast back to int.
                float value = (int)Math.Truncate(registers[1].GetFloat(i));

                registers[0].SetDWord(i, (int)value);
            }
        }
    }
}
