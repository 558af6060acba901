/*
 * Writes AL into memory at ES:DI and then advances DI by one. Execute passes the stored prefix and
 * this store step to PrefixoDeRepeticao.Executa.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class STOSB : Instrucao
    {
        private string prefixo = null;
        public STOSB(string prefix) : base("STOSB", "armazena AL no endereco ES:DI")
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
            int val = (int)VM.Inst().AL.valor;
            VM.Inst().SetMemory((long)endereco, val, 8);
            // DI grows after the write, so repeated calls fill ascending addresses: DI 0, then 1,
            // then 2.
            VM.Inst().DI.valor += 1;
        }
    }
}
