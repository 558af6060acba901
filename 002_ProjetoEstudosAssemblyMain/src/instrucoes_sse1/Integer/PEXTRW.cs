/*
 * Copies one word of the second register, chosen by the index held in the third register's valor,
 * into the first register's whole valor.
 */
using ProjetoEstudosAssembly.Main;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.Integer
{
    public class PEXTRW : Instrucao
    {
        public PEXTRW(Register reg1, Register reg2, Register reg3) : base("PEXTRW", "extract word")
        {
            registers.Add(reg1);
            registers.Add(reg2);
            registers.Add(reg3);
        }

        public override void Execute()
        {
            int index = (int)registers[2].valor;
            int valueWord = (int)registers[1].GetWord(index);
            // This replaces the entire valor and not a single lane. If word 2 holds 300, the
            // destination ends as 300.
            registers[0].valor = valueWord;

        }
    }
}
