/*
 * Returns from a subroutine by popping the index CALL pushed and setting both IP and IPCounter to
 * it.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais
{
    public class RET : Instrucao
    {
        public RET() : base("RET", "retorna para o fluxo do codigo apos execucao de uma sub-rotina")
        {

        }

        public override void Execute()
        {
            // The +1-1 nets to zero, and Run's step then moves past the CALL.
            VM.Inst().IP.valor = VM.Inst().pilhaChamadasSubRotinas.Pop()+1-1;
            VM.Inst().IPCounter = (long)VM.Inst().IP.valor;
        }

        public override string ToString()
        {
            return "RET "+ VM.Inst().pilhaChamadasSubRotinas.Peek();
        }
    }
}
