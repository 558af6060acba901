using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    /// <summary>
    /// Right shift that sets CF from bit 0 of the value before shifting. That bit is not moved into
    /// the top bit.
    /// </summary>
    public class ROR : Instrucao
    {
        public ROR(params Register[] regs) : base("ROR", "right shift, RSB to LSB and CF")
        {
            foreach (Register reg in regs)
            {
                this.registers.Add(reg);
            }
        }

        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();

            bool CF = false;

            // The > 0 guard skips the bit read for zero or negative values, and CF stays clear for
            // them.
            if (this.registers[0].valor > 0 && Utils.GetBit(this.registers[0].valor, 0, this.registers[0].qtdBitsDoRegister)==1)
            {
                CF = true;
            }
            var result = this.registers[0].valor >> (int)this.registers[1].valor;



            if (CF)
            {
                FlagsConfig.SetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF);
            }
            this.registers[0].valor = result;

        }
    }
}
