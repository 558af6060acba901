/*
 * Subtracts each quadword lane of the second register from the matching lane of the first and
 * writes each difference back into the first register.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer
{
    public class PSUBQ : Instrucao
    {
        public PSUBQ(params Register[] regs) : base("PSUBQ", "packed quadword subtract")
        {
            registers.AddRange(regs);

        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdQWordsPack; i++)
            {
                registers[0].SetQWord(i, registers[0].GetQWord(i) - registers[1].GetQWord(i));
            }

        }
    }
}
