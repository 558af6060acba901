/*
 * Moves double values from register 1 into register 0, either as whole packs, as one lane, or
 * reduced to a sign mask. The full moves loop over the destination's double lane count. MOVLPD and
 * MOVSD write lane 0 only. MOVHPD chooses each side's lane by whether that operand is a
 * MemoryAsRegister. MOVMSKPD stores its mask in the destination's valor.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;
using System.Numerics;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.movimento_de_dados
{
    // instrução serve para arquiteturas:SSE, sse2, sse3, sse4.1
    public class MOVAPD : Instrucao
    {
        public MOVAPD(params Register[] regs) : base("MOVAPD", "move aligned packed double precision floating-point")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Every destination lane is replaced by the source lane of the same index.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, this.registers[1].GetDouble(i));
        }
    }
    public class MOVHPD : Instrucao
    {
        public MOVHPD(params Register[] regs) : base("MOVHPD", "move high packed double precision floating-point)")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Only the high lane is written. The destination's low lane keeps its value. A memory
            // operand holds the one double at its own address.
            int destino = this.registers[0] is Adress_Modes.MemoryAsRegister ? 0 : 1;
            // A MemoryAsRegister source is read at index 0, and a register source at index 1, its
            // high lane.
            int origem = this.registers[1] is Adress_Modes.MemoryAsRegister ? 0 : 1;
            this.registers[0].SetDouble(destino, this.registers[1].GetDouble(origem));
        }
    }
    public class MOVLPD : Instrucao
    {
        public MOVLPD(params Register[] regs) : base("MOVLPD", "move low packed double precision floating-point")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Only lane 0 is copied. The destination's high lane keeps its value.
            this.registers[0].SetDouble(0, this.registers[1].GetDouble(0));
        }
    }
    public class MOVMSKPD : Instrucao
    {
        public MOVMSKPD(params Register[] regs) : base("MOVMSKPD", "move packed double precision floating-point mask")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Bit i is set when source lane i is below zero. For example, (-1.5, 2) gives 1 and
            // (3, -4) gives 2. The value -0.0 is not below zero, so it leaves its bit clear.
            BigInteger bitMask = 0;
            for (int i = 0; i < this.registers[1].qtdDoublePack; i++)
            {
                double value = this.registers[1].GetDouble(i);
                if (value < 0)
                {
                    bitMask = Utils.SetBitInt64(bitMask, i, 1);
                }
                else
                {
                    bitMask = Utils.SetBitInt64(bitMask, i, 0);
                }
            }
            // The mask replaces the destination's whole valor, so any earlier content there is
            // lost.
            this.registers[0].valor = bitMask;
        }
    }
    public class MOVSD : Instrucao
    {
        public MOVSD(params Register[] regs) : base("MOVSD", "move scalar double precision floating-point")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Only lane 0 is copied, and lane 1 of the destination is untouched.
            this.registers[0].SetDouble(0, this.registers[1].GetDouble(0));
        }
    }
    public class MOVUPD : Instrucao
    {
        public MOVUPD(params Register[] regs) : base("MOVUPD", "move unaligned packed double precision floating-point")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // This copies the same way as MOVAPD: lane by lane, for the destination's lane count.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, this.registers[1].GetDouble(i));
        }
    }
}
