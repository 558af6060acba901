/*
 * Divides the implicit dividend of the virtual machine by the single register operand. The
 * constructor records the operand's bit width and Execute branches on it. At 8 bits, AX is split
 * into AL and AH. At 16 bits, DX:AX is joined and the result goes to AX and DX. At 32 bits,
 * EDX:EAX is joined and the result goes to EAX and EDX. Each branch writes quotient and remainder
 * and then sets flags from both.
 */
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class DIV : Instrucao
    {
        const int Is8BitsDivision = 0;
        const int Is16BitsDivision = 1;
        const int Is32BitsDivision = 2;
        /// <summary>
        /// Starts at the 8-bit value, so an operand width other than 8, 16 or 32 leaves Execute on
        /// the 8-bit branch.
        /// </summary>
        int typeDivision = 0;
        public DIV(params Register[] regs) : base("DIV", "divisão com sinal, registradores Ax, DX:AX, ou EDX:EAX por um registrador divisor")
        {
            if (regs != null)
            {
                registers.AddRange(regs);
                if (regs[0].qtdBitsDoRegister == 8)
                {
                    typeDivision = Is8BitsDivision;
                }
                else if (regs[0].qtdBitsDoRegister == 16)
                {
                    typeDivision |= Is16BitsDivision;
                }
                else if (regs[0].qtdBitsDoRegister == 32)
                {
                    typeDivision = Is32BitsDivision;
                }
            }

        }

        public override void Execute()
        {
            // Flags are cleared first because the flag helper called below only sets bits, never
            // clears them.
            FlagsConfig.ResetsRegisterFlags();
            if (typeDivision == Is8BitsDivision)
            {
                BigInteger AXregister = VM.Inst().AX.valor;
                BigInteger BYTEregister = registers[0].valor;
                // BigInteger division truncates toward zero and throws DivideByZeroException on a
                // zero divisor. AX = 100 with a divisor of 7 gives AL = 14 and AH = 2.
                BigInteger div = AXregister / BYTEregister;
                BigInteger mod = AXregister % BYTEregister;
                VM.Inst().AL.valor = div;
                VM.Inst().AH.valor = mod;
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(div);
                // Both calls add to the same flags, so ZF ends up set when either the quotient or
                // the remainder is zero.
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(mod);
            }
            else if (typeDivision == Is16BitsDivision)
            {
                // DX is the high word and AX the low word. Example: DX = 1 and AX = 4 give 65540.
                BigInteger DXregister = (VM.Inst().DX.valor & 0xFFFF) << 16;
                BigInteger AXregister = VM.Inst().AX.valor & 0xFFFF;
                // The shifted high word has zeros in its low 16 bits, so the OR joins both halves
                // without overlap.
                BigInteger Dividendo = DXregister | AXregister;
                // Every form takes the divisor from its one operand.
                BigInteger Divisor = registers[0].valor;
                BigInteger Quociente = Dividendo / Divisor;
                BigInteger Resto = Dividendo % Divisor;
                VM.Inst().AX.valor = Quociente;
                VM.Inst().DX.valor = Resto;
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(Quociente);
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(Resto);
            }
            else if (typeDivision == Is32BitsDivision)
            {
                // EDX supplies the high 32 bits: EDX = 1 and EAX = 0 give a dividend of
                // 4294967296.
                BigInteger EDXregister = (VM.Inst().EDX.valor & 0xFFFFFFFF) << 32;
                BigInteger EAXregister = VM.Inst().EAX.valor & 0xFFFFFFFF;
                BigInteger Dividendo = EDXregister | EAXregister;
                BigInteger Divisor = registers[0].valor;
                BigInteger Quociente = Dividendo / Divisor;
                BigInteger Resto = Dividendo % Divisor;
                VM.Inst().EAX.valor = Quociente;
                VM.Inst().EDX.valor = Resto;
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(Quociente);
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(Resto);
            }
        }
    }
}
