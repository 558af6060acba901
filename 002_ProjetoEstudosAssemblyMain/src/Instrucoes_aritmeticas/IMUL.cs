/*
 * Multiplies the operand by an implicit register, for 8- or 16-bit operands only. The product goes
 * into AX, or is split across DX:AX for 16 bits. Flags are set from the full product. Any other
 * width only clears the flags.
 */
using System;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class IMUL : Instrucao
    {
        public IMUL(params Register[] regs) : base("IMUL", "multiplicacao com sinal")
        {
            registers.AddRange(regs);
        }


        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();

            if(registers [0].qtdBitsDoRegister == 16)
            {
                BigInteger multiplicacaoIMUL = registers[0].valor * VM.Inst().AX.valor;
                // The low 16 bits go to AX and the rest to DX: a product of 70000 leaves AX = 4464
                // and DX = 1.
                BigInteger register1 = multiplicacaoIMUL % ((BigInteger) Math.Pow(2,16));
                BigInteger register2 = multiplicacaoIMUL / ((BigInteger) Math.Pow(2, 16));
                VM.Inst().AX.valor = register1;
                VM.Inst().DX.valor = register2;

                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(multiplicacaoIMUL);
            }else if(registers[0].qtdBitsDoRegister == 8)
            {
                BigInteger multiplicacaoIMUL = registers[0].valor * VM.Inst().AH.valor;
                VM.Inst().AX.valor = multiplicacaoIMUL;

                RegistraFlags.RegistraFlagsDeOperacoesMatematicas(multiplicacaoIMUL);
            }

        }
    }
}
