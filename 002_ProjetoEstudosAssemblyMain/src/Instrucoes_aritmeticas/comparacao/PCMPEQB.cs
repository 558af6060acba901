/*
 * Compares the operands byte lane by byte lane and overwrites each byte of the first with 255 on a
 * match and 0 otherwise.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.comparacao
{
    public class PCMPEQB : Instrucao
    {
        public PCMPEQB(params Register[] regs) : base("PCMPEQB", "compare packed bytes for equal")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // Only lane i is read and written in each pass, so every compare sees the original
                // bytes.
                if (registers[0].GetByte(i) ==  registers[1].GetByte(i) )
                {
                    registers[0].SetByte(i, 255);
                }
                else
                {
                    registers[0].SetByte(i, 0);
                }
            }
        }
    }
}
