using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    /// <summary>
    /// Rotate left: the bits shifted out at the top come back in at bit 0, and CF is the last bit
    /// rotated. For example, 81h rotated left by 1 in 8 bits gives 03h with CF set.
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

            int largura = this.registers[0].qtdBitsDoRegister;
            int n = (int)(this.registers[1].valor % largura);
            var valor = this.registers[0].valor & ((System.Numerics.BigInteger.One << largura) - 1);
            this.registers[0].valor = (valor << n) | (valor >> (largura - n));
            // The clamp drops the bits that were shifted past the top.
            Utils.SetBordersRegister(this.registers[0]);

            if (Utils.GetBit(this.registers[0].valor, 0, largura) == 1)
            {
                FlagsConfig.SetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF);
            }


        }
    }
}
