/*
 * Subtracts the operands word lane by word lane, over the first operand's qtdWordsPack lanes. The
 * raw difference goes straight to SetWord with no saturation call.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.aritmeticas
{
    public class PSUBW : Instrucao
    {
        public PSUBW(params Register[] regs) : base("PSUBW",
                                        " subtract packed word integers")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                registers[0].SetWord(i, registers[1].GetWord(i) - registers[0].GetWord(i));
            }
        }
    }
}
