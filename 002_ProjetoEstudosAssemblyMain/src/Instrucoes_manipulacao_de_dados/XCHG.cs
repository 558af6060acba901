/*
 * Swaps the values of two registers. Both values are read into temporaries before either is
 * written, so neither value is lost. Needs at least two registers in the list.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados
{
    public class XCHG : Instrucao
    {
        public XCHG(params Register[] registradores) : base("XCHG", "instrucao de troca de dados entre registradores")
        {
            registers.AddRange(registradores);
        }
        public override void Execute()
        {
            var aux = registers[0].valor;
            var aux2 = registers[1].valor;
            registers[0].valor = aux2;
            registers[1].valor = aux;

        }
    }
}
