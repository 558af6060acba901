/*
 * Stores the first operand minus the second into the first. The shared helper writes the value and
 * sets flags after a full reset.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class SUB : Instrucao
    {
        public SUB(params Register[] operandos) : base("SUB", "subtração aritmetica")
        {
            registers.AddRange(operandos);
        }

        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();
            BigInteger a = registers[0].valor, b = registers[1].valor;
            RegistraFlags.RegistraResultadoDeSomaOuSubtracao(registers[0], a, b, a - b);
        }
     }

 
}
