using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.Integer
{
    /// <summary>
    /// Multiplies each word pair and writes the high 16 bits of the product back to that word of
    /// the destination.
    /// </summary>
    public class PMULHUW : Instrucao
    {
        public PMULHUW(params Register[] regs) : base("PMULHUW", "multiply packed unsigned word integers and store high result")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                // The product is held as BigInteger, so 65535 times 65535 gives 4294836225, whose
                // high word 65534 is stored.
                BigInteger valor = (registers[0].GetWord(i) * registers[1].GetWord(i)) >> 16;

                registers[0].SetWord(i, valor);
            }
        }
    }
}
