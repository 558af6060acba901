/*
 * Gives each destination word lane the treatment chosen by the sign of the matching source word,
 * over qtdWordsPack lanes. The replacement values are all taken from the unchanged destination
 * through Utils.ConversaoComplementoDe1 before the second loop writes, so no lane reads an already
 * written lane.
 */
using ProjetoEstudosAssembly.Util;
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class PSIGNW : Instrucao
    {
        public PSIGNW(Register r0, Register r1) : base("PSIGNW", "negates each signed integer element of the destination operand if the sign of the corresponding dataPackByteOrWords element in the source operand is less than zero")
        {
            registers.Add(r0);
            registers.Add(r1);
        }

        public override void Execute()
        {
            int[] negativeComplement = new int[registers[0].qtdWordsPack];

            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // The source is indexed with the destination's word count, so it must hold at
                // least that many lanes.
                negativeComplement[i] = (int)Utils.ConversaoComplementoDe1(registers[0].GetWordSigned(i));
            }

            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // A lane is replaced when the signed source word is below zero, and cleared when it
                // is zero.
                if (registers[1].GetWordSigned(i) < 0)
                {
                    registers[0].SetWordSigned(i, negativeComplement[i]);
                }
                else if (registers[1].GetWordSigned(i) == 0)
                {
                    registers[0].SetWordSigned(i, 0);
                }
            }
        }
    }
}
