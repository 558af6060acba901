/*
 * Computes horizontal float differences through OperacaoHorizontal. The destination supplies the
 * first pairs and the source the second, and results are written back to the destination.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class HSUBPS : Instrucao
    {
        public HSUBPS(params Register[] regs) :
            base("HSUBPS", "performs a single precision subtraction on contiguous dataPackByteOrWords elements")
        {
            // Registers are stored in argument order. Execute reads index 0 as the destination and
            // index 1 as the source, so at least two are needed.
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Each result is the lower lane minus the upper one.
            OperacaoHorizontal.Executa(registers[0].qtdFloatsPack, registers[0].GetFloat, registers[1].GetFloat, (a, b) => a - b, registers[0].SetFloat);
        }
    }
}
