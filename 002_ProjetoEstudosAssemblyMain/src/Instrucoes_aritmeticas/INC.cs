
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
        /// instruction survives.
        /// </summary>
        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();

            registers[0].valor += 1;

            // The value is not wrapped to the register width, so flags see the raw sum.
            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(registers[0].valor);

        }
    }
}
