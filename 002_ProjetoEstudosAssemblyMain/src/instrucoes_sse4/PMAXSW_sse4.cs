/*
 * Keeps in each word lane of the destination the larger of the destination and source words, both
 * read as signed. Results are written back in place, one lane at a time.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class PMAXSW_sse4 : Instrucao
    {
        public PMAXSW_sse4(Register xm1, Register xm2) : base("PMAXSW_sse4", "Compare packed signed word integers in xmm2/m128 and xmm1 and store packed maximum values in xmm1.")
        {
            this.registers.Add(xm1);
            this.registers.Add(xm2);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                int val1 = (int)registers[0].GetWordSigned(i);
                int val2 = (int)registers[1].GetWordSigned(i);
                // Because the words come from GetWordSigned, a negative reading loses to zero or
                // any positive reading. On a tie the source value, equal to the destination's
                // value, is written, so the lane is unchanged.
                if (val1 > val2)
                    registers[0].SetWordSigned(i, val1);
                else
                    registers[0].SetWordSigned(i, val2);

            }
        }
    }
}
