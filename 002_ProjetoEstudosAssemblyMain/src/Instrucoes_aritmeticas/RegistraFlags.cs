using ProjetoEstudosAssembly.Util;
using System;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    
    /// <summary>
    /// Sets the carry (bit 0), overflow (bit 11), zero (bit 6) and sign (bit 7) flags from an
    /// unwrapped arithmetic result. It only ever sets flags, so callers must reset them first.
    /// </summary>
    public class RegistraFlags
    {
        /// <summary>
        /// Flags of a compare of a with b: those of a - b, with SF, OF and CF (an unsigned borrow)
        /// at the width. The status flags are cleared first; the direction flag stays.
        /// </summary>
        public static void RegistraFlagsDeComparacao(BigInteger a, BigInteger b, int qtdBits)
        {
            int direcao = FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT);
            FlagsConfig.ResetsRegisterFlags();
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_DIRECT, direcao);
            RegistraFlagsDeOperacoesMatematicas(a - b);
            BigInteger mascara = (BigInteger.One << qtdBits) - 1;
            if ((a & mascara) < (b & mascara))
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY);
            // SF is the sign bit of the difference at the width, and OF tells that a and b, read
            // with sign at the width, differ beyond its range, so SF xor OF tells signed less.
            BigInteger metade = BigInteger.One << (qtdBits - 1);
            BigInteger diferenca = ((a + metade) & mascara) - ((b + metade) & mascara);
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL, (diferenca & metade) != 0 ? 1 : 0);
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_OVERFLOW, diferenca < -metade || diferenca >= metade ? 1 : 0);
        }

        /// <summary>
        /// Stores a sum or difference of a and b in the destination and sets its flags. AF tells
        /// of a carry or borrow out of the low nibble. A sum that carries out of the register keeps
        /// its low bits, and ZF is judged on them: 200 + 100 in AL leaves 44 with CF set.
        /// </summary>
        public static void RegistraResultadoDeSomaOuSubtracao(Register destino, BigInteger a, BigInteger b, BigInteger resultado)
        {
            destino.valor = resultado;
            RegistraFlagsDeOperacoesMatematicas(resultado);
            if (((a ^ b ^ resultado) & 0x10) != 0)
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_AUXILIAR_PARITY);
            if (resultado >= BigInteger.One << destino.qtdBitsDoRegister)
            {
                Utils.SetBordersRegister(destino);
                if (destino.valor == 0)
                    FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO);
            }
        }

        


        /// <summary>
        /// Operand width comes from capacityBitsInstrucions at the current IP, not from the operand
        /// itself.
        /// </summary>
        public static void RegistraFlagsDeOperacoesMatematicas(long valorResultadoOperacaoMatematica) // Método de registro de flags de operações matemáticas.
        {

            // When IP is past the end of the width table, no flag is set at all.
            if (VM.Inst().IP.valor >= VM.Inst().capacityBitsInstrucions.Count)
            {
                return;
            }
            int sizeOfInstrucaoAux = VM.Inst().capacityBitsInstrucions[(int)VM.Inst().IP.valor];
            BigInteger maiorNumero = 0; 
            BigInteger menorNumero = 0;
            switch (sizeOfInstrucaoAux)
            {
                case 8:
                    maiorNumero = Utils.MaiorNumero8BitsComplementoDe2;
                    menorNumero = Utils.MenorNumero8bitsComplementoDe2;
                    break;
                case 16:
                    maiorNumero = Utils.MaiorNumero16BitsComplementoDe2;
                    menorNumero = Utils.MenorNumero16bitsComplementoDe2;
                    break;
                case 32:
                    maiorNumero = Utils.MaiorNumero32BitsComplementoDe2;
                    menorNumero = Utils.MenorNumero32bitsComplementoDe2;
                    break;
                // Any width other than 8, 16 or 32 is judged with the 32-bit signed range.
                default:
                    maiorNumero = Utils.MaiorNumero32BitsComplementoDe2;
                    menorNumero = Utils.MenorNumero32bitsComplementoDe2;
                    break;
            }

            // Carry is set when the result reaches 2^width. Example: at width 8, a result of 256
            // sets it and 255 does not.
            if (valorResultadoOperacaoMatematica >= Math.Pow(2, sizeOfInstrucaoAux))
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY);
            }
            // Overflow is set when the result leaves the signed range of that width, above the
            // maximum or below the minimum.
            if (valorResultadoOperacaoMatematica > maiorNumero)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_OVERFLOW);
            }
            if (valorResultadoOperacaoMatematica < menorNumero)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_OVERFLOW);
            }
            // Zero and sign are checked independently of carry and overflow, so several flags can
            // be set at once.
            if (valorResultadoOperacaoMatematica == 0)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO);
            }
            if (valorResultadoOperacaoMatematica < 0)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL);
            }
        }



        /// <summary>
        /// Same rules as the long overload, for results that need BigInteger, such as products and
        /// quotients.
        /// </summary>
        public static void RegistraFlagsDeOperacoesMatematicas(BigInteger valorResultadoOperacaoMatematica) // Método de registro de flags de operações matemáticas.
        {

            if (VM.Inst().IP.valor >= VM.Inst().capacityBitsInstrucions.Count)
            {
                return;
            }
            int sizeOfInstrucaoAux = VM.Inst().capacityBitsInstrucions[(int)VM.Inst().IP.valor];
            BigInteger maiorNumero = 0;
            BigInteger menorNumero = 0;
            switch (sizeOfInstrucaoAux)
            {
                case 8:
                    maiorNumero = Utils.MaiorNumero8BitsComplementoDe2;
                    menorNumero = Utils.MenorNumero8bitsComplementoDe2;
                    break;
                case 16:
                    maiorNumero = Utils.MaiorNumero16BitsComplementoDe2;
                    menorNumero = Utils.MenorNumero16bitsComplementoDe2;
                    break;
                case 32:
                    maiorNumero = Utils.MaiorNumero32BitsComplementoDe2;
                    menorNumero = Utils.MenorNumero32bitsComplementoDe2;
                    break;
                default:
                    maiorNumero = Utils.MaiorNumero32BitsComplementoDe2;
                    menorNumero = Utils.MenorNumero32bitsComplementoDe2;
                    break;
            }

            // The cast keeps the comparison in BigInteger. 2^width is exact in a double for widths
            // up to 53.
            if (valorResultadoOperacaoMatematica >= (BigInteger) Math.Pow(2, sizeOfInstrucaoAux))
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY);
            }
            if (valorResultadoOperacaoMatematica > maiorNumero)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_OVERFLOW);
            }
            if (valorResultadoOperacaoMatematica < menorNumero)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_OVERFLOW);
            }
            if (valorResultadoOperacaoMatematica == 0)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO);
            }
            if (valorResultadoOperacaoMatematica < 0)
            {
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL);
            }
        }
    }
}
