using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class HSUBPS : Instrucao
    {
        public HSUBPS(params Register[] regs) :
            base("HSUBPS", "performs a single precision subtraction on contiguous dataPackByteOrWords elements")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Each result is lane i minus lane i+1. The destination's results fill the low half,
            // the source's start at tamanho.
            int tamanho = (int)(registers[0].qtdFloatsPack / 2);
            // This loop steps by one, so each pass uses lanes i and i+1. With 4 lanes it runs for
            // i = 0 and 1.
            for (int i = 0; i < tamanho; i++)
            {
                registers[0].SetFloat(i, registers[0].GetFloat(i) - registers[0].GetFloat(i + 1));
                registers[0].SetFloat(i + tamanho, registers[1].GetFloat(i) - registers[1].GetFloat(i + 1));
            }
        }
    }
}
