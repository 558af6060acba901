/*
 * Converts the signed dword 0 of the second register to a float in lane 0 of the first. For
 * example, -5 becomes -5.0 and the other lanes stay as they were.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.conversao
{
    public class CVTSI2SS : Instrucao
    {
        public CVTSI2SS(params Register[] regs) : base("CVTSI2SS", "convert doubleword integer to scalar single precision floating-point value")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            registers[0].SetFloat(0,(int)registers[1].GetDWordSigned(0));
        }
    }
}
