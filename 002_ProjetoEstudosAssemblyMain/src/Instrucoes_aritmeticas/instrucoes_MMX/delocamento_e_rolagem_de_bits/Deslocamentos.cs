/*
 * Emulates the MMX shift instructions on the packed lanes of the first register, with the shift
 * count taken from the whole value of the second register. Each Execute reads the count and walks
 * every lane of the width the instruction names (dword, qword or word), reading with a Get method
 * and writing back in place with the matching Set method. Logical right shifts widen or mask the
 * lane so that zeros come in, while arithmetic right shifts keep the lane signed. PSRAD and PSRAW
 * first run a separate pass that only sets or clears the carry flag, and only then shift the
 * lanes.
 */
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX.delocamento_e_rolagem_de_bits
{
    public class PSLLD : Instrucao
    {
        /// <summary>
        /// Holds the count from the most recent Execute; each call overwrites it before the loop.
        /// </summary>
        int valueShift;

        public PSLLD(params Register[] regs) : base("PSLLD", "shift packed ddwords left logical")
        {
            this.registers.AddRange(regs);
        }


        public override void Execute()
        {
            this.valueShift = (int)this.registers[1].valor;

            for (int i = 0; i < this.registers[0].qtdDWordsPack; i++)
            {
                // Bits shifted past bit 31 of the int are dropped: 0x40000001 shifted by 2 gives
                // 0x00000004.
                this.registers[0].SetDWord(i,this.registers[0].GetDWord(i) << this.valueShift);  
            }
            
        }
    }

    public class PSLLQ : Instrucao
    {
        int valueShift;


        public PSLLQ(params Register[] regs) : base("PSLLQ", "shift packed qwords left logical")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            this.valueShift = (int)this.registers[1].valor;
          
            for (int i = 0; i < this.registers[0].qtdQWordsPack; i++)
            {
                this.registers[0].SetQWord(i, this.registers[0].GetQWord(i) << this.valueShift);
            }
        }
    }

    public class PSLLW : Instrucao
    {
        int valueShift;

        public PSLLW(params Register[] regs) : base(" PSLLW", "shift packed words left logical")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            this.valueShift = (int)this.registers[1].valor;

            for (int i = 0; i < this.registers[0].qtdWordsPack; i++)
            {
                // The word is widened to int before shifting, so the value passed to SetWord can
                // exceed 16 bits: 0x4001 shifted by 2 gives 0x10004.
                this.registers[0].SetWord(i, (int)this.registers[0].GetWord(i) << this.valueShift); 
            }
        }
    }

    public class PSRAD : Instrucao
    {
        public PSRAD(params Register[] regs): base("PSRAD", "shift  packed double words right arithmetic")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            // This pass writes no lane: it sets the carry flag when Utils.GetBit returns 1 for the
            // shifted lane and clears it otherwise, and since each lane overwrites the flag, only
            // the last lane decides it.
            for (int i = 0; i < this.registers[0].qtdDWordsPack; i++)
            {
                if(Utils.GetBit((BigInteger)(this.registers[0].GetDWord(i) >> (int)this.registers[1].valor),0,this.registers[0].qtdBitsDoRegister) == 1)
                {
                    FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY);
                }

                else
                {
                    FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY,0);
                }
            }

            // The flag pass must run before this one, because this loop overwrites the lanes that
            // the flag pass reads.
            int valueShift = (int)this.registers[1].valor;

            for (int i = 0; i < this.registers[0].qtdDWordsPack; i++)
            {
                // GetDWord's int makes >> arithmetic, so a negative lane keeps its sign. C# masks an
                // int shift count to its low 5 bits, so a count of 32 acts as 0.
                this.registers[0].SetDWord(i, this.registers[0].GetDWord(i) >> valueShift);
            }
        }

    }

    public class PSRAW : Instrucao
    {
        public PSRAW(params Register[] regs) : base("PSRAW", "shift packed words right arithmetic")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            // The same flag-only pass as in PSRAD, over word lanes; the last word lane decides the
            // carry flag.
            for (int i = 0; i < this.registers[0].qtdWordsPack; i++)
            {
                if(Utils.GetBit(this.registers[0].GetWord(i) >> (int)this.registers[1].valor,0,this.registers[0].qtdBitsDoRegister) == 1)
                {
                    FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY);
                }

                else
                {
                    FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
                }
            }

            int valueShift = (int)this.registers[1].valor;

            for (int i = 0; i < this.registers[0].qtdWordsPack; i++)
            {
                this.registers[0].SetWord(i, (int)(this.registers[0].GetWord(i) >> valueShift));
            }
        }
    }

    public class PSRLD : Instrucao
    {
        public PSRLD(params Register[] regs) : base("PSRLD", "shift packed dwords right logical")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            int bits = (int)this.registers[1].valor;

            // With a count of 4, lane 0x80000000 becomes 0x08000000, while PSRAD turns the same
            // lane into 0xF8000000.
            for (int i = 0; i < this.registers[0].qtdDWordsPack; i++)
            {
                // The lane is read as unsigned, so the logical shift brings in zeros.
                this.registers[0].SetDWord(i, (int)((uint)this.registers[0].GetDWord(i) >> bits));
            }

        }
    }

    public class PSRLQ : Instrucao
    {
        public PSRLQ(params Register[] regs) : base("PSRLQ", "shift packed quad words right logical")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            int bits = (int)this.registers[1].valor;

            for (int i = 0; i < this.registers[0].qtdQWordsPack; i++)
            {
                // Every qword lane is shifted by the same count; with a count of 4, lane 0x100
                // becomes 0x10.
                this.registers[0].SetQWord(i, this.registers[0].GetQWord(i) >> bits);
            }
        }
    }

    public class PSRLW : Instrucao
    {
        public PSRLW(params Register[] regs) : base("PSRLW", "shift packed words left logical")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            int bits = (int)this.registers[1].valor;

            for (int i = 0; i < this.registers[0].qtdWordsPack; i++)
            {
                // The lane is masked to its 16 bits first, so the shift brings in zeros: FFFEh
                // gives 7FFFh.
                this.registers[0].SetWord(i, (int)((this.registers[0].GetWord(i) & 0xFFFF) >> bits));
            }
        }
    }
}
