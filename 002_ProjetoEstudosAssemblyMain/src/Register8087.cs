using ExtendedNumerics;


namespace ProjetoEstudosAssembly.Main
{
    /// <summary>
    /// FPU register; each write also pushes the new value onto the shared 8087 stack.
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
        /// Clears by assigning zero through the setter, which also pushes that zero.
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
