/*
 * Implements CMP. It subtracts registers[0] from registers[1], keeps nothing of the result, and
 * rebuilds the VM flags through FlagsConfig from that difference. All flags are cleared first. ZF
 * comes from the raw difference. SF, CF and OF use masks built from the bit width of registers[0].
 * The auxiliary and parity flags come from bit tests and from a binary string of the result.
 */
using System.Collections.Generic;

using System.Numerics;

using ProjetoEstudosAssembly.Util;
using ProjetoEstudosAssembly;

namespace ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais
{
    public class CMP :Instrucao
    {
        public CMP(params Register[] registradores) : base("CMP", "instrucao de comparacao entre operandos,compara o operando registro[1] com o operando registro[0], e registra os resultados aritmeticos de registro[1]- registro[0]")
        {
            registers.AddRange(registradores);


        }

        public  override void Execute()
        {

            // Because the flags are cleared first, any flag this method does not set reads as 0
            // after CMP, whatever the previous instruction left.
            FlagsConfig.ResetsRegisterFlags();
            
            // ZF is tested on this unmasked difference. Operands that differ only in bits above
            // the operand width therefore still leave ZF clear.
            BigInteger result = registers[1].valor - registers[0].valor;
            // The same difference of the operands read with sign at the operand's width, where
            // 255 and -1 are the same byte; OF is judged on it.
            BigInteger mascara = (BigInteger.One << registers[0].qtdBitsDoRegister) - 1;
            BigInteger metade = BigInteger.One << (registers[0].qtdBitsDoRegister - 1);
            // Example at 8 bits (metade 128, mascara 255): registers[1] = 128 maps to 0 and
            // registers[0] = 1 maps to 129. So diferenca is -129, one below the smallest signed
            // byte.
            BigInteger diferenca = ((registers[1].valor + metade) & mascara) - ((registers[0].valor + metade) & mascara);

            if (result == 0)
            {
                FlagsConfig.RegistraFlag(FlagsConfig.BIT_ZERO);
            }
            // SF is the sign bit of the difference cut to the operand's width, so on overflow it
            // differs from OF and SF xor OF still tells signed less.
            if ((result & metade) != 0)
            {
                FlagsConfig.RegistraFlag(FlagsConfig.BIT_SIGNAL);
            }
            // CF tells of an unsigned borrow in registro[1] - registro[0] at the operand's width.
            if ((registers[1].valor & mascara) < (registers[0].valor & mascara))
            {
                // With 8-bit values 1 and 2 in registers[1] and registers[0], 1 < 2 sets CF. With
                // 255 against 1, CF stays clear.
                FlagsConfig.RegistraFlag(FlagsConfig.BIT_CARRY);
            }

            // The width tests run in the order 8, 16, 32 on either operand's width and compare
            // diferenca with the Utils limits for that width. Operands whose widths are none of
            // these never set OF.
            if((registers[0].qtdBitsDoRegister == 8 || registers[1].qtdBitsDoRegister ==8) && (diferenca > Utils.MaiorNumero8BitsComplementoDe2 || diferenca < Utils.MenorNumero8bitsComplementoDe2))
            {
                FlagsConfig.RegistraFlag(FlagsConfig.BIT_OVERFLOW);
            }else if((registers[0].qtdBitsDoRegister == 16 || registers[1].qtdBitsDoRegister == 16) && (diferenca > Utils.MaiorNumero16BitsComplementoDe2 || diferenca < Utils.MenorNumero16bitsComplementoDe2))
            {
                FlagsConfig.RegistraFlag(FlagsConfig.BIT_OVERFLOW);
            }else if((registers[0].qtdBitsDoRegister == 32 || registers[1].qtdBitsDoRegister ==32) && (diferenca > Utils.MaiorNumero32BitsComplementoDe2 || diferenca < Utils.MenorNumero32bitsComplementoDe2))
            {
                FlagsConfig.RegistraFlag(FlagsConfig.BIT_OVERFLOW);
            }

            if((result & BigInteger.Pow(2, 2)) == (result & BigInteger.Pow(2, 3)))
            {
                FlagsConfig.RegistraFlag(FlagsConfig.BIT_AUXILIAR_PARITY);
            }

            // PF is set below when the number of '1' characters in the first half of this binary
            // string is even, zero included.
            string resultinBinaryCompleto = Utils.ConversaoDecimalParaBinario(Utils.ConversaoComplementoDe2(result, registers[0].qtdBitsDoRegister));
            string resultadoDoResultSomenteDoAX = resultinBinaryCompleto.Substring(0, resultinBinaryCompleto.Length / 2);

            int somadoresBits1 = 0;
            for(int k = 0; k < resultadoDoResultSomenteDoAX.Length; k++)
            {
                if(resultadoDoResultSomenteDoAX[k] == '1')
                {
                    somadoresBits1++;
                }
            }

            if(somadoresBits1 % 2 == 0)
            {
                FlagsConfig.RegistraFlag(FlagsConfig.BIT_PARITY);
            }



        }
    }
}
