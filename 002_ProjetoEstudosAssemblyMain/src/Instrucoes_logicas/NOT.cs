/*
 * Implements NOT. After the flags are cleared, the first register is replaced by
 * Utils.ConversaoComplementoDe1 of its value, and the flags are set from the new value.
 */
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    public class NOT : Instrucao
    {
        public NOT(params Register[] regs) : base("NOT", "instrucao not logico")
        {
            foreach (Register reg in regs)
            {
                this.registers.Add(reg);
            }
        }
        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();


            // Only registers[0] is read and written here.
            this.registers[0].valor = Utils.ConversaoComplementoDe1(this.registers[0].valor);

            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(this.registers[0].valor);
        }
    }
}
