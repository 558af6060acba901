/*
 * Adds adjacent float pairs horizontally by passing the lane count, both getters, an addition and
 * the destination setter to OperacaoHorizontal.
 */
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
            // The params array needs at least two registers: index 0 is the destination and first
            // input, and index 1 is the second input.
            OperacaoHorizontal.Executa(registers[0].qtdFloatsPack, registers[0].GetFloat, registers[1].GetFloat, (a, b) => a + b, registers[0].SetFloat);
        }
    }
}
