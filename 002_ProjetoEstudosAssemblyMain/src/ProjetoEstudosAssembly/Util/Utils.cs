/*
 * Provides the program's bit, binary-string, two's complement and saturation helpers, and moves
 * integers, floats, doubles, strings and BigDecimal values between .NET types and the byte array
 * VM.memory. The integer writers that index VM.memory directly store the low byte first at adress
 * and each next byte at the following index. The matching readers rebuild the value by summing
 * bytes times powers of 256, so writing and reading one width at one address gives back the
 * value's low bits. Signed readers reinterpret the unsigned bytes through sbyte, short, int or
 * long casts. A BigDecimal takes 16 bytes: an 8-byte mantissa, a 4-byte exponent and a 4-byte
 * sign. The nested Testes suite exercises these helpers, and binary strings here always put bit 0
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Text;
using ExtendedNumerics;
using parser;
using ProjetoEstudosAssembly.Main;
using static ProjetoEstudosAssembly.Util.Utils;

namespace ProjetoEstudosAssembly.Util
{
    public class Utils
    {
        public const int byteSize = 8;
        public const int wordSize = 16;
        public const int intSize = 32;

        /// <summary>
        /// Arquivo separado de testes, para nao sobrecarregar
        /// </summary>
        public class Testes : SuiteClasseTestes
        {
            /// <summary>
            /// Most cases below print values and block on Console.ReadLine, so they need someone at
            /// the console to press Enter. The rest check their results with assercao.IsTrue.
            /// </summary>
            public Testes() : base("testes de funcoes utilitarias") { }

            public void TesteConversaoDeDoubleNumeros(AssercaoSuiteClasse assercao)
            {
                double numeroDouble = 1.1;

                // The double's eight bytes go to VM.memory indices 0 through 7 in BitConverter
                // order. The read on the next line takes the same eight bytes back, so both
                // printed values should match.
                FromNumberDOUBLEToMemory(numeroDouble, 0);
                double doubleConvertido = FromMemoryToNumberDOUBLE(0);

                Console.WriteLine($"numero inicial:  {numeroDouble}");
                Console.WriteLine($"numero final:    {doubleConvertido}");
                Console.WriteLine("press enter to end the cenary");

                Console.ReadLine();
            }

            public void TestesMemoryBigDecimal(AssercaoSuiteClasse assercao)
            {
                BigDecimal bdecimal = new BigDecimal(1000);
                BigDecimal bdecimal2 = -10000.555;
                // -10000.555 goes into the 16-byte BigDecimal layout at 500..515 as mantissa,
                // exponent and sign. FromMemoryToBigDecimal rebuilds it by scaling the mantissa by
                // ten once per unit of exponent and then applying the sign.
                FromBigDecimalToMemory(bdecimal2, 500);
                BigDecimal bdecimal3 = FromMemoryToBigDecimal(500);

                Console.WriteLine($"numero inicial:  {bdecimal2}  ");
                Console.WriteLine($"numero final:    {bdecimal3}");
                Console.WriteLine();

                // 1000 is written as the four bytes E8 03 00 00, overwriting the start of the
                // BigDecimal block at 500, so the dword read back is 1000.
                FromDWordBigDecimalToMemory(bdecimal, 500);
                int dword = (int)FromMemoryToDWord(500);
                Console.WriteLine($"dword inicial:  {bdecimal}  ");
                Console.WriteLine($"dword final:    {dword}");
                Console.WriteLine();

                // The word writer stores E8 03 at 500 and 501; the next two bytes still hold the
                // zeros left by the dword write.
                FromWordBigDecimalToMemory(bdecimal, 500);
                int word = (int)FromMemoryToWord(500);
                Console.WriteLine($"word inicial:  {bdecimal}  ");
                Console.WriteLine($"word final:    {word}");
                Console.WriteLine();

                FromQuadWordBigDecimalToMemory(bdecimal, 700);
                BigInteger qword = FromMemoryToQWord(500);
                Console.WriteLine($"qword inicial:  {bdecimal}  ");
                Console.WriteLine($"qword final:    {qword}");
                Console.WriteLine();

                bdecimal = 127;
                // 127 is stored as the single byte 0x7F and reads back as 127 through the sbyte
                // cast; 128 would be stored as 0x80 and read back as -128.
                FromByteBigDecimalToMemory(bdecimal, 800);
                int bytes = (int)FromMemoryToByteSigned(800);
                Console.WriteLine($"byte inicial:  {bdecimal}  ");
                Console.WriteLine($"byte final:    {bytes}");
                Console.WriteLine();

                Console.WriteLine("press enter to terminate the test");
                Console.ReadLine();
            }

            public void TestesBigDecimalFracionarioComoGuardarNaMemoria(AssercaoSuiteClasse assercao)
            {
                // Prints how the library splits this integer into mantissa, exponent and decimal
                // places; FromBigDecimalToMemory keeps only the mantissa and exponent of such a
                // split, plus a sign.
                BigDecimal numDecimal = 10000555550000000;
                int expoente = numDecimal.Exponent;
                int fracao = numDecimal.DecimalPlaces;
                BigInteger mantissa = numDecimal.Mantissa;

                Console.WriteLine($"numero:    {numDecimal}");
                Console.WriteLine($"mantissa:  {mantissa}");
                Console.WriteLine($"fracao:    {fracao}");
                Console.WriteLine($"expoente:  {expoente}");
                Console.WriteLine();
                Console.WriteLine();
                Console.WriteLine("fracao é o numero de digitos apos a direita do operador ponto!");
                Console.WriteLine("pressione enter para terminar o teste visual");
                Console.ReadLine();
            }

            public void TestesFromMemory(AssercaoSuiteClasse assercao)
            {
                // -100 is written and read back at several widths: as a qword it is 9C followed by
                // seven FF bytes, as a byte 9C, as a dword 9C FF FF FF, and each signed reader
                // turns its bytes back into -100.
                int valor = -100;
                FromQwordToMemory(valor, 100);
                BigInteger valor1 = FromMemoryToQwordSigned(100);
                Console.WriteLine();
                Console.WriteLine("qword: ");
                Console.WriteLine($"inicial: {valor}");
                Console.WriteLine($"final:   {valor1}");

                FromBytesToMemory(valor, 100);
                BigInteger valor2 = FromMemoryToByteSigned(100);
                Console.WriteLine();
                Console.WriteLine("byte: ");
                Console.WriteLine($"inicial: {valor}");
                Console.WriteLine($"final:   {valor2}");

                FromDWordToMemory(valor, 100);
                valor2 = FromMemoryToDWordSigned(100);
                Console.WriteLine();
                Console.WriteLine("dword: ");
                Console.WriteLine($"inicial: {valor}");
                Console.WriteLine($"final:   {valor2}");

                FromWordToMemory((BigInteger)valor, 1000);
                valor2 = FromMemoryToWordSigned(1000);
                Console.WriteLine();
                Console.WriteLine("dword: ");
                Console.WriteLine($"inicial: {valor}");
                Console.WriteLine($"final:   {valor2}");

                Console.WriteLine("press ENTER to end the test");
                Console.ReadLine();
            }

            public void TestesCleanSetBits(AssercaoSuiteClasse assercao)
            {
                long valorABateria = -5;
                int numberBit = 0;
                // The one-argument converter prints -5 as the digits of 5, "101", so qtdBits is 3
                // for every later print in this case.
                string numeroBinarioInicio = ConversaoDecimalParaBinario(valorABateria);
                int qtdBits = numeroBinarioInicio.Length;

                // ClearBit XORs bit 0, so -5 (...11111011) becomes -6 (...11111010).
                long valorZerado = ClearBit(valorABateria, numberBit, qtdBits);

                Console.WriteLine();
                Console.WriteLine();
                Console.WriteLine($"Float80bits:        {valorABateria}");
                Console.WriteLine($"inicial bin:   {numeroBinarioInicio}");
                Console.WriteLine($"final bin:     {ConversaoDecimalParaBinario(valorZerado, qtdBits)}");
                Console.WriteLine();
                Console.WriteLine();

                //Operador exclusive or (xor):    1 xor 0 = 1;   0 xor 0 = 0;  0 xor 1 = 1; 1 xor 1 = 0  -  apenas retorna verdadeiro quando os dois valores comparados são diferentes!
                long mask = (long)Math.Pow(2, numberBit);
                // This repeats ClearBit's XOR inline, so result equals valorZerado, and the 3-bit
                // prints of -5 and -6 show the digits of 5 and 6: "101" and "011".
                long result = mask ^ valorABateria;

                Console.WriteLine();
                Console.WriteLine($"Float80bits:             {valorABateria}");
                Console.WriteLine($"Float80bits Begin:       {ConversaoDecimalParaBinario(valorABateria, qtdBits)}");
                Console.WriteLine($"Float80bits End:         {ConversaoDecimalParaBinario(result, qtdBits)}");
                Console.WriteLine($"bit to clear:       {ConversaoDecimalParaBinario(mask, qtdBits)}");

                Console.WriteLine("press enter to end test");
                Console.ReadLine();
            }

            public void TestesGetBits(AssercaoSuiteClasse assercao)
            {
                string numeroBinario = "10101010";
                // The first character is read as bit 0, so "10101010" is 1 + 4 + 16 + 64 = 85, and
                // numeroBinario[i] is the expected value of bit i.
                long valor = ConversaoBinarioParaDecimal(numeroBinario);

                Console.WriteLine($"valor em bits: {numeroBinario}");
                for (int i = 0; i < 8; i++)
                {
                    Console.WriteLine($"bit {i}: {GetBit(valor, i, 8)}, esperado: {numeroBinario[i]}");
                }

                Console.WriteLine("pressione enter para terminar o cenario.");
            }

            public void TesteMascara(AssercaoSuiteClasse assercao)
            {
                Console.WriteLine($"mask {16}: {32}");
                // Mask(16, 32) is 0xFFFF; printed 32 bits wide with bit 0 first, it shows sixteen
                // 1s followed by sixteen 0s.
                Console.WriteLine(ConversaoDecimalParaBinario(Mask(16, 32), 32));
                Console.WriteLine("pressione ENTER para teminar");
                Console.ReadLine();
            }
            public void TesteWordSigned(AssercaoSuiteClasse assercao)
            {
                int valor = -15;
                int valorOriginal = valor;
                // With 16 bits the long overload gives 2^16 - (-15) = 65551. Applying it again
                // gives 65536 - 65551 = -15, so decodificado returns to valor.
                int codificado = (int)ConversaoComplementoDe2(valor, 16);
                int decodificado = (int)ConversaoComplementoDe2(codificado, 16);

                Console.WriteLine($"valor:       {valor}:  {ConversaoDecimalParaBinario(valor)}");
                Console.WriteLine($"valor volta: {decodificado}:  {ConversaoDecimalParaBinario(decodificado)}");
                Console.WriteLine("pressione enter para terminar o cenario.");
                Console.ReadLine();
            }

            public void TesteOperationSaturation(AssercaoSuiteClasse assercao)
            {
                // 256 is above the 8-bit unsigned limit 255 and is clamped to it; 5 lies inside
                // 0..255 and passes through unchanged.
                int valor = 256;
                int resultado = (int)OperationUnsignedSaturation(valor, 8);

                assercao.IsTrue(resultado == 255);
                valor = 5;
                resultado = (int)OperationUnsignedSaturation(valor, 8);

                assercao.IsTrue(resultado == 5);
                valor = 129;
                // 129 clamps down to 127, -129 below clamps up to -128, and 1 is left as it is.
                resultado = (int)OperationSignedSaturation(valor, 8);

                // The 8-bit limits are -128 and 127.
                assercao.IsTrue(resultado == 127);
                valor = -129;
                resultado = (int)OperationSignedSaturation(valor, 8);

                assercao.IsTrue(resultado == -128);
                valor = 1;
                resultado = (int)OperationSignedSaturation(valor, 8);

                assercao.IsTrue(resultado == 1);
            }



            public void TesteMascaraBits(AssercaoSuiteClasse assercao)
            {
                // Bits 4 and 5 give (2 << 5) - 1 = 63, which the shifts by 4 turn into 48; that
                // prints as "00001100" with bit 0 first.
                long valor = GetMaskIntervals(4, 5, 8);
                Console.WriteLine($"valor encontrado: {ConversaoDecimalParaBinario(valor, 8)} ");
                Console.WriteLine("tecle ENTER para finalizar este cenario");
                Console.ReadLine();
            }

            public void TesteConversaoBinarioParaDecimal(AssercaoSuiteClasse assercao)
            {
                // The strings are read with the first character as bit 0, so valorlow is 0xFF00 =
                // 65280 and valorhigh is 0x00FF = 255.
                long valorlow = ConversaoBinarioParaDecimal("0000000011111111");
                long valorhigh = ConversaoBinarioParaDecimal("1111111100000000");
                long o32bits1low = ConversaoBinarioParaDecimal("00000000111111111111111111111111");
                long o32bits1high = ConversaoBinarioParaDecimal("11111111000000001111111111111111");
                long o16bits1low = ConversaoBinarioParaDecimal("00000000000000001111111111111111");
                long o16bits1high = ConversaoBinarioParaDecimal("11111111111111110000000000000000");


                // Each OR fills in the other byte, so both results are 65535 and both print as
                // sixteen 1s.
                long resultLow = valorlow | 255;
                string resultado_erradolow = ConversaoDecimalParaBinario(resultLow);

                long resultHigh = valorhigh | 65280;
                string resultado_erradohigh = ConversaoDecimalParaBinario(resultHigh);

                Console.WriteLine($"numero resultado low:  {resultado_erradolow}");
                Console.WriteLine($"numero resultado high: {resultado_erradohigh}");
                Console.WriteLine("PRESS ENTER to terminar o teste");
                Console.ReadLine();
            }


            public void TesteObterValorLowHigh(AssercaoSuiteClasse assercao)
            {
                long value = 256;
                // For 256, (256 << 8) is 65536, so high is 65536 >> 16 = 1 and low is 0xFF & 256 =
                // 0; nothing is printed or asserted.
                long high = (value << 8) >> 16;
                long low = 0xFF & ((value << 8) >> 8);
            }

            public void TesteOperacoesSetBit(AssercaoSuiteClasse assercao)
            {
                string valorBinario = "10000001";

                long valor1 = ConversaoBinarioParaDecimal(valorBinario);

                // "10000001" is 129 whichever end is bit 0. Setting bit 1 gives 131, and bit 0 is
                // already set, so both GetBit checks see 1.
                assercao.IsTrue(GetBit(SetBit((int)valor1, 1), 1, 8) == 1, "Set Bit(1)");
                assercao.IsTrue(GetBit(SetBit((int)valor1, 0), 0, 8) == 1, "Set Bit(0)");
            }

            public void TesteOperacoesBit(AssercaoSuiteClasse assercao)
            {
                string valorBinario = "10000001";

                long valor1 = ConversaoBinarioParaDecimal(valorBinario);

                // 129 has bits 0 and 7 set and bit 1 clear, which these three assertions check.
                assercao.IsTrue(GetBit(valor1, 1, valorBinario.Length) == 0, "teste para obter o bit 1 de:  " + valorBinario);
                assercao.IsTrue(GetBit(valor1, valorBinario.Length - 1, valorBinario.Length) == 1, "teste para obter o bit mais alto de:  " + valorBinario);
                assercao.IsTrue(GetBit(valor1, 0, valorBinario.Length) == 1, "teste para obter bit 0 de: " + valorBinario);

            }

            public void TesteSearchWords(AssercaoSuiteClasse assercao)
            {
                string[] umLine = { "byte", "ptr", "by" };
                string line = "AX byte ptr by";
                string line1 = "AX dword ptr by";
                string line2 = "dword ptr by";
                char[] separadores = { ' ' };

                // For "AX byte ptr by" the pieces are AX, byte, ptr, by. byte at 1 and ptr at 2
                // differ by one, and so do ptr at 2 and by at 3, so the search succeeds. The other
                // two lines have no byte and fail.
                assercao.IsTrue(SearchWords(line, umLine, separadores), "teste para procura validado");
                assercao.IsTrue(!SearchWords(line1, umLine, separadores), "teste para procura invalidado 1");
                assercao.IsTrue(!SearchWords(line2, umLine, separadores), "teste para procura invalidado 2");
            }
        }



        //#############################VALORES SINTETIZADOS ###########################################


        /// <summary>
        /// complemento de 2 negativo nunca pode ser suprido, uma vez que 
        /// o menor número negativo permitido em 8bits por exemplo é:
        /// -(8bits)
        /// lembrando que por causa do 0, devemos somar 1 no final
        /// </summary>
        public static BigInteger MenorNumero32bitsComplementoDe2 = -(BigInteger)Math.Pow(2, 32) / 2;
        /// <summary>
        /// Math.Pow(2, 32) / 2 - 1 is 2147483647 and the field above it is -2147483648; the 16- and
        /// 8-bit pairs below give -32768..32767 and -128..127.
        /// </summary>
        public static BigInteger MaiorNumero32BitsComplementoDe2 = (BigInteger)Math.Pow(2, 32) / 2 - 1;

        public static BigInteger MenorNumero16bitsComplementoDe2 = -(BigInteger)Math.Pow(2, 16) / 2;
        public static BigInteger MaiorNumero16BitsComplementoDe2 = (BigInteger)Math.Pow(2, 16) / 2 - 1;

        public static BigInteger MenorNumero8bitsComplementoDe2 = -(BigInteger)Math.Pow(2, 8) / 2;
        public static BigInteger MaiorNumero8BitsComplementoDe2 = (BigInteger)Math.Pow(2, 8) / 2 - 1;



        //mascaras para word de 8bits  
        public static BigInteger mascaraTo16BitsFrom8BitsLOW    = (BigInteger)ConversaoBinarioParaDecimal(  "0000000011111111"  );
        /// <summary>
        /// ConversaoBinarioParaDecimal reads the first character as bit 0, so the LOW string above
        /// yields 0xFF00 and this HIGH one yields 0x00FF.
        /// </summary>
        public static BigInteger mascaraTo16BitsFrom8BitsHIGH   = (BigInteger)ConversaoBinarioParaDecimal(  "1111111100000000"  );


        /// <summary>
        /// Read the same way, this string gives 0xFFFFFF00 and the one on the next line gives
        /// 0xFFFF00FF.
        /// </summary>
        public static BigInteger mascaraTo32BitsFrom8BitsLOW    = (BigInteger)ConversaoBinarioParaDecimal(  "00000000111111111111111111111111"  );
        public static BigInteger mascaraTo32BitsFrom8BitsHIGH   = (BigInteger)ConversaoBinarioParaDecimal(  "11111111000000001111111111111111"  );

        /// <summary>
        /// These two give 0xFFFF0000 and 0x0000FFFF respectively.
        /// </summary>
        public static BigInteger mascaraTo32BitsFrom16BitsLOW   = (BigInteger)ConversaoBinarioParaDecimal(  "00000000000000001111111111111111" );
        public static BigInteger mascaraTo32BitsFrom16BitsHIGH  = (BigInteger)ConversaoBinarioParaDecimal(  "11111111111111110000000000000000" );

        public static BigInteger mascaraTo64BitsFrom32BitsLOW   = (BigInteger)ConversaoBinarioParaDecimal(  "0000000000000000000000000000000011111111111111111111111111111111" );
        public static BigInteger mascaraTo64BitsFrom32BitsHIGH  = (BigInteger)ConversaoBinarioParaDecimal(  "1111111111111111111111111111111100000000000000000000000000000000" );

        /// <summary>
        /// Tests bit numberBit by ANDing with 2^numberBit. BigInteger AND sign-extends negatives,
        /// so a negative valor reports its two's complement bits: in -5 (...11111011), bit 2 is 0
        /// and bit 3 is 1.
        /// </summary>
        public static int GetBit(BigInteger valor, int numberBit, int qtdBits)
        {
            if ((valor & (BigInteger)Math.Pow(2, numberBit)) > 0)
                return 1;
            else
                return 0;
        }

        public static int SetBitSigned(int valor, int numberBit)
        {
            // The two's complement bits are set as they are, so -4 with bit 0 set returns -3.
            return SetBit(valor, numberBit);
        }

        public static int SetBit(int valor, int numberBit)
        {
            // ORs in 2^numberBit, so a bit that is already set stays set: 129 with bit 1 gives
            // 131.
            return valor | (int)Math.Pow(2, numberBit);
        }

        public static BigInteger SetBit(BigInteger valor, int numeroBit)
        {
            // Same OR on BigInteger, so bit numbers above 31 work as well.
            return valor | (BigInteger)Math.Pow(2, numeroBit);
        }

        public static BigInteger SetBitInt64(BigInteger valor, int numberBit, int valorBit)
        {
            // Only valorBit == 1 changes anything; any other value returns valor as it is, so this
            // method never clears a bit.
            if (valorBit == 1)
                return valor | (BigInteger)Math.Pow(2, numberBit);
            else
                return valor;
        }

        public static long ClearBit(long valor, int numberBit, int qtdBits)
        {
            // XOR inverts bit numberBit whatever its state: 5 (101) with bit 0 gives 4, and 4 with
            // bit 0 gives 5 again.
            long mask = (long)Math.Pow(2, numberBit);
            return mask ^ valor;
        }

        public static BigInteger ClearBit(BigInteger valor, int numberBit, int qtdBits)
        {
            BigInteger mask = (BigInteger)Math.Pow(2, numberBit);
            return mask ^ valor;
        }

        public static void SetBordersRegister(Register reg)
        {
            // 2^qtdBitsDoRegister - 1 keeps only the register's low bits. Because BigInteger AND
            // treats negatives as sign-extended two's complement, a 16-bit register holding -1
            // becomes 65535, and one holding 70000 becomes 4464.
            BigInteger mask = (BigInteger)Math.Pow(2, reg.qtdBitsDoRegister) - 1;
            reg.valor = reg.valor & mask;
        }

        public static BigInteger Clamp(BigInteger valorAtual, BigInteger min, BigInteger max)
        {
            // min is applied before max, so whenever min <= max the result lies in min..max.
            if (valorAtual < min)
                valorAtual = min;
            if (valorAtual > max)
                valorAtual = max;
            return valorAtual;
        }

        public static BigInteger Abs(BigInteger valor)
        {
            if (valor < 0)
                return -1 * valor;
            else
                return valor;
        }

        public static BigInteger OperationSignedSaturation(BigInteger valor, int qtdBits)
        {
            // The limits are -2^(n-1) and 2^(n-1) - 1. For 8 bits that is -128 and 127.
            BigInteger minimo = -(BigInteger)Math.Pow(2, qtdBits - 1);
            BigInteger maximo = (BigInteger)Math.Pow(2, qtdBits - 1) - 1;
            return Clamp(valor, minimo, maximo);
        }

        public static BigInteger OperationUnsignedSaturation(BigInteger valor, int qtdBits)
        {
            BigInteger minimo = 0;
            // 2^qtdBits - 1 is computed in double and cast to long, giving 255 for 8 bits; 256
            // then clamps to 255 and any negative value to 0.
            BigInteger maximo = (long)(Math.Pow(2, qtdBits) - 1);
            return Clamp(valor, minimo, maximo);
        }

        /// <summary>
        /// Este método é um pouco diferente, não se baseia apenas 
        /// nos bits desativados para a direita, se reflete também no conceito
        /// da esquerda
        /// </summary>
        /// <param name="bitMin">a partir da direita menos significativo</param>
        /// <param name="bitMax">a partir da direita maior significativo</param>
        /// <returns>um modelo de mascara</returns>
        public static long GetMaskIntervals(int bitMin, int bitMax, int qtdBits)
        {
            // (2 << bitMax) - 1 sets bits 0..bitMax, and the right-then-left shift by bitMin
            // clears the bits below bitMin. For bitMin 4 and bitMax 5 this gives 63, then 48,
            // binary 110000.
            long mask = ((2 << bitMax) - 1) >> bitMin << bitMin;
            return mask;
        }

        /// <summary>
        /// Dado uma determinada frase, representada por words em uma string array.
        /// Estas words deverão estar na sequencia, separados por , ou espaço
        /// </summary>
        /// <param name="source">a frase de procura</param>
        /// <param name="words">as palavras a serem procuradas</param>
        /// <param name="separadores">os separadores, atualmente -  ,  e espaço estão sendo utilizadas</param>
        /// <returns>true se as palavras foram encontradas</returns>
        public static bool SearchWords(string source, string[] words, char[] separadores)
        {
            // Split keeps empty pieces, so two separators in a row leave an empty string between
            // them, and it takes up a position.
            string[] origens = source.Split(separadores);

            // More words than pieces can't all sit side by side, so the search stops here.
            if (origens == null || origens.Length == 0 || words.Length > origens.Length)
                return false;

            List<string> origens1 = origens.ToList();

            int index1E2;
            int index2E2;
            // Each pass looks up words[i] and words[i + 1] and needs the second found right after
            // the first. Later passes start their searches at the positions found in the pass
            // before.
            for (int i1E1 = 0, i2E2 = 0, i = 0; i < words.Length - 1; i++)
            {
                index1E2 = origens1.IndexOf(words[i], i1E1);
                index2E2 = origens1.IndexOf(words[i + 1], i2E2);
                if (index1E2 == -1 || index2E2 == -1)
                    return false;

                if ((index2E2 - index1E2) != 1)
                    return false;

                i1E1 = index1E2;
                i2E2 = index2E2;
            }

            return true;
        }

        /// <summary>
        /// Numeros em binario são organizados da direita para a esquerda, desta forma:
        /// ob1011011
        /// em decimal: 91
        /// </summary>
        /// <param name="numeroBinario">o valor binario a ser convertido, apenas do tipo string!</param>
        /// <returns>o valor binario em decimal</returns>
        public static long ConversaoBinarioParaDecimal(string numeroBinario)
        {
            /*binario: 100
             *
             * 
             * 1º - numeroDecimal: 1 + 0
             * 2º - numeroDecimal: 1 + 0 + 0 = 1
             * 
             * 
             * 5
             * 5 / 2 = 2 ( decimal eh desprezado) because int number is not decimal
             * 2 / 2 = 1
             */
            long true_or_false = 1; // or -> 1
            long numeroDecimal = 0;
            // Character i adds 2^i when it is '1', so the first character is bit 0: "110" is 1 + 2
            // = 3 and "011" is 6. Any character other than '1' counts as 0.
            for (int i = 0; i < numeroBinario.Length; i++)
            {
                if (numeroBinario[i] == '1')
                {
                    numeroDecimal += true_or_false;
                }
                //but one bit after per cycle of loop, on second bit 2^1 = 2, etc....
                true_or_false *= 2;
            }
            return numeroDecimal;
        }

        /// <summary>
        /// Converte um numero decimal para sua representacao binaria, atencao
        /// para um decimal com valor 10, teremos o resultado correto, porem na ordem inversa
        /// a que nos acostumamos.
        /// 
        /// o motivo eh que por padrao, o numero binario é ordenado da direita para a esquerda,
        /// sendo assim o bit 0, o primeiro a ser preenchido eh o mais a direita
        /// </summary>
        /// <returns>string contendo o valor em binario</returns>
        public static string ConversaoDecimalParaBinario(BigInteger numeroDecimal)
        {
            string resultado = "";
            // A negative input is replaced by ~n + 1, which equals -n, so -5 produces the digits
            // of 5.
            if (numeroDecimal < 0)
            {
                return ConversaoDecimalParaBinario(ConversaoComplementoDe2(numeroDecimal));
            }

            // Digits come out lowest first, so 6 gives "011". Zero gives an empty string because
            // the loop never runs.
            while (numeroDecimal > 0)
            {
                BigInteger restoDivisao = numeroDecimal % 2;
                if (restoDivisao == 0)
                    resultado += "0";
                else
                    resultado += "1";

                //2 = base binaria
                numeroDecimal /= 2;
            }
            return resultado;
        }

        public static string ConversaoDecimalParaBinario(BigInteger numeroDecimal, int qtdBits)
        {
            string resultado = "";
            if (numeroDecimal < 0)
            {
                return ConversaoDecimalParaBinario(ConversaoComplementoDe2(numeroDecimal), qtdBits);
            }

            // Always emits exactly qtdBits digits, bit 0 first: 5 with 8 bits gives "10100000",
            // and bits at or above qtdBits are dropped.
            for (int i = 0; i < qtdBits; i++)
            {
                BigInteger restoDivisao = numeroDecimal % 2;
                if (restoDivisao == 0)
                    resultado += "0";
                else
                    resultado += "1";

                //2 = base binaria
                numeroDecimal /= 2;
            }
            return resultado;
        }

        public static BigInteger ConversaoComplementoDe2(BigInteger numero)
        {
            // ~n + 1 is two's complement negation on BigInteger, so the result is -numero: 5 gives
            // -5.
            return ~numero + 1;
        }

        public static long ConversaoComplementoDe2(long numero, int qtdBits) 
        {
            // This is (2 << (qtdBits - 1)) - numero, that is 2^qtdBits - numero for widths up to
            // 31. With 16 bits, 5 gives 65531, the unsigned pattern of -5, and applying it again
            // gives 5.
            long resultado = ((2 << (qtdBits - 1)) - 1) - numero + 1;
            return resultado;
        }
        public static BigInteger ConversaoComplementoDe2(BigInteger numero, int qtdBits)
        {
            // This is the long overload's result minus 2^qtdBits, which simplifies to -numero. The
            // shifts are done on BigInteger, so 32 and 64 bits give -numero too.
            BigInteger resultado = ((BigInteger.One << qtdBits) - 1) - numero + 1 - (BigInteger.One << qtdBits);
            return resultado;
        }

        public static BigInteger ConversaoComplementoDe1(BigInteger numero)
        {
            // ~numero equals -numero - 1: 5 gives -6 and 0 gives -1.
            return ~numero;
        }


        //############################### CONVERSAO PARA BYTES DENTRO DA MEMORIA ####################


        public static long FromFloatToDWord(float numero)
        {
            // The cast truncates toward zero: 3.9f gives 3 and -3.9f gives -3.
            return (long)numero;
        }

        public static BigInteger FromDoubleToQuadWord(double numero)
        {
            byte[] bytes = BitConverter.GetBytes(numero);
            BigInteger grau = 1;
            BigInteger resultado = 0;

            // The bytes are summed with weights 1, 256, 256^2 and so on, so the first byte from
            // BitConverter is the lowest. The result is between 0 and 2^64 - 1; on a little-endian
            // machine 1.0 gives 0x3FF0000000000000, its IEEE 754 bit pattern.
            for (int i = 0; i < bytes.Length; i++)
            {
                resultado += bytes[i] * grau;
                grau *= 256;
            }

            return resultado;
        }

        //########### FACIL CONVERSAO EM MEMORIA ####################
        /// <summary>
        /// converte os 8 bytes de um valor double para memoria, needs Registers.Inst() ja instanciado,
        /// o valor double eh extraido da mesma forma em que a funcao FromMemoryToNumberDOUBLE:
        /// 
        /// double valorExtraido = BitConverter.ToDouble(bytes[],0);
        /// onde o indice 0 é o primeiro byte lido em memoria e o indice 7 é o octavo byte na memoria
        /// </summary>
        public static void FromNumberDOUBLEToMemory(double numero, long adress)
        {
            //Get the bytes representation
            byte[] bytes = BitConverter.GetBytes(numero);

            for (int i = 0; i < bytes.Length; i++)
            {
                VM.memory[adress + i] = bytes[i];
            }
        }

        public static void FromNumberDOUBLEToMemory(double numero, BigInteger adress)
        {
            //Get the bytes representation
            byte[] bytes = BitConverter.GetBytes(numero);

            for (int i = 0; i < bytes.Length; i++)
            {
                // Same as the long overload once adress is cast to long.
                VM.memory[(long)adress + i] = bytes[i];
            }
        }

        public static double FromMemoryToNumberDOUBLE(long adress)
        {

            byte[] word = new byte[8];
            // Reads the eight bytes that FromNumberDOUBLEToMemory writes, in the same order.
            for (int i = 0; i < 8; i++)
            {
                word[i] = VM.memory[adress + i];
            }

            double resultado = BitConverter.ToDouble(word, 0);
            return resultado;
        }

        /// <summary>
        /// read the last value of float that was write on QWORD, de need Register instance.
        /// </summary>
        public static float FromMemoryToNumberFloat(long adress)
        {
            // Reads four bytes, the number of bytes FromNumberFloatToMemory writes.
            byte[] word = new byte[4];
            for (int i = 0; i < word.Length; i++)
            {
                word[i] = VM.memory[adress + i];
            }

            float resultado = BitConverter.ToSingle(word, 0);
            return resultado;
        }

        public static float FromMemoryToNumberFloat(BigInteger adress)
        {
            byte[] word = new byte[4];
            for (int i = 0; i < word.Length; i++)
            {
                word[i] = VM.memory[(long)adress + i];
            }

            float resultado = BitConverter.ToSingle(word, 0);
            return resultado;
        }

        public static void FromStringToMemory(string tex, BigInteger adress)
        {
            // Each char is cast to byte, which keeps the low 8 bits of its UTF-16 code unit. One
            // byte is written per char, and no terminator follows.
            for (int i = 0; i < tex.Length; i++)
            {
                VM.memory[(long)adress + i] = (byte)tex[i];
            }
        }


        public static void FromStringNumberToMemory(string tex, BigInteger adress)
        {
            for (int i = 0; i < tex.Length; i++)
            {
                // Each character is parsed as its own decimal digit, so "123" stores bytes 1, 2
                // and 3; a non-digit character makes byte.Parse throw FormatException.
                VM.memory[(long)adress + i] = byte.Parse(tex[i].ToString());
            }
        }

        public static void FromBigDecimalToMemory(BigDecimal numero, BigInteger adress)
        {
            //armazenamos o sinal do numero
            bool negativo = false;

            //armazenar a qtd de digitos na fracao do numero
            int exponent = numero.Exponent;

            // The sign is removed before the mantissa is taken, so the stored mantissa is a
            // magnitude and the sign gets its own field. Zero is stored with sign 1.
            if (numero < 0)
            { negativo = true; numero *= -1; }

            // Only the mantissa is stored, as 8 little-endian bytes. A mantissa of 2^64 or more
            // loses its upper part.
            numero = numero.Mantissa;

            // Eight bytes of the mantissa, low first. Taking WholeValue after each division drops
            // the fraction, so a mantissa of 1000 stores E8 03 followed by six zero bytes.
            for (int i = 0; i < 8; i++)
            {
                byte restoDivisao = (byte)(int)(numero % 256);
                VM.memory[(long)adress + i] = restoDivisao;
                numero = numero.WholeValue / 256;
                numero = numero.WholeValue;
            }

            // The exponent fills bytes 8..11 and the sign, 1 or -1, fills bytes 12..15, so the
            // value spans 16 bytes from adress; FromMemoryToBigDecimal reads the same offsets.
            FromDWordToMemory((BigInteger)exponent, (long)adress + sizeof(double));


            int sinal = 0;
            if (negativo) sinal = -1;
            else sinal = 1;

            FromDWordToMemory((BigInteger)sinal, (long)adress + sizeof(double) + sizeof(Int32));
        }

        /// <summary>
        /// Rounds to the nearest integer, ties to even: 2.5 gives 2, 2.75 gives 3 and -2.75 gives
        /// -3. The magnitude is rounded, because the library rounds negative values toward zero.
        /// </summary>
        public static BigInteger ArredondaParaInteiro(BigDecimal numero)
        {
            return numero < 0 ? -BigDecimal.Round(-numero, RoundingStrategy.ToEven) : BigDecimal.Round(numero, RoundingStrategy.ToEven);
        }

        /// <summary>
        /// read the last value of BigDecimal that was write on QWORD
        /// </summary>
        public static BigDecimal FromMemoryToBigDecimal(long adress)
        {
            BigDecimal grau = 1;
            BigDecimal valor = 0;
            // Bytes 0..7 are summed low first into the mantissa, matching how
            // FromBigDecimalToMemory wrote it.
            for (int i = 0; i < 8; i++)
            {
                valor += VM.memory[adress + i] * grau;
                grau *= 256;
            }

            int exponent = (int)FromMemoryToDWordSigned(adress + sizeof(double));

            if (exponent != 0)
            {
                // The value is multiplied by 10 for each unit of a positive exponent and divided
                // for a negative one: 10000 stored with mantissa 1 and exponent 4 comes back as 10000.
                int qtdOperationFrac1Size = Math.Abs(exponent);

                for (int i = 0; i < qtdOperationFrac1Size; i++)
                {
                    if (exponent > 0) valor *= 10;
                    else valor /= 10;
                }
            }

            // A sign field below zero negates the result; the writer stores only 1 or -1 in this
            // field.
            int sinal = (int)FromMemoryToDWordSigned(adress + sizeof(double) + sizeof(Int32));

            //aplicar o sinal
            if (sinal < 0)
                valor *= -1;

            return valor;
        }

        /// <summary>
        /// convert os 8 Bytes de um BigDecimal que contem um determinado Double para uma QWORD.
        /// </summary>
        public static long ConverBigDecimalIntoQWord(BigDecimal numero)
        {
            long parteSuperior = 0;
            long grau = 1;

            numero = numero.WholeValue;

            // Only the integer part is rebuilt, from its low eight bytes taken low first: 1000.7
            // gives 232 + 3 * 256 = 1000.
            for (int i = 0; i < 8; i++)
            {
                parteSuperior += ((int)(numero % 256)) * grau;
                grau *= 256;
                numero /= 256;
                numero = numero.WholeValue;
            }

            return parteSuperior;
        }

        public static void FromQuadWordBigDecimalToMemory(BigDecimal qword, long adress)
        {
            // Only the integer part is stored, as eight bytes low first: 1000 gives E8 03 and six
            // zero bytes.
            qword = qword.WholeValue;
            for (int i = 0; i < 8; i++)
            {
                // The modulo comes before the (int) cast, so any 64-bit value fits.
                VM.memory[adress + i] = (byte)(int)(qword % 256);
                qword = qword.WholeValue / 256;
                qword = qword.WholeValue;
            }
        }

        public static void FromByteBigDecimalToMemory(BigDecimal byteDecimal, long adress)
        {
            // The integer part is reduced modulo 256 before the byte cast, so 127 stores 0x7F and
            // 300 stores 44.
            byteDecimal = byteDecimal.WholeValue % 256;
            VM.memory[adress] = (byte)byteDecimal.WholeValue;
        }

        public static void FromDWordBigDecimalToMemory(BigDecimal dword, long adress)
        {
            dword = dword.WholeValue;
            BigDecimal decimal256 = new BigDecimal(256);

            // Four bytes of the integer part, low first: 1000 stores E8 03 00 00.
            for (int i = 0; i < 4; i++)
            {
                VM.memory[adress + i] = (byte)(dword.WholeValue % 256);
                dword /= decimal256;
                dword = dword.WholeValue;
            }
        }

        public static void FromWordBigDecimalToMemory(BigDecimal word, long adress)
        {
            word = word.WholeValue;
            BigDecimal decimal256 = new BigDecimal(256);

            // Two bytes, low first: 1000 stores E8 03, and any higher bytes are not written.
            for (int i = 0; i < 2; i++)
            {
                VM.memory[adress + i] = (byte)((int)word.WholeValue % 256);
                word /= decimal256;
                word = word.WholeValue;
            }
        }

        public static void FromWordBigDecimalToMemory(BigDecimal word, BigInteger adress)
        {
            word = word.WholeValue;
            BigDecimal decimal256 = new BigDecimal(256);

            // Same as the long-address overload.
            for (int i = 0; i < 2; i++)
            {
                VM.memory[(long)adress + i] = (byte)((int)word.WholeValue % 256);
                word /= decimal256;
                word = word.WholeValue;
            }
        }

        public static void FromNumberFloatToMemory(float number, long adress)
        {
            //Get the bytes representation
            byte[] bytes = BitConverter.GetBytes(number);

            // Writes the float's four bytes in BitConverter order, which is the order
            // FromMemoryToNumberFloat hands back to BitConverter.ToSingle.
            for (int i = 0; i < bytes.Length; i++)
            {
                VM.memory[adress + i] = bytes[i];
            }
        }

        public static void FromNumberFloatToMemory(float number, BigInteger adress)
        {
            //Get the bytes representation
            byte[] bytes = BitConverter.GetBytes(number);

            for (int i = 0; i < bytes.Length; i++)
            {
                VM.memory[(long)adress + i] = bytes[i];
            }
        }

        public static void FromByteSignedToMemory(BigInteger byt, long adress)
        {
            // Two's complement: -5 is stored as 0xFB, which FromMemoryToByteSigned reads as -5.
            VM.memory[adress] = (byte)(byt & 0xFF);
        }

        public static void FromByteUnsignedToMemory(byte byt, BigInteger adress)
        {
            VM.memory[(long)adress] = byt;
        }

        public static void FromWordToMemory(BigInteger word, BigInteger adress)
        {
            // The value is cut to its low 16 bits before SetMemory, so -100 is passed as 65436
            // (0xFF9C) and 70000 as 4464.
            VM.Inst().SetMemory((long)adress, (long)(word & 0xFFFF), 16);
        }
        public static void FromQwordToMemory(BigInteger qword, long adress)
        {
            // Two's complement, low byte first: the arithmetic shift keeps a negative value's sign.
            for (int i = 0; i < 8; i++)
            {
                VM.memory[adress + i] = (byte)(qword & 0xFF);
                qword >>= 8;
            }
        }
        public static void FromQwordToMemory(BigInteger qword, BigInteger adress)
        {
            // Casts the address to long and uses the long overload.
            FromQwordToMemory(qword, (long)adress);
        }


        public static void FromDoubleQWordToMemory(BigInteger dqword, long adress)
        {

            // Two's complement, low byte first.
            for (int i = 0; i < 16; i++)
            {
                // Sixteen iterations keep the low 128 bits; FromMemoryToDoubleQuadWord reads the
                // same bytes back as an unsigned value.
                VM.memory[adress + i] = (byte)(dqword & 0xFF);
                dqword >>= 8;
            }
        }

        /// <summary>
        /// converter todo e qualquer inteiro para o valor correspondente na memoria
        /// </summary>
        public static void FromDWordToMemory(BigInteger dword, long adress)
        {
            // Two's complement, which FromMemoryToDWordSigned and FromMemoryToBigDecimal read.
            for (int i = 0; i < 4; i++)
            {
                // -100 becomes 9C FF FF FF and 1 becomes 01 00 00 00; bits above the 32nd are
                // dropped.
                VM.memory[adress + i] = (byte)(dword & 0xFF);
                dword >>= 8;
            }
        }

        public static void FromBytesToMemory(BigInteger valor, long adress)
        {
            // Delegates to FromByteSignedToMemory, which keeps only the low 8 bits.
            FromByteSignedToMemory(valor, adress);
        }

        public static BigInteger FromMemoryToByteUNSIGNED(long adress)
        {
            // Reads one byte as 0..255: 0xFB gives 251.
            return (BigInteger)VM.memory[adress];
        }

        public static BigInteger FromMemoryToByteSigned(long adress)
        {
            // Two's complement: 0xFB reads as -5.
            return (sbyte)VM.memory[adress];
        }

        public static BigInteger FromMemoryToByteSigned(BigInteger adress)
        {
            return (sbyte)VM.memory[(long)adress];
        }

        public static BigInteger FromMemoryToDWordSigned(long adress)
        {
            // Two's complement: 0xFFFFFFFB reads as -5.
            return (int)(uint)FromMemoryToDWord(adress);
        }

        public static BigInteger FromMemoryToDWordSigned(BigInteger adress)
        {
            // Casts the address to long and uses the long overload.
            return FromMemoryToDWordSigned((long)adress);
        }

        public static BigInteger FromMemoryToWordSigned(long adress)
        {
            // Two's complement: 0xFFFB reads as -5. This matches FromWordToMemory.
            return (short)VM.Inst().GetMemory(adress, 16);
        }

        public static BigInteger FromMemoryToQwordSigned(long adress)
        {
            // FromMemoryToQWord returns 0..2^64 - 1, which always fits ulong. The long cast then
            // reinterprets the top bit, so 9C followed by seven FF bytes reads as -100.
            return (long)(ulong)FromMemoryToQWord(adress);
        }

        public static BigInteger FromMemoryToDoubleQuadWordSigned(long adress, int qtdBits)
        {
            BigInteger grau = 1;
            BigInteger valor = 0;
            // Sums qtdBits / 8 bytes low first, so the result is never negative: 128 reads 16
            // bytes and 12 reads one.
            for (int i = 0; i < qtdBits / 8; i++)
            {
                valor += (VM.memory[adress + i] * grau);
                grau *= 256;
            }
            return valor;
        }

        public static BigInteger FromMemoryToQWord(long adress)
        {
            BigInteger resultado = 0;
            BigInteger grau = 1;
            // Eight bytes, low first, as an unsigned value from 0 to 2^64 - 1.
            for (int i = 0; i < 8; i++)
            {
                resultado += (BigInteger)VM.memory[adress + i] * grau;
                grau *= 256;
            }

            return resultado;
        }

        public static BigInteger FromMemoryToDoubleQuadWord(BigInteger adress)
        {
            BigInteger resultado = 0;
            BigInteger grau = 1;
            // Sixteen bytes, low first, as an unsigned value.
            for (int i = 0; i < 16; i++)
            {
                resultado += (BigInteger)VM.memory[((long)adress + i)] * grau;
                grau *= 256;
            }

            return resultado;
        }

        public static BigInteger FromMemoryToDWord(long adress)
        {

            BigInteger resultado = 0;
            BigInteger grau = 1;

            // Four bytes, low first, as an unsigned value: 9C FF FF FF gives 4294967196.
            for (int i = 0; i < 4; i++)
            {
                resultado += (BigInteger)VM.memory[adress + i] * grau;
                grau *= 256;
            }

            return resultado;
        }


        public static BigInteger FromMemoryToWord(long adress)
        {

            BigInteger valor = 0;
            BigInteger grau = 1;
            // Two bytes, low first, as an unsigned value: E8 03 gives 1000.
            for (int i = 0; i < 2; i++)
            {
                valor += (BigInteger)VM.memory[adress + i] * grau;
                grau *= 256;
            }
            return valor;
        }

        public static void FromWordsToMemory(int qtdWords, byte valor, int adress)
        {
            // Calls SetMemory with a 16-bit size at adress, adress + 2 and so on, so qtdWords
            // words cover 2 * qtdWords bytes starting at adress.
            for (int i = 0; i < qtdWords; i++)
            {
                VM.Inst().SetMemory(adress, valor, 16);
                adress += 2;
            }
        }

        /// <summary>
        /// pegar apenas os bits restantes, de acordo com a mascara criada a partir de 
        /// qtdMAX_bits e qtdBits
        /// </summary>
        public static long Mask(int qtdBits, int qtdMAX_bits)
        {

            long mask1 = (long)Math.Pow(2, qtdMAX_bits) - 1;
            long mask2 = (long)Math.Pow(2, qtdBits) - 1;
            // ANDing two all-ones masks keeps the shorter one, so Mask(16, 32) is 0xFFFF and
            // Mask(40, 8) is 0xFF.
            long mask = mask1 & mask2;
            return mask;
        }

    }
}
