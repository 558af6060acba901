using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
	public class PMOVZXBW : Instrucao
	{
        public PMOVZXBW(Register dest,Register src) : base(" PMOVZXBW", "Zero extend 8 packed 8-bit integers in the low 8 bytes of xmm2/m64 to 8 packed 16-bit integers in xmm1")
		{
			this.registers.Add(dest);
			this.registers.Add(src);
		}

        public override void Execute()
		{
            // Word i takes unsigned byte i, so 0x80 becomes 128. Only the low eight source bytes
            // are read.
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
			{
                registers[0].SetWord(i, (int)registers[1].GetByte(i));
			}


		}

	}
}
