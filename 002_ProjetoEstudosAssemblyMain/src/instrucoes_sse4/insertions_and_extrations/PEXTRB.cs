using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.insertions_and_extrations
{
    public class PEXTRB : Instrucao
    {
        public PEXTRB(Register dest, Register src, Register immediate) : base("PEXTRB", "Extract a byte integer value from xmm2 at the source byte offset specified by imm8 into reg or m8. The upper bits of r32 or r64 are zeroed")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(immediate);
        }

        public override void Execute()
        {
            int pos = (int)registers[2].valor;
            // For a memory destination, the one selected byte is written to memory at the
            // operand's address, and the bytes after it keep their values.
            if (registers[0] is MemoryAsRegister) 
            {
                MemoryAsRegister destino = (MemoryAsRegister) registers[0];
                // The operand is evaluated first so that its address is set before the write.
                destino.Execute();
                Utils.FromBytesToMemory(registers[1].GetByte(pos), destino.adress);
            }
            else 
            {
                // A register destination is cleared entirely before the byte goes into byte 0, so
                // all its upper bytes end as zero.
                for (int i = 0; i < registers[0].qtdBytesPack; i++)
                {
                    registers[0].SetByte(i, 0);
                }
                registers[0].SetByte(0, (int)registers[1].GetByte(pos));
            }
            }
        }
    }
