/*
 * Widens source words into the destination's qword lanes: qword i takes signed word i of the
 * source, so only the lowest source words are read.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.conversions
{
    public class PMOVSXWQ : Instrucao
    {
        public PMOVSXWQ(Register dest, Register src) : base("PMOVSXWQ", "convert 2 signed word, to 2 signed qwords")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
        }

        public override void Execute()
        {
            for (int i = 0; i < registers[0].qtdQWordsPack; i++)
            {
                registers[0].SetQWordSigned(i, registers[1].GetWordSigned(i));
            }

		}
    }
}
