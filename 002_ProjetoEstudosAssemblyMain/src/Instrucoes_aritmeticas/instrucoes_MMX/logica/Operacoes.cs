/*
 * Emulates the MMX bitwise instructions. Each one walks the destination's byte lanes, combines
 * byte i of the first register with byte i of the second register, and writes the result back into
 * the first register. These operations act on each bit separately, so working byte by byte gives
 * the same bits as working on the whole register.
 */
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX.logica
{
    public class PAND : Instrucao
    {
        public PAND(params Register[] regs) : base("PAND", "logica operacao and, entre dois registradores MMX")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < this.registers[0].qtdBytesPack; i++)
            {
                this.registers[0].SetByte(i,(int)(this.registers[0].GetByte(i) & this.registers[1].GetByte(i)));
            }
        }
    }

    public class PANDN : Instrucao
    {
        public PANDN(params Register[] regs) : base("PANDN", "logica, not seguido de and, entre dois registradores MMX, ou registradores de proposito geral de 64 bits")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            for (int i = 0; i < this.registers[0].qtdBytesPack; i++)
            {
                // Only the destination byte is inverted before the AND: destination lane 0x0F and
                // source lane 0x3C give 0x30.
                this.registers[0].SetByte(i,(int)(~this.registers[0].GetByte(i) & this.registers[1].GetByte(i)));
            }
        }

    }

    public class POR : Instrucao
    {
        public POR(params Register[] regs) : base("POR", "logica, OR, entre dois registradores MMX, ou registradores de proposito geral de 64 bits")
        {
            this.registers.AddRange(regs);
        }


        public override void Execute()
        {
            for (int i = 0; i < this.registers[0].qtdBytesPack; i++)
            {
                this.registers[0].SetByte(i,(int)(this.registers[0].GetByte(i) | this.registers[1].GetByte(i)));
            }

        }
    }

    public class PXOR : Instrucao
    {
        public PXOR(params Register[] regs) : base("PXOR", "logica, XOR, entre dois registradores MMX, ou registradores de proposito geral de 64 bits")
        {
            this.registers.AddRange(regs);
        }


        public override void Execute()
        {
            for (int i = 0; i < this.registers[0].qtdBytesPack; i++)
            {
                // When the same register is passed as both operands, every byte becomes 0.
                this.registers[0].SetByte(i,(int)(this.registers[0].GetByte(i) ^ this.registers[1].GetByte(i)));
            }
        }
    }
}
