/*
 * For each float lane, converts both values to int by value, combines the NOT of the first with
 * the second, and stores that integer back as a float.
 */
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.logica
{
    public class ANDNPS : Instrucao
    {
        public ANDNPS(params Register[] regs) : base("ANDNPS", "(bitwise logical AND NOT of packed single precision, floating-point values)")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                // Example: 5.9 and 7.2 become 5 and 7. ~5 & 7 is 2, so the lane becomes 2.0.
                int sdFloat = (int)registers[0].GetFloat(i);

                int sdFloat1 = (int)registers[1].GetFloat(i);

                registers[0].SetFloat(i, (~sdFloat & sdFloat1));
            }
        }
    }

}
