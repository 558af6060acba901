namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    public class PMOVZXBD : Instrucao
    {
        public PMOVZXBD( Register dest, Register src ) : base("PMOVZXBD", "Zero extend 4 packed 8-bit integers in the low 4 bytes of xmm2/m32 to 4 packed 32-bit unsigned integers in xmm1")
		{
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            // Dword i takes unsigned byte i, so 0x80 becomes 128. Only the low four source bytes
            // are read.
            for (int i = 0; i < registers[0].qtdDWordsPack; i++)
			{ 
                registers[0].SetDWord(i, (int)registers[1].GetByte(i));
			}


        }

    }
}
