/*
 * Fills a packed float destination by copying each even-indexed source float into its own slot and
 * the odd slot right after it. The loop walks whole pairs only.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3
{
    public class MOVSLDUP:Instrucao
    {
        public MOVSLDUP(Register dest, Register src) : base("MOVSLDUP", "instruction loads/move 128-bits, duplicating the first and third 32-bit dataPackByteOrWords elements")
        {
            registers.Add(dest);
            registers.Add(src);
        }

        public override void Execute()
        {



            // With an odd float count the last float lies outside every pair and is not written.
            // For 5 floats, index 4 keeps its old value.
            int quantidadeduplicacoes = registers[0].qtdFloatsPack / 2;


            //dup
            for (int i = 0; i < quantidadeduplicacoes * 2; i++)
            {

                
                if (i % 2 == 0)
                {

                    // For 4 floats, i 0 writes s0 to 0 and 1, and i 2 writes s2 to 2 and 3, giving
                    // s0 s0 s2 s2.
                    registers[0].SetFloat(i , registers[1].GetFloat(i));
                    registers[0].SetFloat(i+1 , registers[1].GetFloat(i));
                }


            }
        }
    }
}
