/*
 * Fills a packed destination by copying each even-indexed double of the source into that index and
 * the one after it. Odd indices add no writes of their own.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
using System.Linq;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3
{
    public class MOVDDUP:Instrucao
    {
        public MOVDDUP(Register dest, Register src) : base("MOVDDUP", "loads/moves 64-bits; duplicating the 64 bits from the source")
        {
            registers.Add(dest);
            registers.Add(src);
        }

        public override void Execute()
        {

            for (int i = 0; i < registers[0].qtdDoublePack; i++)
            {
                //dup
                if (i % 2 == 0)
                {
                    // Example with 4 doubles: i 0 writes s0 to 0 and 1, and i 2 writes s2 to 2 and
                    // 3, giving s0 s0 s2 s2.
                    registers[0].SetDouble(i, registers[1].GetDouble(i));
                    registers[0].SetDouble(i + 1, registers[1].GetDouble(i));

                }


            }
        }
    }
}
