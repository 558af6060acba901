/*
 * Widens source bytes into the destination's qword lanes: qword i takes byte i read through
 * GetByte, not GetByteSigned, so only the lowest source bytes are read.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
	public class PMOVZXBQ : Instrucao
    {
        public PMOVZXBQ(Register dest, Register src) : base(" PMOVZXBQ" , "Sign extend 2 packed signed 8-bit integers in the low 2 bytes of xmm2/m16 to 2 packed unsigned 64-bit integers in xmm1.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
		{
            for (int i = 0; i < registers[0].qtdQWordsPack; i++)
			{
                registers[0].SetQWord(i,(int)registers[1].GetByte(i));
			}


		}

    }
}
