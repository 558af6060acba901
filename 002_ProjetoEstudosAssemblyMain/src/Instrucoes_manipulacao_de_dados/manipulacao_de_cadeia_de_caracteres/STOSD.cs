/*
 * Writes EAX into memory at ES:DI as a 32-bit value and then advances DI by four. Execute passes
 * the stored prefix and this store step to PrefixoDeRepeticao.Executa.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class STOSD : Instrucao
    {
        private string prefixo = null;
        public STOSD(string prefix) : base("STOSD", "armazena EAX no endereco ES:DI")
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
            int val = (int)VM.Inst().EAX.valor;
            VM.Inst().SetMemory((long)endereco, val, 32);
            // DI grows after the write, so repeated calls target DI 0, then 4, then 8.
            VM.Inst().DI.valor += 4;
        }
    }
}
