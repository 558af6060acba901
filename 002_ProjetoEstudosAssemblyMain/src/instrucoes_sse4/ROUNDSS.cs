/*
 * Rounds only float lane 0 of the source with MathF.Round, where halves go to even (2.5f gives 2),
 * into destination lane 0; other lanes are untouched.
 */
using System;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class ROUNDSS : Instrucao
    {
        public ROUNDSS(Register dest, Register src) : base("ROUNDSS", "Round the low packed single precision floating-point value in xmm2/m32 and place the result in xmm1")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            registers[0].SetFloat(0, MathF.Round(registers[1].GetFloat(0)));
        }
    }
}
