using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    /// <summary>
    /// Rotate right: the bits shifted out at bit 0 come back in at the top, and CF is the last bit
    /// rotated. For example, 1 rotated right by 1 in 8 bits gives 128 with CF set.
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

            int largura = this.registers[0].qtdBitsDoRegister;
            int n = (int)(this.registers[1].valor % largura);
            var valor = this.registers[0].valor & ((System.Numerics.BigInteger.One << largura) - 1);
            this.registers[0].valor = (valor >> n) | (valor << (largura - n));
            Utils.SetBordersRegister(this.registers[0]);

            if (Utils.GetBit(this.registers[0].valor, largura - 1, largura) == 1)
            {
                FlagsConfig.SetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF);
            }

        }
    }
}
