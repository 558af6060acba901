/*
 * Loads a fixed address into a register. The constructor stores the address and the target
 * register, Execute copies that address into the register's value, and ToString turns it into
 * text.
 */
using System;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados
{
    public class LEA : Instrucao
    {
        private Int64 enderecoMemoria;
        private Register register = null;
        public LEA(long adress, Register reg) : base("LEA", "carrega o endereço de um operando em um registrador")
        {
            register = reg;
            enderecoMemoria = adress;
        }

        public override void Execute()
        {
            register.valor = enderecoMemoria;
        }
        public override string ToString()
        {
            // Example: a register named BX with address 300 gives "LEA  BX,300". With no register
            // the result is "LEA  300".
            string text = "LEA  ";
            if (register != null)
            {
                text += register.Name + ",";
            }
            text += enderecoMemoria.ToString();
            return text;
        }
    }
}
