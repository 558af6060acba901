/*
 * Implements SHR. The flags are cleared, then the first register is shifted right by the second
 * register's value. No carry is recorded and no flags are set from the result.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    public class SHR:Instrucao
    {
        public SHR(params Register[] regs) : base("SHR", "shl para direito operacao")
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

            this.registers[0].valor = this.registers[0].valor >> (int)qtdBits;


        }
    }
}
