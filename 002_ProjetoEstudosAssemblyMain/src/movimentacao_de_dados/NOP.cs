/*
 * Instruction whose Execute does nothing, so running it changes no register or memory.
 */
namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados
{
    public class NOP: Instrucao
    {
        public NOP():base("NOP","nao faz nada, espaco reservado para poder tambem inserir auto-codigo")
        {
        }
        override
        public void Execute()
        {
        }
    }
}
