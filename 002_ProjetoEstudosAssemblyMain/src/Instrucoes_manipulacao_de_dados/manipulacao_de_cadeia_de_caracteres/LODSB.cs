/*
 * Loads one byte from DS:SI into AL. SI moves one byte forward when the direction flag is clear
 * and one byte back when it is set.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class LODSB : Instrucao
    {
        private string prefixInstruction;
        public LODSB(string prefix) : base("LODSB", "carrega 1 byte para AL de DS:SI, incrementa SI por 1 unidade") 
        { 
            prefixInstruction = prefix;
        }

        public override void Execute()
        {
            int dir = 0;
            var op_direction = FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT);
            if (op_direction == 0)
                dir = 1;
            else
                dir= -1;

            // The address is taken before SI changes, so the read uses the old offset.
            var position = VM.Inst().DS.valor * 16 + VM.Inst().SI.valor;
            VM.Inst().SI.valor += dir;
            int val = VM.Inst().GetMemory((long)position,8);
            // Masking with 255 keeps only the low eight bits, so AL stays between 0 and 255; for
            // example, -1 becomes 255.
            VM.Inst().AL.valor = val & 255;
        }
    }
}
