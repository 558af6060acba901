/*
 * Subtracts the second operand and the previous carry from the first. The shared helper stores the
 * result and sets its flags.
 */
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class SBB :  Instrucao
    {
        public SBB(params Register[] regs) : base("SBB", "subtração com flag carry")
        {
            
            registers.AddRange(regs);
        }

   
        public override void Execute()
        {
            // The carry is read before the reset, since the reset clears it.
            int bit = FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY);
            FlagsConfig.ResetsRegisterFlags();
            BigInteger a = registers[0].valor, b = registers[1].valor;
            RegistraFlags.RegistraResultadoDeSomaOuSubtracao(registers[0], a, b, a - b - bit);
            
        }
    }
}
