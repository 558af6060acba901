/*
 * Overwrites each destination word with the absolute value of the matching signed source word.
 */
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PABSW : Instrucao
    {
        public PABSW(params Register[] regs) :
            base("PABSW", "computes the absolute value of each signed 16-bit dataPackByteOrWords element")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // Reading with GetWordSigned makes negative lanes count as negative, so -300 in
                // the source is stored as 300.
                registers[0].SetWordSigned(i, Utils.Abs(registers[1].GetWordSigned(i)));
            }
        }
    }
}
