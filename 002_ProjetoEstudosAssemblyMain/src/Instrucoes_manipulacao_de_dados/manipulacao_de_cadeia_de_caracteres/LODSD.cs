/*
 * Loads a 32-bit value from DS:SI into EAX. SI moves four forward when the direction flag is clear
 * and four back when it is set.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class LODSD : Instrucao
    {
        private string prefixInstruction = null;
        public LODSD(string prefix) : base("LODSD", "carrega 1 dword para EAX de DS:SI, incrementa SI por 4 unidades") 
        {
            prefixInstruction = prefix;
        }

        public override void Execute()
        {
            // The address is computed before SI steps, so the read targets the old offset. SI 8
            // reads at offset 8 and then becomes 12, or 4 with the flag set.
            var position = VM.Inst().DS.valor * 16 + VM.Inst().SI.valor;
            int dir = 0;
            var op_direction = FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT);
            if (op_direction == 0)
                dir = 1;
            else
                dir= -1;

            VM.Inst().SI.valor += 4 * dir;
            int val = VM.Inst().GetMemory((long)position, 32);
            VM.Inst().EAX.valor = val;
        }
    }
}
