using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    /// <summary>
    /// Rotate left through carry. Bit 0 receives the CF value from before execution, and CF
    /// receives the last bit shifted out.
    /// </summary>
    public class RCL : Instrucao
    {
        public RCL(params Register[] regs):base("RCL","shift left with carrry flag")
        {
            foreach(Register reg in regs)
            {
                this.registers.Add(reg);
            }
        }

        public override void Execute()
        {
            bool carry = false;
            bool CF = false;

            // The incoming carry is read before the flags are reset.
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF) == 1)
            {
                carry = true;
            }
            FlagsConfig.ResetsRegisterFlags();

            // The last bit shifted out is the top bit after shifting by one less.
            if (Utils.GetBit(this.registers[0].valor << ((int)this.registers[1].valor - 1), this.registers[0].qtdBitsDoRegister - 1, this.registers[0].qtdBitsDoRegister) == 1)
            {
                CF = true;
            }
            this.registers[0].valor = this.registers[0].valor << (int)this.registers[1].valor;

            if (CF)
            {
                FlagsConfig.SetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF);
            }

            if (carry)
            {
                this.registers[0].valor = Utils.SetBit((int)this.registers[0].valor, 0);
            }
            // Trims the value back to the register's bit width after the left shift.
            Utils.SetBordersRegister(this.registers[0]);
        }
    }
}
