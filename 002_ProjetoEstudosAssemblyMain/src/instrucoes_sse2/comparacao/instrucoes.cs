/*
 * Compares double lanes and records the outcome in one of three ways: as a lane bit mask, as
 * all-ones or zero in quadword 0, or as flags. CMPPD and CMPSD_SSE read a predicate number from
 * their third register's value and evaluate it with the same eight-case switch. In that switch,
 * cases 3 and 5 both test greater-than, and cases 2 and 7 both test less-or-equal. A value outside
 * 0 to 7 leaves the result false. COMISD takes no predicate and sets zero, parity, carry and sign
 * bits through FlagsConfig instead of writing a register.
 */
using ProjetoEstudosAssembly.Main;
using System.Numerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.comparacao
{
    // instrução serve para arquiteturas:SSE, sse2, sse3, sse4.1
    public class CMPPD : Instrucao
    {
        public CMPPD(Register r0, Register r1, Register r_seletorFunction) : base("CMPPD", "compare packed double precision floating-point values," +
            "list operations valid: 0: equals, 1: less, 2: less or equals, 3: greater than, 4: not equals, 5: greater thant, 6: greater or" +
            " equals, 7: less or equals ")
        {
            this.registers.Add(r0);
            this.registers.Add(r1);
            this.registers.Add(r_seletorFunction);
        }

        public override void Execute()
        {
            // Bit i of the mask holds lane i's result. For example, with lane 0 true and lane 1
            // false the mask is 1.
            int bitMask = 0;
            for(int i=0; i<this.registers[0].qtdDoublePack; i++)
            {
                double src1_val = this.registers[0].GetDouble(i);
                double src2_val = this.registers[1].GetDouble(i);
                bitMask = Operacao(bitMask,i,src1_val, src2_val);
            }
            // All lane values are read before this write, so the mask can go into word 0 of the
            // same register that was compared.
            this.registers[0].SetWord(0,bitMask);
        }
        private int Operacao(int bitMask, int i, double n1, double n2)
        {
            // The selector is read again for each lane, but it cannot change within one Execute,
            // so every lane uses the same predicate.
            int selector= (int)this.registers[2].valor;
            bool resultado = false;
            // With a NaN operand every case except 4 is false, and case 4 (not equal) is true.
            switch (selector)
            {
                case 0:
                    resultado = (n1 == n2);
                    break;
                case 1:
                    resultado = (n1 < n2);
                    break;
                case 2:
                    resultado = (n1 <= n2);
                    break;
                case 3:
                    resultado = (n1 > n2);
                    break;
                case 4:
                    resultado = (n1 != n2);
                    break;
                case 5:
                    resultado = (n1 > n2);
                    break;
                case 6:
                    resultado = (n1 >= n2);
                    break;
                case 7:
                    resultado = (n1 <= n2);
                    break;
            }
            if (resultado == true)
            {
                // Only a true result sets a bit. The mask starts at 0, so false lanes leave their
                // bit clear.
                bitMask=Utils.SetBit(bitMask, i);
            }
            return bitMask;
        }
    }
    public class CMPSD_SSE : Instrucao
    {
        public CMPSD_SSE(Register r0, Register r1,Register r_seletorFunction) : base("CMPSD_SSE", "compare scalar double precision floating-point values,list operations valid: 0: equals, 1: less, 2: less or equals, 3: greater than, 4: not equals, 5: greater thant, 6: greater or" +
            " equals, 7: less or equals ")
        {
            this.registers.Add(r0);
            this.registers.Add(r1);
            this.registers.Add(r_seletorFunction);
        }

        public override void Execute()
        {
            double src1_val = this.registers[0].GetDouble(0);
            double src2_val = this.registers[1].GetDouble(0);
            // Operation writes its result straight into quadword 0 of the destination and returns
            // nothing.
            Operation(src1_val, src2_val);
        }

        private void Operation(double n1, double n2)
        {
            int selector = (int)this.registers[2].valor;
            bool resultado = false;
            // Any selector outside 0 to 7 matches no case, so resultado stays false and quadword 0
            // is zeroed.
            switch (selector)
            {
                case 0:
                    resultado = (n1 == n2);
                    break;
                case 1:
                    resultado = (n1 < n2);
                    break;
                case 2:
                    resultado = (n1 <= n2);
                    break;
                case 3:
                    resultado = (n1 > n2);
                    break;
                case 4:
                    resultado = (n1 != n2);
                    break;
                case 5:
                    resultado = (n1 > n2);
                    break;
                case 6:
                    resultado = (n1 >= n2);
                    break;
                case 7:
                    resultado = (n1 <= n2);
                    break;
            }
            if (resultado == true)
            {
                // A true result fills quadword 0 with all 64 bits set, and a false one fills it
                // with zeros. Quadword 1 is never written.
                this.registers[0].SetQWord(0, ulong.MaxValue);
            }
            else
            {
                this.registers[0].SetQWord(0, 0);
            }
        }
    }
    public class COMISD : Instrucao
    {
        public COMISD(Register r0, Register r1) : base("COMISD", "compare scalar double precision floating-point values and set EFLAGS")
        {
            this.registers.Add(r0);
            this.registers.Add(r1);
        }

        public override void Execute()
        {
            double n1 = this.registers[0].GetDouble(0);
            double n2 = this.registers[1].GetDouble(0);
            // Equal values set the zero flag and clear parity and carry. The sign flag is not
            // written in this case and keeps its earlier value.
            if (n1 == n2)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 1);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
            }
            // Less sets the carry, bit 0.
            else if(n1 < n2)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 0);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 1);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL, 0);
            }
            else if(n1<=n2)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 1);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL, 1);
            }
            else if (n1 > n2)
            {
                // Greater-than clears all four flags: zero, parity, carry and sign.
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 0);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL, 0);
            }
            // Only a NaN on either side gets here: the unordered result sets bits 6, 2 and 0.
            else if (n1 != n2)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 1);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 1);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 1);
            }
            else if (n1 > n2)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 0);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
            }
            else if (n1 >= n2)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 1);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
            }
            
        }
    }

}
