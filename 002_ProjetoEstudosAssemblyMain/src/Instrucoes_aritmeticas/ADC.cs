/*
 * Adds the second register and the carry flag to the first, and hands both operands and the sum to
 * RegistraFlags for the result and flags.
 */
using System.Collections.Generic;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class ADC : Instrucao
    {
        public ADC(params Register[] operandos) : base("ADC", "adicao aritmetica")
        {
            registers.AddRange(operandos);
        }

        public override void Execute()
        {
            // The carry is read before the reset clears the flags, so with carry set 6 + 5 gives
            // 12.
            int CF = FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY);
            FlagsConfig.ResetsRegisterFlags();

            BigInteger a = registers[0].valor, b = registers[1].valor;
            RegistraFlags.RegistraResultadoDeSomaOuSubtracao(registers[0], a, b, a + b + CF);

        }
    }
}
