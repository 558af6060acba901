/*
 * Rounds only the lowest double of the source, with halves going to even, and writes it to
 * destination lane 0; all other destination lanes keep their values.
 */
using System;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class ROUNDSD : Instrucao
    {
        public ROUNDSD(Register dest, Register src) : base("ROUNDSD", "Round the low packed double precision floating-point value in xmm2/m32 and place the result in xmm1")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            registers[0].SetDouble(0, Math.Round(registers[1].GetDouble(0)));
        }
    }
}
