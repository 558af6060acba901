/*
 * Loads a 16-bit value from DS:SI into AX. SI moves two forward when the direction flag is clear
 * and two back when it is set.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class LODSW : Instrucao
    {
        private string prefixInstruction;
        public LODSW(string prefix) : base("LODSW", "carrega 1 word para AX de DS:SI, incrementa SI 2 unidades") 
        {
            prefixInstruction = prefix;
        }

        public override void Execute()
        {
            // The address is taken before SI moves, so SI 6 reads at offset 6 and then becomes 8,
            // or 4 with the flag set.
            var position = VM.Inst().DS.valor * 16 + VM.Inst().SI.valor;
            var op_direction = FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT);
            int dir = 0;
            if (op_direction == 0)
                dir = 1;
            else
                dir = -1;

            VM.Inst().SI.valor += 2 * dir;
            var val =  VM.Inst().GetMemory((long)position, 16);
            VM.Inst().AX.valor = val;
        }
    }
}
