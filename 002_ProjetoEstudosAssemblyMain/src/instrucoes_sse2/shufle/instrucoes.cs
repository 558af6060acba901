/*
 * Rearranges the two double lanes of register 0 using register 1 and, for SHUFPD, a selector
 * value. SHUFPD fills lane 0 from a destination lane and lane 1 from a source lane, each chosen by
 * one selector bit. The unpack classes pair the high lanes or the low lanes of both operands.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;
using ProjetoEstudosAssembly.Util;
using System.Numerics;
namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.shufle
{
    // instrução serve para arquiteturas:SSE, sse2, sse3, sse4.1
    public class SHUFPD : Instrucao
    {
        public SHUFPD(Register r0, Register r1, Register rSeletor) : base("SHUFPD", "shuffle packed double precision floating-point values")
        {
            this.registers.Add(r0);
            this.registers.Add(r1);
            this.registers.Add(rSeletor);
        }
        public override void Execute()
        {
            int seletor = (int)registers[2].valor;

            // Both operands are read before lane 0 is written, so one register can be both.
            double[] destino = { registers[0].GetDouble(0), registers[0].GetDouble(1) };
            double[] origem = { registers[1].GetDouble(0), registers[1].GetDouble(1) };
            // Bit 0 picks which destination lane goes low, and bit 1 picks which source lane goes
            // high. For example, selector 2 gives (dest[0], src[1]).
            registers[0].SetDouble(0, destino[Utils.GetBit(seletor, 0, 32)]);
            registers[0].SetDouble(1, origem[Utils.GetBit(seletor, 1, 32)]);
            
        }
    }
    public class UNPCKHPD : Instrucao
    {
        public UNPCKHPD(params Register[] regs) : base("UNPCKHPD", "unpack and interleave high packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Both high lanes are read before any write, so the result is (dest[1], src[1]) even
            // when one register is both operands.
            double src2_val = this.registers[0].GetDouble(1);
            double src1_val = this.registers[1].GetDouble(1);
            this.registers[0].SetDouble(0, src2_val);
            this.registers[0].SetDouble(1, src1_val);

        }
    }
    public class UNPCKLPD : Instrucao
    {
        public UNPCKLPD(params Register[] regs) : base("UNPCKLPD", "unpack and interleave low packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // The low lanes are read first. Lane 0 keeps the destination's low value, and lane 1
            // receives src[0].
            double src2_val = this.registers[0].GetDouble(0);
            double src1_val = this.registers[1].GetDouble(0);
            this.registers[0].SetDouble(0, src2_val);
            this.registers[0].SetDouble(1, src1_val);

        }
    }
}
