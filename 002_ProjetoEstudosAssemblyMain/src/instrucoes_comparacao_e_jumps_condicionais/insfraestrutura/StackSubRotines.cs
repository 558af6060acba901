/*
 * Keeps subroutine return addresses on a List<long> used as a last-in, first-out stack. Push
 * appends, Pop removes and returns the last entry, and Peek reads it without removing it.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais.insfraestrutura
{
    public class StackSubRotines
    {

        List<long> pilha = new List<long>();

        public void Push(long adress)
        {
            pilha.Add(adress);
        }

        public long Pop()
        {
            // On an empty stack this indexes -1, which the List indexer rejects with
            // ArgumentOutOfRangeException.
            long lastAdress= pilha[pilha.Count - 1];
            pilha.RemoveAt(pilha.Count - 1);

            return lastAdress;
        }
        public long Peek()
        {
            if(pilha.Count - 1 < 0)
            {
                // An empty stack reads as 0, which cannot be told apart from a pushed address 0.
                return 0;
            }
            return pilha[pilha.Count - 1];
        }
      
    }
}
