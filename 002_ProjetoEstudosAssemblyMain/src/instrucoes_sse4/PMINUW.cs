/*
 * Replaces each word lane of the destination with the smaller of its own word and the matching
 * source word. Both are read through GetWord and written back in place.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class PMINUW : Instrucao
    {
        public PMINUW(Register xm1, Register xm2) : base("PMINUW", "Compare packed unsigned word integers in xmm2/m128 and xmm1 and store packed minimum values in xmm1.")
        {
            this.registers.Add(xm1);
            this.registers.Add(xm2);
        }

        public override void Execute()
        {
            for (int i = 0;i < registers[0].qtdWordsPack; i++)
            {
                int val1 = (int)registers[0].GetWord(i);
                int val2 = (int)registers[1].GetWord(i);
                // Words are read through GetWord, not GetWordSigned, so the order is that of the
                // unsigned readings. On a tie the source's equal value is written.
                if (val1 < val2)
                    registers[0].SetWord(i, val1);
                else
                    registers[0].SetWord(i, val2);
		    }
        }
    }
}
