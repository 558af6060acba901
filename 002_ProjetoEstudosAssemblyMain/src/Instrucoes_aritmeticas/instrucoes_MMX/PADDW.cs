/*
 * Adds the operands word lane by word lane into the first operand, over its qtdWordsPack lanes.
 * The raw sum goes to SetWord with no saturation call.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class PADDW : Instrucao
    {
        public PADDW(params Register[] regs) : base("PADDW", "Packed Add of Words")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                registers[0].SetWord(i, registers[0].GetWord(i) + registers[1].GetWord(i));
            }
        }
    }

}
