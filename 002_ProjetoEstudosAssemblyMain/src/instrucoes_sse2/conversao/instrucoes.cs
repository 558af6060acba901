/*
 * Converts between doubleword integers, floats and doubles, in packed or scalar form. Each class
 * reads register 1 and writes register 0. Integer results come from C# casts, which drop the
 * fraction toward zero. Loop bounds differ by class: some take the count from the destination and
 * others from the source, and that count decides how many elements change. Scalar forms write lane
 * 0 only, except CVTSD2SI, which writes the destination's valor. CVTSI2SD reads the source's
 * valor.
 */
using ProjetoEstudosAssembly.Main;
using System;
using System.Collections.Generic;
using System.Numerics;
using ProjetoEstudosAssembly.Util;
namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.conversao {
    // instrução serve para arquiteturas:SSE, sse2, sse3, sse4.1
    public class CVTDQ2PD : Instrucao
    {
        public CVTDQ2PD(params Register[] regs) : base("CVTDQ2PD", "convert packed doubleword integers to packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // The destination's double lane count sets how many source dwords are read. With two
            // lanes, dwords 0 and 1 become doubles, for example -3 becomes -3.0.
            for(int i=0;i<this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, this.registers[1].GetDWord(i));
        }
    }
    public class CVTDQ2PS : Instrucao
    {
        public CVTDQ2PS(params Register[] regs) : base("CVTDQ2PS", "convert packed doubleword integers to packed single precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // The conversion from int to float can round. For example, 16777217 becomes 16777216f.
            for (int i = 0; i < this.registers[0].qtdDWordsPack; i++)
                this.registers[0].SetFloat(i, this.registers[1].GetDWord(i));
        }
    }
    public class CVTPD2DQ : Instrucao
    {
        public CVTPD2DQ(params Register[] regs) : base("CVTPD2DQ", "convert packed double precision floating-point values to packed doubleword integers")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            // The (int) cast truncates toward zero, so 2.7 gives 2 and -2.7 gives -2. With two
            // double lanes, only dwords 0 and 1 are written.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDWord(i, (int)this.registers[1].GetDouble(i));
        }
    }
    public class CVTPD2PI : Instrucao
    {
        public CVTPD2PI(params Register[] regs) : base("CVTPD2PI", "convert packed double precision floating-point values to packed doubleword integers")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Here the count comes from the source's double lanes, so the destination must accept
            // that many dword indexes.
            for (int i = 0; i < this.registers[1].qtdDoublePack; i++)
                this.registers[0].SetDWord(i, (int)this.registers[1].GetDouble(i));
        }
    }
    public class CVTPD2PS : Instrucao
    {
        public CVTPD2PS(Register dest, Register src) : base("CVTPD2PS", "convert packed double precision floating-point values to packed single precision floating-point values")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            // The (float) cast rounds to the nearest float, and values beyond the float range
            // become infinity. With two lanes, only floats 0 and 1 are written.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetFloat(i, (float)this.registers[1].GetDouble(i));
        }
    }
    public class CVTPI2PD : Instrucao
    {
        public CVTPI2PD(params Register[] regs) : base("CVTPI2PD", "convert packed doubleword integers to packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Each lane i takes source dword i widened to a double, which is exact for every int.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, this.registers[1].GetDWord(i));
        }
    }
    public class CVTPS2DQ : Instrucao
    {
        public CVTPS2DQ(params Register[] regs) : base("CVTPS2DQ", "convert packed single precision floating-point values to packed doubleword integers")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // The source's float count sets the loop. Each float is truncated toward zero, for
            // example 3.9f gives 3 and -3.9f gives -3.
            for (int i = 0; i < this.registers[1].qtdFloatsPack; i++)
                this.registers[0].SetDWord(i, (int)this.registers[1].GetFloat(i));
        }
    }
    public class CVTPS2PD : Instrucao
    {
        public CVTPS2PD(Register dest, Register src) : base("CVTPS2PD", "convert packed single precision floating-point values to packed double precision floating-point values")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            // The widening from float to double keeps each value exactly. Floats 0 and 1 feed
            // double lanes 0 and 1.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, this.registers[1].GetFloat(i));
        }
    }
    public class CVTSD2SI : Instrucao
    {
        public CVTSD2SI(params Register[] regs) : base("CVTSD2SI", "convert scalar double precision floating-point value to doubleword integer")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // The result lands in the register's valor, not in a lane. For example, 7.9 stores 7.
            this.registers[0].valor = (int)this.registers[1].GetDouble(0);
        }
    }
    public class CVTSD2SS : Instrucao
    {
        public CVTSD2SS(params Register[] regs) : base("CVTSD2SS", "convert scalar double precision floating-point value to scalar single precision floating-point value")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Only float 0 of the destination changes. A double outside the float range becomes
            // infinity.
            this.registers[0].SetFloat(0,(float)this.registers[1].GetDouble(0));
        }
    }
    public class CVTSI2SD : Instrucao
    {
        public CVTSI2SD(params Register[] regs) : base("CVTSI2SD", "convert doubleword integer to scalar double precision floating-point value")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // valor is cast to int before it becomes lane 0's double.
            this.registers[0].SetDouble(0,(int)this.registers[1].valor);
        }
    }
    public class CVTSS2SD : Instrucao
    {
        public CVTSS2SD(params Register[] regs) : base("CVTSS2SD", "convert scalar single precision floating-point value to scalar double precision floating-point value")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Float 0 of the source becomes double lane 0. The widening keeps the value exactly.
            this.registers[0].SetDouble(0, this.registers[1].GetFloat(0));
        }
    }
    public class CVTTPS2DQ : Instrucao
    {
        public CVTTPS2DQ(params Register[] regs) : base("CVTTPS2DQ", "convert with truncation packed single precision floating-point values to packed double word integers)")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // Math.Truncate drops the fraction first, for example -1.5f gives -1, and the cast
            // then converts that whole number.
            for (int i = 0; i < this.registers[1].qtdFloatsPack; i++)
                this.registers[0].SetDWord(i, (int)Math.Truncate((double)this.registers[1].GetFloat(i)));
        }
    }
   
}
