/*
 * Implements XOR. The flags are cleared, the first register becomes the bitwise XOR of the first
 * two registers, and the flags are set from that result.
 */
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    public class XOR:Instrucao
    {
        public XOR(params Register[] regs) : base("XOR", "operacao xor logico")
        {
            foreach (Register reg in regs)
            {
                this.registers.Add(reg);
            }
        }
        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();

            // 1 XOR 3 = 2, and a register XORed with itself gives 0.
            this.registers[0].valor = this.registers[0].valor ^ this.registers[1].valor;

            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(this.registers[0].valor);
        }
    }
}
