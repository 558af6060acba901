/*
 * Rounds the second register's float lane 0 to an integer and writes it into dword 0 of the first
 * register.
 */
using ProjetoEstudosAssembly.Main;
using System;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.conversao
{
    public class CVTSS2SI : Instrucao
    {
        public CVTSS2SI(params Register[] regs) : base("CVTSS2SI", "convert scalar single precision floating-point value to doubleword integer")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Math.Round sends halves to the even neighbour, so 2.5 gives 2, 3.5 gives 4 and -2.5
            // gives -2.
            registers[0].SetDWord(0, (int)Math.Round(registers[1].GetFloat(0)));
        }
    }
}
