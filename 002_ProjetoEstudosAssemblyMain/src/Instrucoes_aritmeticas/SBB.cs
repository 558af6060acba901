
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class SBB :  Instrucao
    {
        public SBB(params Register[] regs) : base("SBB", "subtração com flag carry")
        {
            
            registers.AddRange(regs);
        }

   
        /// <summary>
        /// Carry is read before the reset, because the reset would clear it. Subtracts source plus
        /// carry: 10 - (3 + 1) = 6.
        /// </summary>
        public override void Execute()
        {
            int bit = FlagsConfig.GetBitFlag(0);
            FlagsConfig.ResetsRegisterFlags();
            registers[0].valor -= registers[1].valor + bit;
            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(registers[0].valor);
            
        }
    }
}
