/*
 * Writes the second register's valor into one word of the first register, at the index held in the
 * third register, and leaves the other words as they were.
 */
using ProjetoEstudosAssembly.Main;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.Integer
{
    public class PINSRW : Instrucao
    {
        public PINSRW(Register reg1, Register reg2, Register regIndex) : base("PINSRW", "insert word")
        {
            registers.Add(reg1);
            registers.Add(reg2);
            registers.Add(regIndex);
        }

        public override void Execute()
        {
            // The source's full valor is passed on as int, and this method does not cut it down to
            // 16 bits.
            int valor = (int)registers[1].valor;
            int  index = (int)registers[2].valor;
            registers[0].SetWord(index, valor);

        }
    }
}
