using System.Collections.Generic;
using System.Numerics;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class IDIV : Instrucao
    {

        /// <summary>
        /// The division width is chosen from the bit size of the first register, which is the
        /// divisor.
        /// </summary>
        private const int Is8BitsDivision = 0;
        private const int Is16BitsDivision = 1;
        private const int Is32BitsDivision = 2;
        int typeDivision = Is8BitsDivision;
        public IDIV(params Register[] regs) : base("IDIV", "divisão com sinal, registradores Ax, DX:AX, ou EDX:EAX por um registrador divisor")
        {

            if (regs != null)
            {
                registers.AddRange(regs);
                if (regs[0].qtdBitsDoRegister == Register.bit8)
                {
                    typeDivision = Is8BitsDivision;

                }
                else if (regs[0].qtdBitsDoRegister == Register.bit16)
                {
                    // This is an OR, so the result is 1 only because typeDivision starts at 0.
                    typeDivision |= Is16BitsDivision;
                }
                else if (regs[0].qtdBitsDoRegister == Register.bit32)
                {
                    typeDivision = Is32BitsDivision;
                }
            }
        }

        public override void Execute()
        {

            FlagsConfig.ResetsRegisterFlags();

            //a divisão é armazenada em AL
            //o resto da divisão é armazenado em AH
            if (typeDivision == Is8BitsDivision)
            {
                // AX is read as a signed 16-bit dividend.
                BigInteger AX = (short)(ushort)(VM.Inst().AX.valor & 0xFFFF);
                // A zero divisor is not checked before dividing.
                BigInteger divisor = registers[0].valor;
 
                // The quotient rounds toward zero and the remainder keeps the dividend's sign.
                BigInteger resultDiv = AX / divisor;

                BigInteger resultRest = AX % divisor;

                VM.Inst().AL.valor = resultDiv;

                VM.Inst().AH.valor = resultRest;

                // The flags are updated from the quotient and then again from the remainder, so
                // the remainder's flags are the ones left at the end.
                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(resultDiv);

                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(resultRest);


            }//a divisão é armazenada em AX
             //o resto da divisão é armazenado em DX
            else if (typeDivision == Is16BitsDivision)
            {
                //armazena em um registro de 32 bits a operação aritmetica dos registradores DX:AX
                BigInteger DX_AL = (int)(uint)(((VM.Inst().DX.valor & 0xFFFF) << 16) | (VM.Inst().AX.valor & 0xFFFF));
                // The dividend is DX placed in the high 16 bits and AX in the low 16 bits, read as
                // signed. For example, DX = 1 and AX = 0 give 65536.
                BigInteger divisor = registers[0].valor;

                BigInteger resultDiv = DX_AL / divisor;
                BigInteger resultRest = DX_AL % divisor;

                VM.Inst().AX.valor = resultDiv;
                VM.Inst().DX.valor = resultRest;

                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(resultDiv);

                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(resultRest);


            }//a divisão é armazenada em EAX
             //o resto da divisão é armazenado em EDX
            else if (typeDivision == Is32BitsDivision)
            {
                //armazena em um registro de 64 bits a operação aritmetica dos registradores EDX:EAX
                BigInteger EDX_EAX = (long)(ulong)(((VM.Inst().EDX.valor & 0xFFFFFFFF) << 32) | (VM.Inst().EAX.valor & 0xFFFFFFFF));
                // EDX is the high half of the dividend and EAX the low half, read as signed.
                BigInteger divisor = registers[0].valor;

                BigInteger resultDiv = EDX_EAX / divisor;
                BigInteger resultRest = EDX_EAX % divisor;

                VM.Inst().EAX.valor = resultDiv;
                VM.Inst().EDX.valor = resultRest;

                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(resultDiv);

                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(resultRest);

            }
        }
    }
}
