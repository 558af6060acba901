using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.Linq;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PHADDSW : Instrucao
    {
        public PHADDSW(params Register[] regs) :
            base("PHADDSW", "adds two adjacent, signed 16-bit integers horizontally from the source and destination operands and packs the signed, saturated 16-bit results to the destination operand.")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Destination pairs come from the low words. Source pairs are read and stored from
            // offset tamanho.
            int tamanho = registers[0].qtdWordsPack / 2;
            for (int i = 0; i < tamanho; i += 2)
            {
                // The sum is formed in int, so it cannot wrap before being clamped to 16 signed
                // bits. For example 30000+10000 = 40000 becomes 32767.
                registers[0].SetWordSigned(i, (int)(Utils.OperationSignedSaturation(registers[0].GetWordSigned(i) + registers[0].GetWordSigned(i + 1), 16)));
                registers[0].SetWordSigned(i + tamanho, (int)(Utils.OperationSignedSaturation(registers[1].GetWordSigned(i + tamanho) + registers[1].GetWordSigned(i + tamanho + 1),16)));
            }
        }
    }
}
