using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class DIV : Instrucao
    {
        const int Is8BitsDivision = 0;
        const int Is16BitsDivision = 1;
        const int Is32BitsDivision = 2;
        int typeDivision = 0;
        /// <summary>
        /// Picks the dividend layout from the width of the first operand: AX for 8 bits, DX:AX for
        /// 16 and EDX:EAX for 32.
        /// </summary>
        public DIV(params Register[] regs) : base("DIV", "divisão com sinal, registradores Ax, DX:AX, ou EDX:EAX por um registrador divisor")
        {
            // With a null array, typeDivision stays 0, so the 8-bit path is used.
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

        /// <summary>
        /// Any divisor of zero throws DivideByZeroException from BigInteger.
        /// </summary>
        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();
            if (typeDivision == Is8BitsDivision)
            {
                // 8-bit form: quotient goes to AL and remainder to AH. Example: AX = 100 divided
                // by 7 gives AL = 14 and AH = 2.
                BigInteger AXregister = VM.Inst().AX.valor;
                BigInteger BYTEregister = registers[0].valor;
                BigInteger div = AXregister / BYTEregister;
                BigInteger mod = AXregister % BYTEregister;
                VM.Inst().AL.valor = div;
                VM.Inst().AH.valor = mod;
                // The second call only adds flags to those from the first, so flags reflect both
                // the quotient and the remainder.
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(div);
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(mod);
            }
            else if (typeDivision == Is16BitsDivision)
            {
                // In C#, << binds tighter than &, so DX is shifted before it is masked. Example:
                // DX = 1 and AX = 4 give 65540.
                BigInteger DXregister = Utils.mascaraTo32BitsFrom16BitsHIGH & VM.Inst().DX.valor << 16;
                BigInteger AXregister = Utils.mascaraTo32BitsFrom16BitsLOW & VM.Inst().AX.valor;
                BigInteger Dividendo = DXregister | AXregister;
                // The 16-bit and 32-bit forms take the divisor from the second operand, while the
                // 8-bit form uses the first.
                BigInteger Divisor = registers[1].valor;
                BigInteger Quociente = Dividendo / Divisor;
                BigInteger Resto = Dividendo % Divisor;
                VM.Inst().AX.valor = Quociente;
                VM.Inst().DX.valor = Resto;
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(Quociente);
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(Resto);
            }
            else if (typeDivision == Is32BitsDivision)
            {
                // EDX supplies the upper 32 bits and EAX the lower 32, and the two are joined into
                // a 64-bit dividend.
                BigInteger EDXregister = VM.Inst().EDX.valor << 32  & Utils.mascaraTo64BitsFrom32BitsHIGH ;
                BigInteger EAXregister = VM.Inst().EAX.valor  & Utils.mascaraTo64BitsFrom32BitsLOW ;
                BigInteger Dividendo = EDXregister | EAXregister;
                BigInteger Divisor = registers[1].valor;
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
