/*
 * Implements the double-precision arithmetic instructions as Instrucao subclasses. Each stores its
 * operand registers in the order given and changes only the first one in Execute. Register 0 is
 * both the left operand and the destination, and register 1 is the right operand. Packed forms
 * loop over every double lane the destination reports in qtdDoublePack. Scalar forms touch lane 0
 * only and leave the other lanes as they were. The square root classes read register 1, which the
 * constructor fills with the destination when no source is passed.
 */
using ProjetoEstudosAssembly.Main;
using System;
using System.Collections.Generic;
using System.Numerics;
using ProjetoEstudosAssembly.Util;
namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica
{
    // instrução serve para arquiteturas:SSE, sse2, sse3, sse4.1
    public class ADDPD : Instrucao
    {
        public ADDPD(params Register[] regs) : base("ADDPD", "add packed double precision floating-point values")
        {
            // Execute indexes registers 0 and 1, so at least two registers must be passed,
            // destination first.
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Each lane gets dest[i] + src[i]. For example, lanes (1.5, 2) and (0.5, 3) give (2,
            // 5). The lane count comes from the destination, so the source must hold at least as
            // many doubles.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)//realiza para cada bits da dupla
                this.registers[0].SetDouble(i, this.registers[0].GetDouble(i) + this.registers[1].GetDouble(i));
        }
    }
    public class ADDSD : Instrucao
    {
        public ADDSD(params Register[] regs) : base("ADDSD", "add scalar double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Only lane 0 changes. For example, (1.5, 9) plus (2.5, 7) leaves (4, 9).
            double r = this.registers[0].GetDouble(0) + this.registers[1].GetDouble(0);
            this.registers[0].SetDouble(0, r);
        }
    }
    public class DIVPD : Instrucao
    {
        public DIVPD(params Register[] regs) : base("DIVPD", "divide packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Division follows IEEE rules, so a zero divisor gives an infinity or NaN instead of
            // throwing. For example, 1/0 is +infinity and 0/0 is NaN.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, this.registers[0].GetDouble(i) / this.registers[1].GetDouble(i));
        }
    }
    public class DIVSD : Instrucao
    {
        public DIVSD(params Register[] regs) : base("DIVSD", "divide scalar double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Only lane 0 is divided. Lane 1 of the destination keeps its value.
            this.registers[0].SetDouble(0, this.registers[0].GetDouble(0) / this.registers[1].GetDouble(0));
        }
    }
    public class MAXPD : Instrucao
    {
        public MAXPD(params Register[] regs) : base("MAXPD", "return maximum of packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
            {
                double y1 = this.registers[0].GetDouble(i);
                double y2 = this.registers[1].GetDouble(i);
                // The strict > means that equal values, or a NaN on either side, pick y2. For
                // example, y1 = NaN and y2 = 3 give 3, while y1 = 3 and y2 = NaN give NaN.
                if (y1 > y2)
                {
                    this.registers[0].SetDouble(i, y1);
                }
                else
                {
                    this.registers[0].SetDouble(i, y2);
                }
            }
        }
    }
    public class MAXSD : Instrucao
    {
        public MAXSD(params Register[] regs) : base("MAXSD", "return maximum of scalar double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            double y1 = this.registers[0].GetDouble(0);
            double y2 = this.registers[1].GetDouble(0);
            // Same rule as the packed form, but for lane 0 only: a tie or a NaN picks the second
            // operand's value.
            if (y1 > y2)
            {
                this.registers[0].SetDouble(0, y1);
            }
            else
            {
                this.registers[0].SetDouble(0, y2);
            }
        }
    }
    public class MINPD : Instrucao
    {
        public MINPD(params Register[] regs) : base("MINPD", "return minimum of packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
            {
                double y1 = this.registers[0].GetDouble(i);
                double y2 = this.registers[1].GetDouble(i);
                // For the minimum, y1 < y2 is false on a tie or with a NaN, so those cases take
                // y2. For example, (2, 2) gives 2 from the source.
                if (y1 < y2)
                {
                    this.registers[0].SetDouble(i, y1);
                }
                else
                {
                    this.registers[0].SetDouble(i, y2);
                }
            }
        }
    }
    public class MINSD : Instrucao
    {
        public MINSD(params Register[] regs) : base("MINSD", "return minimum of scalar double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            double y1 = this.registers[0].GetDouble(0);
            double y2 = this.registers[1].GetDouble(0);
            // Only lane 0 is compared. A NaN in either lane 0 makes the result the source's value.
            if (y1 < y2)
            {
                this.registers[0].SetDouble(0, y1);
            }
            else
            {
                this.registers[0].SetDouble(0, y2);
            }
        }
    }
    public class MULPD : Instrucao
    {
        public MULPD(params Register[] regs) : base("MULPD", "multiply packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Products that exceed the double range become infinity. For example, 1e200 * 1e200
            // gives +infinity.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, this.registers[0].GetDouble(i) * this.registers[1].GetDouble(i));
        }
    }
    public class MULSD : Instrucao
    {
        public MULSD(params Register[] regs) : base("MULSD", "multiply scalar double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Only lane 0 is multiplied. Lane 1 of the destination is untouched.
            this.registers[0].SetDouble(0, this.registers[0].GetDouble(0) * this.registers[1].GetDouble(0));
        }
    }
    public class SQRTPD : Instrucao
    {
        /// <summary>
        /// Reads the source, or the destination itself when no source is given.
        /// </summary>
        public SQRTPD(Register r1, Register r2) : base("SQRTPD", "compute square roots of packed double precision floating-point values")
        {
            this.registers.Add(r1);
            // Storing r1 again keeps index 1 filled, because Execute always reads registers[1].
            this.registers.Add(r2 ?? r1);

        }

        public override void Execute()
        {
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
            {
                // The destination's lane count sets the loop. A negative lane gives NaN through
                // Math.Sqrt, for example -4 gives NaN, while 16 gives 4.
                this.registers[0].SetDouble(i, Math.Sqrt(this.registers[1].GetDouble(i)));
            }
        }
    }
    public class SQRTSD : Instrucao
    {
        public SQRTSD(Register r1, Register r2) : base("SQRTSD", "compute square root of scalar double precision floating-point values")
        {
            this.registers.Add(r1);
            // A null r2 stores r1 as its own source, so Execute takes the root of the
            // destination's lane 0.
            this.registers.Add(r2 ?? r1);

        }

        public override void Execute()
        {
            // Only lane 0 is replaced with the square root of the source's lane 0 (the destination's
            // without a source). The upper lane is untouched.
            this.registers[0].SetDouble(0, Math.Sqrt(this.registers[1].GetDouble(0)));
        }
    }
    public class SUBPD : Instrucao
    {
        public SUBPD(params Register[] regs) : base("SUBPD", "subtract packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Order matters here: each lane is dest minus src. For example, (5, 1) minus (2, 4)
            // gives (3, -3).
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, this.registers[0].GetDouble(i) - this.registers[1].GetDouble(i));
        }
    }
    public class SUBSD : Instrucao
    {
        public SUBSD(params Register[] regs) : base("SUBSD", "subtract scalar double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // The result goes to lane 0 only. For example, (10, 7) minus (4, 1) leaves (6, 7).
            double result = this.registers[0].GetDouble(0) - this.registers[1].GetDouble(0);
            this.registers[0].SetDouble(0, result);
        }
    }

}
