/*
 * Adds the operands dword lane by dword lane into the first operand, over its qtdDWordsPack lanes.
 * The raw sum goes to SetDWord with no saturation call.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class PADDD : Instrucao
    {
        public PADDD(params Register[] regs) : base("PADDD", "add packed double word integers")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                registers[0].SetDWord(i, registers[0].GetDWord(i) + registers[1].GetDWord(i));
            }
        }
    }
}
