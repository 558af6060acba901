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
            // Only bits 0, 2, 4, 6 and 7 of the flags are copied, each to the same position, and
            // then pushed as an 8-bit value.
            int toStack = 0;

            if (FlagsConfig.GetBitFlag(7) == 1)
            {
                toStack = Utils.SetBit(toStack, 7);
            }
            if (FlagsConfig.GetBitFlag(6) == 1)
            {
                toStack = Utils.SetBit(toStack, 6);
            }
            if (FlagsConfig.GetBitFlag(4) == 1)
            {
                toStack = Utils.SetBit(toStack, 4);
            }
            if (FlagsConfig.GetBitFlag(2) == 1)
            {
                toStack = Utils.SetBit(toStack, 2);
            }
            if (FlagsConfig.GetBitFlag(0) == 1)
            {
                toStack = Utils.SetBit(toStack, 0);
            }

            // The value is pushed with a size of 8.
            PUSH.PushData(toStack, 8);//salva na pilha os bits

        }
    }
}
