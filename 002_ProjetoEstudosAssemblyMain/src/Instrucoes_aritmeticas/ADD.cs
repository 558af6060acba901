using System.Collections.Generic;
using System.Numerics;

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
            // The flags are reset first, so no bit left by an earlier instruction survives.
            FlagsConfig.ResetsRegisterFlags();
            BigInteger a = registers[0].valor, b = registers[1].valor;
            RegistraFlags.RegistraResultadoDeSomaOuSubtracao(registers[0], a, b, a + b);
        }
    }
}
