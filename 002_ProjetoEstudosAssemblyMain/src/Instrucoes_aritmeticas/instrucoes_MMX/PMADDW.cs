/*
 * Multiplies the operands word lane by word lane and stores each product, cast to int, back into
 * the matching word of the first operand.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class PMADDW : Instrucao
    {
        public PMADDW(params Register[] regs) : base("PMADDW", " multiply and add packed  word integers")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                registers[0].SetWord(i, (int)(registers[0].GetWord(i) * registers[1].GetWord(i)));
            }
        }
    }
}
