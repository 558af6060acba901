using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    /// <summary>
    /// Rotate right through carry. The old CF goes into the top bit, and CF receives the last bit
    /// shifted out.
    /// </summary>
    public class RCR : Instrucao
    {
        public RCR(params Register[] regs) : base("RCR", "shift right with carrry flag")
        {
            foreach (Register reg in regs)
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

            if (Utils.GetBit(this.registers[0].valor >> ((int)this.registers[1].valor - 1), 0, this.registers[0].qtdBitsDoRegister) == 1)
            {
                CF = true;
            }
            this.registers[0].valor = this.registers[0].valor >> (int)this.registers[1].valor;

            if (CF)
            {
                FlagsConfig.SetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF);
            }

            if (carry)
            {
                // The top bit index is qtdBitsDoRegister - 1, for example bit 7 for an 8-bit
                // register.
                this.registers[0].valor = Utils.SetBit((int)this.registers[0].valor, this.registers[0].qtdBitsDoRegister - 1);
            }

        }
    }
}
