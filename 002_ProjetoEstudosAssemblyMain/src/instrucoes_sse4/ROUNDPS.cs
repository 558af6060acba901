/*
 * Rounds each float lane of the source to a whole number and writes it to the matching destination
 * lane.
 */
using System;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class ROUNDPS : Instrucao
    {
        public ROUNDPS(Register dest, Register src) : base("ROUNDPS", "round packed single precision floating-point values in xmm2/m128 nd place the result in xmm1.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                // Each float is widened to double and rounded by Math.Round, which sends halves to
                // even (0.5 gives 0, 1.5 gives 2), then narrowed back to float.
                registers[0].SetFloat(i, (float)Math.Round((double)registers[1].GetFloat(i)));
            }
        }
    }
}
