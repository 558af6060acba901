/*
 * Overwrites each destination dword with the absolute value of the matching signed source dword.
 */
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PABSD : Instrucao
    {
        public PABSD(params Register[] regs) :
            base("PABSD", "computes the absolute value of each signed 32-bit dataPackByteOrWords element")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
            {
                // Reading with GetDWordSigned makes negative lanes count as negative, so -7 in the
                // source is stored as 7.
                registers[0].SetDWordSigned(i, Utils.Abs(registers[1].GetDWordSigned(i)));
            }
        }
    }
}
