/*
 * Multiplies the first register by an accumulator register. All flags are reset first and then
 * recorded from the product. A 16-bit source is multiplied by AX and the product is split across
 * AX and DX. An 8-bit source is multiplied by AH and the whole product goes into AX. A source of
 * any other size only gets the flag reset.
 */
using System;
using ProjetoEstudosAssembly.Util;
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados
{
    public class MUL : Instrucao
    {
        public MUL(params Register[] regs) : base("MUL", "multiplica um registrador src por AX, operacao sem sinal")
        {
            registers.AddRange(regs);
        }
        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();
            if (registers[0].qtdBitsDoRegister == 16)
            {
                // The product is passed through Utils.Abs before it is split.
                var result = Utils.Abs(registers[0].valor * VM.Inst().AX.valor);
                // Example: a source of 768 times an AX of 256 is 196608. AX gets 196608 % 65536 =
                // 0 and DX gets 196608 / 65536 = 3.
                var low16bit = result % (int)(Math.Pow(2, 16));
                var high16bit = result / (int)(Math.Pow(2, 16));
                VM.Inst().AX.valor = low16bit;
                VM.Inst().DX.valor = high16bit;

                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(result);
            }
            else if (registers[0].qtdBitsDoRegister == 8)
            {
                var result = Utils.Abs(registers[0].valor * VM.Inst().AH.valor);
                VM.Inst().AX.valor = result;
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(result);
            }

        }
    }
}
