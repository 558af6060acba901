using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    /// <summary>
    /// Right shift with CF taken from the last bit shifted out, bit 0 after shifting by one less.
    /// For example, 255 &gt;&gt; 1 = 127 shifts out a set bit, so CF = 1.
    /// </summary>
    public class SAR : Instrucao
    {
        public SAR(params Register[] regs) : base("SAR", "shl para direito operacao, com carry flag")
        {
            foreach (Register reg in regs)
            {
                this.registers.Add(reg);
            }
        }

        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();

            if (Utils.GetBit(this.registers[0].valor >> ((int)this.registers[1].valor - 1), 0, this.registers[0].qtdBitsDoRegister) == 1)
            {
                FlagsConfig.SetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF);
            }


            // The count is the second operand's current value, whether it came from a register,
            // memory or a literal.
            var qtdBits = this.registers[1].valor;

            this.registers[0].valor = this.registers[0].valor >> (int)qtdBits;
        }
    }
}
