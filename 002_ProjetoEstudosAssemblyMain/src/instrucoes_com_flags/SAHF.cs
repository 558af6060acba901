using ProjetoEstudosAssembly.Util;

using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class SAHF : Instrucao
    {
        public SAHF() : base("SAHF", "carrega os bits de estado flag, com os valores de AL")
        {
        }

        public override void Execute()
        {
            //0 = CF carry flag
            //2 = PF parity flag
            //4 = AF Auxiliary Carry Flag
            //6 = ZF zero Flag
            //7 = SF Sign Flag
            //11 = OF overflow flag

            BigInteger i = VM.Inst().AL.valor & 0xff; //valores não devem ultrapassar 8 bits
            // Each AL bit from 0 to 5 goes back to its flag, reversing the LAHF packing. For
            // example, AL = 17 sets CF and SF and clears the other four flags.
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, Utils.GetBit(i, 0, 8));//bit 0
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, Utils.GetBit(i, 1, 8));//bit 2
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_AUXILIAR_PARITY, Utils.GetBit(i, 2, 8));//bit 4
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, Utils.GetBit(i, 3, 8));//bit 6
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL, Utils.GetBit(i, 4, 8));//bit 7
            FlagsConfig.SetBitFlag(FlagsConfig.BIT_OVERFLOW, Utils.GetBit(i, 5, 8));//bit 11
        }
    }
}
