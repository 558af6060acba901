/*
 * Multiplies the operands word lane by word lane. Each word of the first operand gets its product
 * masked by Utils.mascaraTo32BitsFrom16BitsHIGH.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class PMULHW : Instrucao
    {
        public PMULHW(params Register[] regs) : base("PMULHW",
                                        "Multiplica palavras de 16 bits dos operandos e guarda os 16 bits mais significativos do resultado em cada posição correspondente"
            )
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // The parenthesised product is cast to int first, and only then ANDed with the
                // mask, which is also cast to int.
                registers[0].SetWord(i, (int)(registers[0].GetWord(i) * registers[1].GetWord(i)) & (int)Utils.mascaraTo32BitsFrom16BitsHIGH);
            }
        }
    }
}
