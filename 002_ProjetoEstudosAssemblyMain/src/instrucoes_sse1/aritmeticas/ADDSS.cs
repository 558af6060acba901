using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Adds the low float lane pair into the destination; the other lanes keep their values.
    /// </summary>
    public class ADDSS : Instrucao
    {
        public ADDSS(params Register[] regs) : base("ADDSS", "add scalar single precision floating-point values")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            registers[0].SetFloat(0, registers[0].GetFloat(0) + registers[1].GetFloat(0));
        }
    }
}
