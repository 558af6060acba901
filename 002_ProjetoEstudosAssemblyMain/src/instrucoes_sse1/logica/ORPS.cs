/*
 * For each float lane, converts both values to int by value, ORs the two integers, and stores the
 * result back into the first register as a float.
 */
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.logica
{
    public class ORPS : Instrucao
    {
        public ORPS(params Register[] regs) : base("ORPS", "bitwise logical OR of packed single precision, floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                // Fractions are dropped first, so 6.5 and 3.0 become 6 and 3. 6 | 3 is 7, so the
                // lane becomes 7.0.
                int sdFloat = (int)registers[0].GetFloat(i);

                int sdFloat1 = (int)registers[1].GetFloat(i);

                registers[0].SetFloat(i, (sdFloat | sdFloat1));
            }
        }
    }

}
