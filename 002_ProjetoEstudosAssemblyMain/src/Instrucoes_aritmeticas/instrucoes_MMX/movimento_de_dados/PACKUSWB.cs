/*
 * Packs the words of both operands into the bytes of the destination. Each word is passed through
 * Utils.OperationUnsignedSaturation with 8, and the destination's n words fill bytes 0..n-1 while
 * the source's words fill bytes n..2n-1. The destination words are copied into an array before any
 * byte is written, because the byte writes go to the same register.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX.movimento_de_dados
{
    public class PACKUSWB : Instrucao
    {
        public PACKUSWB(params Register[] regs) : base("PACKUSWB", "pack words into bytes with unsigned saturation")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            // como reg e mmreg, o tamanho dos dois è 64 bits

            int qtdWords = this.registers[0].qtdWordsPack;

            int[] words = new int[qtdWords];

            for (int i = 0; i < qtdWords; i++)
            {
                words[i] = (int)this.registers[0].GetWord(i);
            }

            for (int i = 0; i < qtdWords; i++)
            {
                this.registers[0].SetByte(i, (int)Util.Utils.OperationUnsignedSaturation(words[i], 8));
                // Source words go to bytes n..2n-1 and are read straight from the second register,
                // not from a copy.
                this.registers[0].SetByte(i + qtdWords, (int)Util.Utils.OperationUnsignedSaturation((int)this.registers[1].GetWord(i), 8));
            }

        }
    }
}
