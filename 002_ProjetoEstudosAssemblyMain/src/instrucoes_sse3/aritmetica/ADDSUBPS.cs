/*
 * Applies ADDSUBPS to the destination's float lanes in place: even lanes subtract the source lane
 * and odd lanes add it.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class ADDSUBPS : Instrucao
    {
        public ADDSUBPS(Register dest, Register scr) :
            base("ADDSUBPS", "performs single precision addition on the second and fourth pairs of 32-bit dataPackByteOrWords elements within the operands; and single precision subtraction on the first nand third pairs")
        {
            // Index 0 is both read and overwritten, while index 1 only supplies the second
            // operand.
            registers.Add(dest);
            registers.Add(scr);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                // With four floats, lanes 0 and 2 become dest - src and lanes 1 and 3 become dest
                // + src. Each lane uses only its own index.
                if (i % 2 == 1)
                    registers[0].SetFloat(i, registers[0].GetFloat(i) + registers[1].GetFloat(i));
                else
                    registers[0].SetFloat(i, registers[0].GetFloat(i) - registers[1].GetFloat(i));
            }
        }
    }
}
