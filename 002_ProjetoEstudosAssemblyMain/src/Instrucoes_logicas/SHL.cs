/*
 * Implements SHL. The flags are cleared, the first register is shifted left by the second
 * register's value, and the result is clamped with Utils.SetBordersRegister. No carry is recorded.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    public class SHL : Instrucao
    {
        public SHL(params Register[] regs) : base("SHL", "shl para esquerdo operacao")
        {
            foreach (Register reg in regs)
            {
                this.registers.Add(reg);
            }
        }

        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();


            var qtdBits = this.registers[1].valor;

            this.registers[0].valor = this.registers[0].valor << (int)qtdBits;
            // The clamp drops bits pushed past the register's top.
            Utils.SetBordersRegister(this.registers[0]);




        }
    }
}
