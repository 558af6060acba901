namespace ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais
{
    /// <summary>
    /// Calls a subroutine by pushing a return address and moving IP to the subroutine address minus
    /// 1.
    /// </summary>
    public class CALL : Instrucao
    {
        long enderecoSubRotina = 0;
        long enderecoRetorno = 0;
        string nameSubRotine = "";
        public CALL(long adreesSubRotine, string name) : base("CALL", "chamada de sub-rotina assembly")
        {
            nameSubRotine = name;
          
            // The return address is the IP at construction time, when parsing happens, not at
            // execution time: the CALL's own index.
            enderecoRetorno = (long)VM.Inst().IP.valor;
            enderecoSubRotina = adreesSubRotine;
        }

        public override void Execute()
        {
            // Each execution pushes the CALL's own index; RET restores it and Run steps past it.
            // Only IP is set here, not IPCounter.
            VM.Inst().pilhaChamadasSubRotinas.Push(enderecoRetorno);
            VM.Inst().IP.valor = enderecoSubRotina - 1;
        }

        public override string ToString()
        {
            return "CALL "+nameSubRotine+" to: "+enderecoSubRotina;
        }
    }
}
