/*
 * Implements the packed double bitwise operations. Each lane's double is cast to long, the longs
 * are combined, and the result is stored back as a double. The cast takes the numeric value, not
 * the bit pattern: 3.7 becomes 3, so 5.0 AND 3.0 gives 1.0. Results are written lane by lane into
 * register 0, and the lane count comes from the destination.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;
using System.Numerics;
using ProjetoEstudosAssembly.Util;
namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.logica
{
    // instrução serve para arquiteturas:SSE, sse2, sse3, sse4.1
    public class ANDNPD : Instrucao
    // essas operações são relativas a instrução, já que não estão conectados de forma lógica em nada
    {
        public ANDNPD(params Register[] regs) : base("ANDNPD", "bitwise logical AND NOT of packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // The NOT applies to the destination lane before the AND. For example, dest 1.0 and
            // src 3.0 give ~1 & 3 = 2, stored as 2.0.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, ~((long)this.registers[0].GetDouble(i)) & ((long)(this.registers[1].GetDouble(i))));
        }
    }
    public class ANDPD : Instrucao
    {
        public ANDPD(params Register[] regs) : base("ANDPD", "bitwise logical AND of packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // For example, lanes 6.0 and 3.0 give 6 & 3 = 2, stored as 2.0.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, ((long)(this.registers[0].GetDouble(i))) & ((long)(this.registers[1].GetDouble(i))));
        }
    }
    public class ORPD : Instrucao
    {
        public ORPD(params Register[] regs) : base(" ORPD", "bitwise logical OR of packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // For example, 4.0 and 1.0 give 4 | 1 = 5.0.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, (long)((this.registers[0].GetDouble(i))) | ((long)(this.registers[1].GetDouble(i))));
        }
    }
    public class XORPD : Instrucao
    {
        public XORPD(params Register[] regs) : base("XORPD", "bitwise logical XOR of packed double precision floating-point values")
        {
            this.registers.AddRange(regs);

        }

        public override void Execute()
        {
            // For example, 6.0 and 3.0 give 6 ^ 3 = 5.0. A lane XORed with itself gives 0.0.
            for (int i = 0; i < this.registers[0].qtdDoublePack; i++)
                this.registers[0].SetDouble(i, (long)((this.registers[0].GetDouble(i))) ^ ((long)(this.registers[1].GetDouble(i))));
        }
    }
}
