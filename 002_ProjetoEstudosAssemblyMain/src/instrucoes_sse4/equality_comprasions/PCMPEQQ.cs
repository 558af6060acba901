namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.equality_comprasions
{
    public class PCMPEQQ : Instrucao
    {
        public PCMPEQQ(Register dest, Register src) : base("PCMPEQQ", "Compare packed qwords in xmm2/m128 and xmm1 for equality.")
        {
            this.registers.Add(dest);
            this.registers.Add(src);

        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdQWordsPack; i++)
            {
                // Each lane is compared before it is overwritten in place. Equal lanes become all
                // ones and unequal lanes become 0.
                if(registers[0].GetQWord(i) == registers[1].GetQWord(i)) 
                {
                    registers[0].SetQWord(i, ulong.MaxValue);
                }
                else
                {
                    registers[0].SetQWord(i, 0);
                }
            }
	    }
    }
}
