/*
 * Subtracts the operands dword lane by dword lane, over the first operand's qtdDWordsPack lanes.
 * Each raw difference is stored in the matching dword of the first operand.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class PSUBD : Instrucao
    {
        public PSUBD(params Register[] regs) : base("PSUBD", "subtract packed double word integers")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                registers[0].SetDWord(i, registers[1].GetDWord(i) - registers[0].GetDWord(i));
            }
        }
    }
}
