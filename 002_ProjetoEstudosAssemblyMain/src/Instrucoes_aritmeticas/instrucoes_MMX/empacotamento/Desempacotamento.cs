/*
 * Emulates the MMX unpack instructions on the first register (destination) and the second register
 * (source). Each Execute copies every lane of both operands into int arrays, builds auxTemp only
 * from those copies, and writes all n lanes of auxTemp back to the destination once auxTemp is
 * complete. The high variants take lanes n/2..n-1 and the low variants take lanes 0..n/2-1. In
 * every variant the chosen destination lanes fill the lower half of auxTemp in order and the
 * chosen source lanes fill the upper half, with a counting up from 0 and b counting up from n/2.
 * The lane count n is read from the destination and is also used for the source.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX.empacotamento
{
    public class PUNPCKHBW : Instrucao
    {
        public PUNPCKHBW(params Register[] regs) : base("PUNPCKHBW", "unpack high-order bytes")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            int[] dest = new int[this.registers[0].qtdBytesPack];

            int[] source = new int[this.registers[0].qtdBytesPack];

            for (int i = 0; i < this.registers[0].qtdBytesPack; i++)
            {
                dest[i] = (int)(this.registers[0].GetByte(i));
                source[i] = (int)(this.registers[1].GetByte(i));
            }

            int a = 0;
            // b starts at the middle, so a and b advance together and fill the two halves of
            // auxTemp in step.
            int b = this.registers[0].qtdBytesPack / 2;
            int[] auxTemp = new int[this.registers[0].qtdBytesPack];

            // Copies the high dest bytes n/2..n-1 into the low half and the high source bytes into
            // the high half. With 8 bytes, auxTemp = d4 d5 d6 d7 s4 s5 s6 s7.
            for (int i = this.registers[0].qtdBytesPack / 2; i < this.registers[0].qtdBytesPack; i++)
            {
                auxTemp[a] = dest[i];
                auxTemp[b] = source[i];
                a += 1;
                b += 1;
            }

            // All n bytes are rewritten, so the low destination bytes d0..d3 are lost.
            for (int i = 0; i < this.registers[0].qtdBytesPack; i++)
            {
                this.registers[0].SetByte(i,auxTemp[i]);
            }
        }
    }

    public class PUNPCKHDQ : Instrucao
    {
        public PUNPCKHDQ(params Register[] regs) : base("PUNPCKHDQ", "unpack high-order double words")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            int[] dest = new int[this.registers[0].qtdDWordsPack];

            int[] source = new int[this.registers[0].qtdDWordsPack];

            for (int i = 0; i < this.registers[0].qtdDWordsPack; i++)
            {
                dest[i] = this.registers[0].GetDWord(i);
                source[i] = this.registers[1].GetDWord(i);
            }

            int a = 0;
            int b = this.registers[0].qtdDWordsPack / 2;
            int[] auxTemp = new int[this.registers[0].qtdDWordsPack];
            int end = this.registers[0].qtdDWordsPack;


            // With 2 dwords the loop runs once, for i = 1, giving auxTemp = { d1, s1 }; with 4
            // dwords it gives d2 d3 s2 s3.
            for (int i = end / 2; i < end; i++)
            {
                auxTemp[a] = dest[i];
                auxTemp[b] = source[i];

                a += 1;
                b += 1;
            }

            for (int i = 0; i < end; i++)
            {
                // The low destination dwords are not kept: with 2 dwords, d0 is replaced by d1 and
                // d1 by s1.
                this.registers[0].SetDWord(i, auxTemp[i]);
            }
        }
    }

    public class PUNPCKHWD : Instrucao
    {
        public PUNPCKHWD(params Register[] regs) : base("PUNPCKHWD", "unpack high-order words")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            int[] dest = new int[this.registers[0].qtdWordsPack];

            int[] source = new int[this.registers[0].qtdWordsPack];

            for (int i = 0; i < this.registers[0].qtdWordsPack; i++)
            {
                dest[i] = (int)(this.registers[0].GetWord(i));
                source[i] = (int)(this.registers[1].GetWord(i));
            }

            int a = 0;
            int b = this.registers[0].qtdWordsPack / 2;
            int[] auxTemp = new int[this.registers[0].qtdWordsPack];


            // The upper half of each operand: with 4 words, auxTemp = d2 d3 s2 s3.
            for (int i = this.registers[0].qtdWordsPack / 2; i < this.registers[0].qtdWordsPack; i++)
            {
                auxTemp[a] = dest[i];
                auxTemp[b] = source[i];
                a += 1;
                b += 1;
            }

            for (int i = 0; i < this.registers[0].qtdWordsPack; i++)
            {
                // With 4 words, words 0..3 become d2 d3 s2 s3, so destination words d0 and d1 are
                // lost.
                this.registers[0].SetWord(i, auxTemp[i]);
            }
        }
    }

    public class PUNPCKLBW : Instrucao
    {
        public PUNPCKLBW(params Register[] regs) : base("PUNPCKLBW", "unpack low-order bytes")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            int[] dest = new int[this.registers[0].qtdBytesPack];

            int[] source = new int[this.registers[0].qtdBytesPack];

            for (int i = 0; i < this.registers[0].qtdBytesPack; i++)
            {
                // Unlike PUNPCKHBW, each byte is cast to byte here, so every stored value lies in
                // 0..255.
                dest[i] = (byte)(this.registers[0].GetByte(i));
                source[i] = (byte)(this.registers[1].GetByte(i));
            }

            //in

            int a = 0;
            // With 8 bytes, b starts at 4, so source bytes go to slots 4..7 after dest bytes 0..3.
            int b = this.registers[0].qtdBytesPack / 2;
            int[] auxTemp = new int[this.registers[0].qtdBytesPack];


            // Only the lower half is walked: with 8 bytes, auxTemp = d0 d1 d2 d3 s0 s1 s2 s3, and
            // bytes 4..7 of both operands are dropped.
            for (int i = 0; i < this.registers[0].qtdBytesPack / 2; i++)
            {
                auxTemp[a] = dest[i];
                auxTemp[b] = source[i];

                a += 1;
                b += 1;
            }

            //out

            for (int i = 0; i < this.registers[0].qtdBytesPack; i++)
            {
                // Bytes 0..3 are written back with the values they already held, because auxTemp
                // keeps d0..d3 at the same indexes; only the upper half changes.
                this.registers[0].SetByte(i, auxTemp[i]);
            }

        }
    }

    public class PUNPCKLDQ : Instrucao
    {
        public PUNPCKLDQ(params Register[] regs) : base("PUNPCKLDQ", " unpack low-order double words")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            int[] dest = new int[this.registers[0].qtdDWordsPack];

            int[] source = new int[this.registers[0].qtdDWordsPack];

            for (int i = 0; i < this.registers[0].qtdDWordsPack; i++)
            {
                dest[i] = this.registers[0].GetDWord(i);
                source[i] = this.registers[1].GetDWord(i);
            }

            int a = 0;
            // With 2 dwords, a = 0 and b = 1, so auxTemp = { dest[0], source[0] }; with 4, the
            // source dwords go to the upper half as in the other unpacks.
            int b = this.registers[0].qtdDWordsPack / 2;
            int[] auxTemp = new int[this.registers[0].qtdDWordsPack];

            for (int i = 0; i < this.registers[0].qtdDWordsPack / 2; i++)
            {
                auxTemp[a] = dest[i];
                auxTemp[b] = source[i];
                a += 1;
                b += 1;
            }

            for (int i = 0; i < this.registers[0].qtdDWordsPack; i++)
            {
                // Dword 0 keeps its value, and the upper half takes the low source dwords.
                this.registers[0].SetDWord(i, auxTemp[i]);
            }
        }

    }

    public class PUNPCKLWD : Instrucao
    {
        public PUNPCKLWD(params Register[] regs) : base("PUNPCKLWD", "unpack low-order words")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            int[] dest = new int[this.registers[0].qtdWordsPack];

            int[] source = new int[this.registers[0].qtdWordsPack];

            for (int i = 0; i < this.registers[0].qtdWordsPack; i++)
            {
                dest[i] = (int)(this.registers[0].GetWord(i));
                source[i] = (int)(this.registers[1].GetWord(i));
            }

            int a = 0;
            // With 4 words, b = 2, so the source words go to slots 2..3 after dest words 0..1.
            int b = this.registers[0].qtdWordsPack / 2;
            int[] auxTemp = new int[this.registers[0].qtdWordsPack];

            for (int i = 0; i < this.registers[0].qtdWordsPack / 2; i++)
            {
                auxTemp[a] = dest[i];
                auxTemp[b] = source[i];
                a += 1;
                b += 1;
            }

            for (int i = 0; i < this.registers[0].qtdWordsPack; i++)
            {
                // With 4 words, words 0..1 keep their values and words 2..3 take source words
                // 0..1.
                this.registers[0].SetWord(i, auxTemp[i]);
            }

        }

    }
}
