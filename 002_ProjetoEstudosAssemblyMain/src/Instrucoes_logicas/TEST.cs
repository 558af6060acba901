/*
 * Implements TEST. The flags are set from the AND of the first two registers, and neither register
 * is written.
 */
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    public class TEST : Instrucao
    {
        public TEST(params Register[] regs) : base("TEST", "instrucao TEST, operacao AND sem armazenar valores, mas modificando os flags")
        {
            foreach (Register reg in regs)
            {
                this.registers.Add(reg);
            }
        }
        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();
            // For 255 AND 0 the result is 0, so the flag routine is handed zero while both
            // registers keep their values.
            var result = this.registers[0].valor & this.registers[1].valor;
            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(result);
        }
    }
}
