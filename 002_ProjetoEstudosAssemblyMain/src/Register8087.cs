using ExtendedNumerics;


namespace ProjetoEstudosAssembly.Main
{
    /// <summary>
    /// FPU register ST(i); each write also changes the stack's entry i below the top.
    /// </summary>
    public class Register8087 : Register
    {
        BigDecimal Float80bits;

        unsafe BigDecimal* ptr_Decimal = null;

        public int precision = 20;

        public Register8087(string name, int qtdBitsRegistrador) : base(name, qtdBitsRegistrador)
        {
            // Starts at value 1 with precision 20; this is set straight on the field, so nothing
            // is pushed.
            Float80bits = new BigDecimal(new System.Numerics.BigInteger(1), precision);
        }

        /// <summary>
        /// Clears by assigning zero through the setter, which also writes that zero to the stack.
        /// </summary>
        public void Empty()
        {
            valor8087 = (BigDecimal)0f;
        }

        public unsafe BigDecimal valor8087
        {
            get
            {
                return Float80bits;
            }
            set
            {
                Float80bits = value;

                // A register the stack does not hold yet keeps its value in the slot above the
                // top, where Peek reads it.
                int entrada = VM.stack8087.pointerStack - 1 - (Name[3] - '0');
                if (entrada >= 0)
                    VM.stack8087.stack[entrada] = value;
                else
                    VM.stack8087.PushPeek(value);

                unsafe
                {
                    // The pointer stays valid only inside the fixed block and is not used once the
                    // block ends.
                    fixed (BigDecimal* ptr = &Float80bits)
                    {
                        ptr_Decimal = ptr;
                    }
                }
            }

        }


    }



}
