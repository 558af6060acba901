/*
 * Gives each destination dword lane the treatment chosen by the sign of the matching source dword,
 * over qtdDWordsPack lanes. Every replacement comes from Utils.ConversaoComplementoDe1 applied to
 * the still unchanged destination in a first loop, and positive source lanes leave the destination
 * as it was.
 */
using ProjetoEstudosAssembly.Util;
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class PSIGND : Instrucao
    {
        public PSIGND(Register r0, Register r1) : base("PSIGND", "negates each signed integer element of the destination operand if the sign of the corresponding dataPackByteOrWords element in the source operand is less than zero")
        {
            registers.Add(r0);
            registers.Add(r1);
        }
        public override void Execute()
        {

            int[] negativeComplement = new int[registers[0].qtdDWordsPack];

            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                // The cast keeps each converted value in the int form that the array and
                // SetDWordSigned take.
                negativeComplement[i] = (int)Utils.ConversaoComplementoDe1(registers[0].GetDWordSigned(i));
            }

            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                // A lane is replaced when the signed source dword is below zero, and cleared when it
                // is zero.
                if (registers[1].GetDWordSigned(i) < 0)
                {
                    registers[0].SetDWordSigned(i, negativeComplement[i]);
                }
                else if (registers[1].GetDWordSigned(i) == 0)
                {
                    registers[0].SetDWordSigned(i, 0);
                }
            }
        }
    }
}
