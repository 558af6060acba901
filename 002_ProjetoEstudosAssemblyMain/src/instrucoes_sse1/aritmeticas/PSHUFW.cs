using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas
{
    /// <summary>
    /// Word j of the destination takes the source word chosen by the two-bit field j of the third
    /// register: (imm &gt;&gt; 2j) &amp; 3.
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
            // The source words are read before any is written, so one register can be both.
            int seletor = (int)registers[2].valor;
            int[] origem = new int[registers[1].qtdWordsPack];
            for (int i = 0; i < origem.Length; i++)
            {
                origem[i] = (int)registers[1].GetWord(i);
            }
            for (int j = 0; j < registers[0].qtdWordsPack; j++)
            {
                registers[0].SetWord(j, origem[(seletor >> (2 * j)) & 3]);
            }
        }
    }
}
