/*
 * Writes AX into memory at ES:DI as a 16-bit value and then advances DI by two. Execute passes the
 * stored prefix and this store step to PrefixoDeRepeticao.Executa.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class STOSW : Instrucao
    {
        private string prefixo = null;
        public STOSW(string prefix) : base("STOSW", "armazena AX no endereco ES:DI")
        {
            prefixo = prefix;
        }

        public override void Execute()
        {
            PrefixoDeRepeticao.Executa(prefixo, Armazena);
        }

        private void Armazena()
        {
            var endereco = VM.Inst().ES.valor * 16 + VM.Inst().DI.valor;
            var val = (int)VM.Inst().AX.valor;
            VM.Inst().SetMemory((long)endereco, val, 16);
            // DI grows after the write, so repeated calls target DI 0, then 2, then 4.
            VM.Inst().DI.valor += 2;
        }
    }
}
