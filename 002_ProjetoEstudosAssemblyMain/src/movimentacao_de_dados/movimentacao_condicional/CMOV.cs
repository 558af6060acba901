/*
 * Conditional moves between registers. Each class stores its params registers in the inherited
 * registers list. On Execute it copies the value of registers[1] into registers[0] only when the
 * carry and zero flags read through FlagsConfig meet its condition, and it does nothing otherwise.
 * Because both indexes are used, each instance needs at least two registers.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados.movimentacao_condicional
{
    /// <summary>
    /// Moves when the carry flag is 1, the same test that CMOVB and CMOVNAE use.
    /// </summary>
    public class CMOV:Instrucao
    {
        public CMOV(params Register[] regs) : base("CMOV", "faz a operacao de movimentacao de dados de carry=1")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            if(FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY)==1)
            {
                registers[0].valor = registers[1].valor;
            }
        }
    }
    public class CMOVA:Instrucao
    {
        public CMOVA(params Register[] regs) : base("CMOVA", "faz a operacao de movimentacao if  above or equal")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Moves only when both carry and zero are 0. If either flag is set, the destination
            // keeps its value.
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 0 && FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 0)
            {
                registers[0].valor = registers[1].valor;
            }
        }
    }

    public class CMOVAE : Instrucao
    {
        public CMOVAE(params Register[] regs) : base("CMOVAE", "faz a operacao de movimentacao if  above or equal. carry flag=0")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Only the carry flag matters here, so the move also happens when the zero flag is 1.
            if(FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY)==0)
            {
                registers[0].valor = registers[1].valor;
            }
        }
    }
    public class CMOVB:Instrucao
    {
        public CMOVB(params Register[] regs) : base("CMOVB", "faz a operacao de movimentacao if not above or equal. carry flag=1")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            if(FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY)==1)
            {
                registers[0].valor = registers[1].valor;
            }
        }
    }
    public class CMOVBE:Instrucao
    {
        public CMOVBE(params Register[] regs) : base("CMOVBE", "faz a operacao de movimentacao if  above or equal")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Moves when either flag is 1, the exact opposite of CMOVA. CMOVNA uses the same test.
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 1 || FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1)
            {
                registers[0].valor = registers[1].valor;
            }
        }
    }  
    public class CMOVE:Instrucao
    {
        public CMOVE(params Register[] regs) : base("CMOVE", "faz a operacao de movimentacao de dados se flag zero =1")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Only the zero flag is read, and carry is ignored.
            if(FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO)==1)
            {
                registers[0].valor = registers[1].valor;
            }
        }
    }
    public class CMOVNA : Instrucao
    {
        public CMOVNA(params Register[] regs) : base("CMOVNA", "faz a operacao de movimentacao if  above or equal")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Same condition as CMOVBE: carry or zero set.
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 1 || FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1)
            {
                registers[0].valor = registers[1].valor;
            }
        }
    }
    public class CMOVNAE : Instrucao
    {
        public CMOVNAE(params Register[] regs) : base("CMOVNAE", "faz a operacao de movimentacao if not above or equal. carry flag=1")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // Same carry-only test as CMOV and CMOVB.
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 1)
            {
                registers[0].valor = registers[1].valor;
            }
        }
    }
}
