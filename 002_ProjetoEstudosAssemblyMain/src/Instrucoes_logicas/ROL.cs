using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    /// <summary>
    /// Rotate left. When the top bit of the shifted value is set, it becomes CF and is also copied
    /// into bit 0.
    /// </summary>
    public class ROL : Instrucao
    {
        public ROL(params Register[] regs) : base("ROL", "left shift, LSB to MSB and CF")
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

            // The bit is sampled from the unclamped shift result, before SetBordersRegister trims
            // it.
            if (Utils.GetBit(this.registers[0].valor << (int)this.registers[1].valor, this.registers[0].qtdBitsDoRegister - 1, this.registers[0].qtdBitsDoRegister) == 1)
            {
                CF = true;
            }
            this.registers[0].valor = this.registers[0].valor << (int)this.registers[1].valor;

            if (CF)
            {
                FlagsConfig.SetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF);
                this.registers[0].valor = Utils.SetBit((int)this.registers[0].valor, 0);
            }
            // The clamp runs last so the bit-0 copy is already in place.
            Utils.SetBordersRegister(this.registers[0]);


        }
    }
}
