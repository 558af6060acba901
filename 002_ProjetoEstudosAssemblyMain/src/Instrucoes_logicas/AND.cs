/*
 * Implements AND. The flags are cleared, the first register becomes the bitwise AND of the first
 * two registers, and the flags are then set from that result.
 */
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    public class AND : Instrucao
    {
        public AND(params Register[] regs) : base("AND", "instrucao AND logico")
        {
            foreach (Register reg in regs)
            {
                this.registers.Add(reg);
            }
        }
        public override void Execute()
        {
            // Clearing first means no flag from an earlier instruction survives into the new
            // result.
            FlagsConfig.ResetsRegisterFlags();


            this.registers[0].valor = this.registers[0].valor & this.registers[1].valor;


            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(this.registers[0].valor);

        }
    }
}
