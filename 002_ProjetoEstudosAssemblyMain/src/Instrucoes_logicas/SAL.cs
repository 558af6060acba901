using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    /// <summary>
    /// Arithmetic left shift. CF receives the last bit shifted out, then the result is trimmed to
    /// register width.
    /// </summary>
    public class SAL : Instrucao
    {
        public SAL(params Register[] regs) : base("SAL", "shl para esquerdo operacao, com carry flag")
        {
            foreach (Register reg in regs)
            {
                this.registers.Add(reg);
            }
        }

        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();

            // The check must come before the assignment, because it reads the original value: the
            // last bit shifted out is the top bit after shifting by one less.
            if (Utils.GetBit(this.registers[0].valor << ((int)this.registers[1].valor - 1), this.registers[0].qtdBitsDoRegister - 1, this.registers[0].qtdBitsDoRegister) == 1)
            {
                FlagsConfig.SetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF);
            }
            this.registers[0].valor = this.registers[0].valor << (int)this.registers[1].valor;
            Utils.SetBordersRegister(this.registers[0]);

        }
    }
}
