using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PSHUFB : Instrucao
    {
        public PSHUFB(Register r0, Register ctrlMask) :
            base("PSHUFB", "permutes each byte in place, according to a shuffle control mask. The least significant three or four bits of each shuffle control byte of the control mask form the shuffle index")
        {
            registers.Add(r0);
            registers.Add(ctrlMask);
        }

        public override void Execute()
        {
            // Writes go into the same register that is being read, so a later byte can read a
            // value an earlier pass already moved.
            for (int i = 0; i < registers[0].qtdBytesPack; i++)
            {
                // Control byte i selects which byte position receives byte i of the first
                // register.
                registers[0].SetByte((int)registers[1].GetByte(i), (int)registers[0].GetByte(i));
                // Bit 7 of the control byte decides whether that position is overwritten with
                // zero.
                if (Utils.GetBit(registers[1].GetByte(i), 7, 32) == 0)
                {
                    registers[0].SetByte((int)registers[1].GetByte(i), (int)0);
                }
            }
        }
    }
}
