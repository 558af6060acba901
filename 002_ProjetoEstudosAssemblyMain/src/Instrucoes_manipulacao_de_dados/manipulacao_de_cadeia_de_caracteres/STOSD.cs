namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    /// <summary>
    /// Stores EAX as 32 bits at ES:DI and then moves DI forward by four.
    /// </summary>
    public class STOSD : Instrucao
    {
        public STOSD() : base("STOSD", "armazena EAX no endereco ES:DI")
        {
        }

        public override void Execute()
        {
            var endereco = VM.Inst().ES.valor * 16 + VM.Inst().DI.valor;
            int val = (int)VM.Inst().EAX.valor;
            VM.Inst().SetMemory((long)endereco, val, 32);
            // DI always advances by four, whatever the direction flag holds.
            VM.Inst().DI.valor += 4;
        }
    }
}
