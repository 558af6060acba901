using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    /// <summary>
    /// Multiplies word lanes and keeps the low 16 bits of each product.
    /// </summary>
    public class PMULLW : Instrucao
    {
        public PMULLW(params Register[] regs) : base("PMULLW",
                                        "Multiplica palavras de 16 bits dos operandos e guarda os 16 bits menos significativos do resultado em cada posição correspondente")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // In C#, & binds tighter than the cast, so the mask is applied before truncation
                // to int: 1000 * 1000 keeps 16960.
                registers[0].SetWord(i, (int)(registers[0].GetWord(i) * registers[1].GetWord(i) & 0xFFFF));
            }
        }
    }
}
