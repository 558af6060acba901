using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class PMAXUD : Instrucao
    {
        public PMAXUD(Register xm1, Register xm2) : base("PMAXUD", "Compare packed  unsigned double word integers in xmm2/m128 and xmm1 and store packed maximum values in xmm1.")
        {
            this.registers.Add(xm1);
            this.registers.Add(xm2);

        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                // Compares each lane as unsigned. On a tie the source value is written, which equals
                // the destination, so the lane is unchanged.
                int val1 = registers[0].GetDWord(i);
                int val2 = registers[1].GetDWord(i);
                if ((uint)val1 > (uint)val2)
                    registers[0].SetDWord(i, val1);
                else
                    registers[0].SetDWord(i, val2);
         
            }
        }

    }
}
