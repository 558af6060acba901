using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class ADD : Instrucao
    {
        public ADD(params Register[] operandos) : base("ADD", "operacao aritmetica de adição")
        {
            registers.AddRange(operandos);
        }

        public override void Execute()
        {
            // The flags are not reset first, so bits left by earlier instructions stay set unless
            // the flag update overwrites them.
            registers[0].valor += registers[1].valor;

            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(registers[0].valor);
        }
    }
}
