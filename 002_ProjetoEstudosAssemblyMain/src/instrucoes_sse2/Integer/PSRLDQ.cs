/*
 * Shifts each quadword of the first register right by the count taken from the second register's
 * value, one quadword at a time.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer
{ 
    public class PSRLDQ : Instrucao
    {
        public PSRLDQ(Register  source0,Register selector1) : base("PSRLDQ", "shift double quadword right logical")
        {
            this.registers.Add(source0);
            this.registers.Add(selector1);
        }
        public override void Execute()
        {
            int value= (int)this.registers[1].valor;
            // The loop runs once per quadword the destination holds, and each quadword is shifted
            // on its own.
            for (int i = 0; i < this.registers[0].qtdQWordsPack; i++)
                this.registers[0].SetQWord(i, (this.registers[0].GetQWord(i)) >> value);
        }
    }
}
