using ProjetoEstudosAssembly.Main.movimentacao_de_dados;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class PUSHF : Instrucao
    {
        public PUSHF() : base("PUSHF", "save the flags in stack")
        {

        }

        public override void Execute()
        {
            // Bits 0, 2, 4, 6, 7 and 8 to 11 of the flags are copied, each to the same position,
            // and then pushed as a 16-bit value.
            int toStack = 0;

            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_SIGNAL) == 1)
            {
                toStack = Utils.SetBit(toStack, 7);
            }
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1)
            {
                toStack = Utils.SetBit(toStack, 6);
            }
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_AUXILIAR_PARITY) == 1)
            {
                toStack = Utils.SetBit(toStack, 4);
            }
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_PARITY) == 1)
            {
                toStack = Utils.SetBit(toStack, 2);
            }
            if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 1)
            {
                toStack = Utils.SetBit(toStack, 0);
            }
            // The trap, interrupt, direction and overflow flags, bits 8 to 11.
            for (int bit = 8; bit <= 11; bit++)
            {
                if (FlagsConfig.GetBitFlag(bit) == 1)
                {
                    toStack = Utils.SetBit(toStack, bit);
                }
            }

            // The value is pushed with a size of 16.
            PUSH.PushData(toStack, 16);//salva na pilha os bits

        }
    }
}
