using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class DEC : Instrucao
    {
        public DEC(params Register[] regs) : base("DEC", "decrementa em 1 unidade o registrador operando")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // The flags are cleared before the decrement so that only this result sets them, but
            // the carry flag, which DEC leaves as it was.
            int carry = FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY);
            FlagsConfig.ResetsRegisterFlags();
            registers[0].valor -= 1;
            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(registers[0].valor);
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, carry);
            
        }
    }
}
