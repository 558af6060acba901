/*
 * Copies a packed register qword by qword. The count comes from the destination's qtdQWordsPack,
 * and each source qword is written at the same index of the destination.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3
{
    public class LDDQU : Instrucao
    {
        //obs: LDDQU designed to avoid cache line splits
        public LDDQU(Register dest, Register src) : base("LDDQU", "128-bit unaligned load designed to avoid cache line splits")
        {
            registers.Add(dest);
            registers.Add(src);


        }

        public override void Execute()
        {

            // The source is read at every index the destination holds, so the destination's size
            // alone sets how far the copy goes.
            for (int i = 0; i < registers[0].qtdQWordsPack; i++)
            {
                registers[0].SetQWord(i, registers[1].GetQWord(i));

            }
        }



    }
}
