/*
 * Fills a packed float destination by copying each odd-indexed source float into its own slot and
 * the even slot just before it. The loop walks whole pairs only.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3
{
    public class MOVSHDUP:Instrucao
    {

        public MOVSHDUP(Register dest, Register src):base("MOVSHDUP","loads/moves 128-bits, duplicating the second and fourth 32-bit dataPackByteOrWords elements.")
        {
            registers.Add(dest);
            registers.Add(src);
        }

        public override void Execute()
        {



            // Integer division drops an odd last float: 5 floats give 2 pairs, and index 4 of the
            // destination keeps its old value.
            int quantidadeduplicacoes = registers[0].qtdFloatsPack / 2;


            //dup
            for (int i = 0; i < quantidadeduplicacoes * 2; i++)
            {

               
                if (i % 2 == 1)
                {

                    // For 4 floats, i 1 writes s1 to 0 and 1, and i 3 writes s3 to 2 and 3, giving
                    // s1 s1 s3 s3.
                    registers[0].SetFloat(i - 1, registers[1].GetFloat(i));
                    registers[0].SetFloat((i +1) - 1, registers[1].GetFloat(i));
                }


            }



        }
    }
}
