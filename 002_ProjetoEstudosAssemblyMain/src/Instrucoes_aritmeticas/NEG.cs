/*
 * Replaces the operand with Utils.ConversaoComplementoDe2 applied at the operand's own bit width,
 * then sets flags from that new value after a full reset.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class NEG :  Instrucao
    {
        public NEG(params Register[] regs) : base("NEG", "inverte o sinal do registrador operando")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();
            registers[0].valor = Utils.ConversaoComplementoDe2(registers[0].valor, registers[0].qtdBitsDoRegister);
            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(registers[0].valor);
        }

    }


}
