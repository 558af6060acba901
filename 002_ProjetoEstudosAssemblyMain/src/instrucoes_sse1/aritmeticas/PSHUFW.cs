using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Moves source words to destination positions chosen by two-bit fields of the third register.
    /// </summary>
    public class PSHUFW : Instrucao
    {
        public PSHUFW(Register reg0, Register reg1, Register mm8Imediate) : base("PSHUFW","shuffle packed word integers")
        {
            registers.Add(reg0);
            registers.Add(reg1);
            registers.Add(mm8Imediate);
        }

        public override void Execute()
        {
            // Only every second word, starting at 0, is moved; the step is 2.
            for (int i = 0; i < registers[0].qtdWordsPack; i += 2)
            {
                // The two bits at positions i and i+1 form the target slot: bits 1 and 0 give slot
                // 1, bits 0 and 1 give slot 2.
                int res = Utils.GetBit(registers[2].valor, i, 32);
                int res1 = Utils.GetBit(registers[2].valor, i+1, 32);

                int saida = res+(2 * res1);

                // Two source words landing on the same slot leave the later one.
                registers[0].SetWord(saida, (int)(registers[1].GetWord(i)));
            }
        }
    }
}
