using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class HADDPS : Instrucao
    {
        public HADDPS(params Register[] regs) :
            base("HADDPS", "performs a single precision addition on contiguous dataPackByteOrWords elements")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // The destination's pair sums go to the low half and the source's to the half starting
            // at tamanho.
            int tamanho = (int)(registers[0].qtdFloatsPack / 2);
            // Example with 4 lanes: tamanho is 2, a single pass with i = 0 sets lane 0 = d0+d1 and
            // lane 2 = s0+s1.
            for (int i = 0; i < tamanho; i += 2)
            {
                registers[0].SetFloat(i, registers[0].GetFloat(i) + registers[0].GetFloat(i + 1));
                registers[0].SetFloat(i + tamanho, registers[1].GetFloat(i) + registers[1].GetFloat(i + 1));
            }
        }
    }
}
