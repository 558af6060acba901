using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class INC : Instrucao
    {
        public INC(params Register[] registers) : base("INC", "incrementa o registrador operando por 1 unidade")
        {
            this.registers.AddRange(registers);
        }

        /// <summary>
        /// Flags are cleared first, then set from the new value, so no flag from an earlier
        /// instruction survives but the carry flag, which INC leaves as it was.
        /// </summary>
        public override void Execute()
        {
            int carry = FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY);
            FlagsConfig.ResetsRegisterFlags();

            // A sum that carries out of the register wraps to its low bits: 255 + 1 in AL gives 0.
            BigInteger a = registers[0].valor;
            RegistraFlags.RegistraResultadoDeSomaOuSubtracao(registers[0], a, 1, a + 1);
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, carry);

        }
    }
}
