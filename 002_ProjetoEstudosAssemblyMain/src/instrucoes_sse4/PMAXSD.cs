/*
 * Keeps in each dword lane of the destination the larger of the destination and source values,
 * both read as signed. Results are written back in place, one lane at a time.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class PMAXSD : Instrucao
    {
        public PMAXSD(Register xm1, Register xm2) : base("PMAXSD", "Compare packed signed double word integers in xmm2/m128 and xmm1 and store packed minimum values in xmm1.")
        {
            this.registers.Add(xm1);
            this.registers.Add(xm2);
        }
        public override void Execute()
        {

            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                int val1 = (int)registers[0].GetDWordSigned(i);
                int val2 = (int)registers[1].GetDWordSigned(i);
                // The comparison is done on the int values returned by GetDWordSigned. On a tie
                // the source value is written, which equals the destination's value, so the lane
                // is unchanged.
                if (val1 > val2)
                    registers[0].SetDWordSigned(i, val1);
                else
                    registers[0].SetDWordSigned(i, val2);
                
            }
        }

    }
}
