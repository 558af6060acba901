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
            // The original bytes are read before any is written.
            int qtdBytes = registers[0].qtdBytesPack;
            int[] original = new int[qtdBytes];
            for (int i = 0; i < qtdBytes; i++)
            {
                original[i] = (int)registers[0].GetByte(i);
            }
            for (int i = 0; i < qtdBytes; i++)
            {
                // Byte i takes the original byte that control byte i selects, or 0 when bit 7 of
                // the control byte is set.
                int controle = (int)(registers[1].GetByte(i) & 0xFF);
                registers[0].SetByte(i, Utils.GetBit(controle, 7, 32) == 1 ? 0 : original[controle & (qtdBytes - 1)]);
            }
        }
    }
}
