using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using ProjetoEstudosAssembly.Util;
using ProjetoEstudosAssembly.Main.Adress_Modes;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer
{
    // instrução serve para arquiteturas:SSE, sse2, sse3, sse4.1
    public class MOVDQ2Q : Instrucao
    {
        public MOVDQ2Q(params Register[] regs) : base("MOVDQ2Q", "move quadword integer from XMM to MMX registers")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Only quadword 0 is copied.
            this.registers[0].SetQWord(0, this.registers[1].GetQWord(0));
        }
    }
    public class MOVDQA : Instrucao
    {
        public MOVDQA(params Register[] regs) : base("MOVDQA", "move aligned double quadword: instruction transfers a double quadword operand from" +
            " memory to an XMM register or vice versa; or between XMM registers")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // The copy count comes from the destination's double-quadword lanes. No alignment is
            // checked.
            for (int i = 0; i < this.registers[0].qtdDoubleQuadWordsPack; i++)
                this.registers[0].SetDQword(i, this.registers[1].GetDQword(i));
        }
    }
    public class MOVDQU : Instrucao
    {
        public MOVDQU(params Register[] regs) : base("MOVDQU", "move aligned double quadword; instruction transfers a double quadword operand from " +
            "memory to an XMM register or vice versa; or between XMM registers")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Same copy as MOVDQA, with the count taken from the destination.
            for (int i = 0; i < this.registers[0].qtdDoubleQuadWordsPack; i++)
                this.registers[0].SetDQword(i, this.registers[1].GetDQword(i));
        }
    }
    public class MOVQ2DQ : Instrucao
    {
        public MOVQ2DQ(params Register[] regs) : base("MOVQ2DQ", "move quadword integer from MMX to XMM registers")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // The mm quadword goes to xmm quadword 0, and quadword 1 is cleared.
            this.registers[0].SetQWord(0, this.registers[1].GetQWord(0));
            this.registers[0].SetQWord(1, 0);
        }
    }
    public class PADDQ : Instrucao
    {
        public PADDQ(params Register[] regs) : base("PADDQ", "packed quadword add")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Lanes are added independently, and no carry crosses between quadwords.
            for (int i = 0; i < this.registers[0].qtdQWordsPack; i++)
                this.registers[0].SetQWord(i, this.registers[0].GetQWord(i) + this.registers[1].GetQWord(i));
        }
    }
    public class PMULUDQ : Instrucao
    {
        public PMULUDQ(params Register[] regs) : base("PMULUDQ", "multiply packed unsigned doubleword integers")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Quadword i takes the unsigned 64-bit product of the even dwords 2i of each operand.
            for (int i = 0; i < this.registers[0].qtdQWordsPack; i++)
                this.registers[0].SetQWord(i, (BigInteger)((ulong)(uint)this.registers[0].GetDWord(2 * i) * (uint)this.registers[1].GetDWord(2 * i)));
        }
    }
    public class PSHUFD : Instrucao
    // essas operações são relativas a instrução, já que não estão conectados de forma lógica em nada
    {
        public PSHUFD(Register dest, Register src, Register seletor) : base("PSHUFD", "shuffle packed doubleword integers")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(seletor);

        }

        public override void Execute()
        {

            // Each two-bit field picks a source dword. For example, selector 0x1B (00 01 10 11)
            // gives positions 3, 2, 1, 0 and reverses the order.
            int value = (int)this.registers[2].valor;
            
            int position = 0;
            // The source dwords are read before the destination is written, so one register can
            // be both.
            int[] origem = Enumerable.Range(0, 4).Select(k => this.registers[1].GetDWord(k)).ToArray();
            this.registers[0].SetQWord(1, this.registers[1].GetQWord(1));
            position = GetBits(value, 0, 1);
            this.registers[0].SetDWord(0, origem[position]);

            position = GetBits(value, 2, 3);
            this.registers[0].SetDWord(1, origem[position]);

            position = GetBits(value, 4, 5);
            this.registers[0].SetDWord(2, origem[position]);

            position = GetBits(value, 6, 7);
            this.registers[0].SetDWord(3, origem[position]);
            
        }
        private int GetBits(int valor, int bit0, int bit1)
        {
            // Combines two selector bits, with bit0 as the low bit, into a position from 0 to 3.
            // For example, bits 1 and 1 give 3.
            return Utils.GetBit(valor, bit0, 8) + Utils.GetBit(valor, bit1, 8) * 2;
                          // utilizado para colocar ordem de trás pra frente
        }
    }

    public class PSHUFHW : Instrucao
    // essas operações são relativas a instrução, já que não estão conectados de forma lógica em nada
    {
        public PSHUFHW(Register dest, Register src, Register seletor) : base("PSHUFHW", "shuffle packed high words")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(seletor);

        }

        public override void Execute()
        {

            int value = (int)this.registers[2].valor;

            int position = 0;
            
            // The low quadword is copied unchanged. Only words 4 to 7 are shuffled below, from
            // source words read before any is written.
            BigInteger[] origem = Enumerable.Range(0, 8).Select(k => this.registers[1].GetWord(k)).ToArray();
            this.registers[0].SetQWord(0, this.registers[1].GetQWord(0));
            // Adding 4 maps the field value 0 to 3 onto the high words 4 to 7. For example,
            // selector 0x1B reverses words 4 to 7.
            position = GetBits(value, 0, 1)+4;
            this.registers[0].SetWord(4, ((int)origem[position]));

            position = GetBits(value, 2, 3)+4;
            this.registers[0].SetWord(5, ((int)origem[position]));

            position = GetBits(value, 4, 5)+4;
            this.registers[0].SetWord(6, ((int)origem[position]));

            position = GetBits(value, 6, 7)+4;
            this.registers[0].SetWord(7, ((int)origem[position]));
            
        }
        private int GetBits(int valor, int bit0, int bit1)
        {
            // Field value from 0 to 3, with bit0 as the low bit and bit1 as the high bit.
            return Utils.GetBit(valor, bit0, 8) + Utils.GetBit(valor, bit1, 8) * 2;
            // utilizado para colocar ordem de trás pra frente
        }
    }
    public class PSHUFLW : Instrucao
    // essas operações são relativas a instrução, já que não estão conectados de forma lógica em nada
    {
        public PSHUFLW(Register dest, Register src, Register operand) : base("PSHUFLW", "shuffle packed low words")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(operand);

        }

        public override void Execute()
        {

            int value = (int)this.registers[2].valor;

            int position = 0;

            // The high quadword is copied unchanged. Only words 0 to 3 are shuffled below, from
            // source words read before any is written.
            BigInteger[] origem = Enumerable.Range(0, 4).Select(k => this.registers[1].GetWord(k)).ToArray();
            this.registers[0].SetQWord(1, this.registers[1].GetQWord(1));
            // Fields choose among source words 0 to 3. For example, selector 0xE4 (11 10 01 00)
            // leaves the order unchanged.
            position = GetBits(value, 0, 1);
            this.registers[0].SetWord(0, ((int)origem[position]));

            position = GetBits(value, 2, 3);
            this.registers[0].SetWord(1, ((int)origem[position]));

            position = GetBits(value, 4, 5);
            this.registers[0].SetWord(2, ((int)origem[position]));

            position = GetBits(value, 6, 7);
            this.registers[0].SetWord(3, ((int)origem[position]));
            
        }
        private int GetBits(int valor, int bit0, int bit1)
        {
            // Field value from 0 to 3, with bit0 as the low bit and bit1 as the high bit.
            return Utils.GetBit(valor, bit0, 8) + Utils.GetBit(valor, bit1, 8) * 2;
            // utilizado para colocar ordem de trás pra frente
        }
    }
}
