/*
 * Reads, sets, clears and prints single bits of the shared value VM.flags.valor, laid out as a
 * flags word. Set and clear first read the bit and only then add or subtract its power of two, so
 * repeated calls leave the value unchanged. The enum at the end names the same bit positions.
 */
using System;
using System.Numerics;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main
{
    public class FlagsConfig
    {
        private static int CARRY = (int)Math.Pow(2, 0);
        private static int PARITY = (int)Math.Pow(2, 2);
        private static int AUXILIAR_PARITY = (int)Math.Pow(2, 4);
        private static int ZERO = (int)Math.Pow(2, 6);
        private static int SIGNAL = (int)Math.Pow(2, 7);
        private static int OVERFLOW = (int)Math.Pow(2, 11);
        private static int TRAP = (int)Math.Pow(2, 8);
        private static int INTERRUPT = (int)Math.Pow(2, 9);

        /// <summary>
        /// Bit positions counted from the least significant bit, passed as the bit index to the
        /// methods below.
        /// </summary>
        public const int BIT_CARRY = 0;
        public const int BIT_PARITY = 2;
        public const int BIT_AUXILIAR_PARITY = 4;
        public const int BIT_ZERO = 6;
        public const int BIT_SIGNAL = 7;
        public const int BIT_OVERFLOW = 11;
        public const int BIT_DIRECT = 10;
        public const int BIT_INTERRUPT = 9;
        public const int BIT_TRAP = 8;

        /// <summary>
        /// Aliases of the same positions; CF and ZF here are bit indexes, not masks.
        /// </summary>
        public const int CF_BIT_POS = BIT_CARRY;
        public const int PF_BIT_POS = BIT_PARITY;
        public const int ZF_BIT_POS = BIT_ZERO;
        public const int SF_BIT_POS = BIT_SIGNAL;
        public const int OF_BIT_POS = BIT_OVERFLOW;
        public const int CF = BIT_CARRY;
        public const int ZF = BIT_ZERO;

        /// <summary>
        /// Prints the flags in an order that is not ascending bit order: direct (10) comes after
        /// interrupt (9), and overflow (11) comes last.
        /// </summary>
        public static void PrintFlags()
        {
            Console.WriteLine("registrador de flags: ");
            Console.WriteLine("carry:           {0}", GetBitFlag(BIT_CARRY));
            Console.WriteLine("parity:          {0}", GetBitFlag(BIT_PARITY));
            Console.WriteLine("auxiliar parity: {0}", GetBitFlag(BIT_AUXILIAR_PARITY));
            Console.WriteLine("zero:            {0}", GetBitFlag(BIT_ZERO));
            Console.WriteLine("signal:          {0}", GetBitFlag(BIT_SIGNAL));
            Console.WriteLine("trap:            {0}", GetBitFlag(BIT_TRAP));
            Console.WriteLine("interrupt:       {0}", GetBitFlag(BIT_INTERRUPT));
            Console.WriteLine("direct:          {0}", GetBitFlag(BIT_DIRECT));
            Console.WriteLine("overflow:        {0}", GetBitFlag(BIT_OVERFLOW));
        }

        public static void RegistraFlag(int bit)
        {
            SetBitFlag(bit);
        }

        /// <summary>
        /// Adds 2^bit only when the bit reads 0, since adding to a set bit would carry into the
        /// next bit. Example: from 0, SetBitFlag(6) gives 64, and a second call keeps 64.
        /// </summary>
        public static void SetBitFlag(int bit)
        {
            if(GetBitFlag(bit) == 0)
            {
                VM.flags.valor += (BigInteger)Math.Pow(2, bit);
            }
        }

        /// <summary>
        /// Any valor other than 1, such as 2 or -1, clears the bit.
        /// </summary>
        public static void SetBitFlag(int bit, int valor)
        {
            if (valor == 1)
            {
                SetBitFlag(bit);
            }
            else
            {
                ClearBitFlag(bit);
            }
        }

        /// <summary>
        /// Subtracts 2^bit only when the bit reads 1, so clearing a clear bit cannot borrow from
        /// higher bits. Example: 65 with bit 6 cleared becomes 1.
        /// </summary>
        public static void ClearBitFlag(int bit)
        {
            if(Utils.GetBit(VM.flags.valor, bit, 32) == 1)
            {
                VM.flags.valor -= (BigInteger)Math.Pow(2, bit);
            }
        }

        public static int GetBitFlag(int indexBit)
        {
            return Utils.GetBit(VM.flags.valor, indexBit, 32);
        }

        public static void ResetsRegisterFlags()
        {
            VM.flags.valor = 0x00000000;
        }
    }

    /// <summary>
    /// Values equal the bit positions, so a member cast to int can be passed to GetBitFlag or
    /// SetBitFlag.
    /// </summary>
    public enum FLAGS_REGISTER8086_FROM_LSB_TO_MSB
    {
        CF = FlagsConfig.BIT_CARRY,
        PF = FlagsConfig.BIT_PARITY,
        AF = FlagsConfig.BIT_AUXILIAR_PARITY,
        ZF = FlagsConfig.BIT_ZERO,
        SF = FlagsConfig.BIT_SIGNAL,
        TF = FlagsConfig.BIT_TRAP,
        IF = FlagsConfig.BIT_INTERRUPT,
        DF = FlagsConfig.BIT_DIRECT,
        OF = FlagsConfig.BIT_OVERFLOW
    }
}
