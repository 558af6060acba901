using System;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class ROUNDPD : Instrucao
    {
        public ROUNDPD(Register dest, Register src) : base("ROUNDPD", "round packed double precision floating-point values in xmm2/m128 nd place the result in xmm1.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            for(int i = 0; i < registers[0].qtdDoublePack; i++)
            {
                // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4; the result stays
                // a double, so values beyond the integer ranges keep their size.
                registers[0].SetDouble(i, Math.Round(registers[1].GetDouble(i)));
            }
        }
    }
}
