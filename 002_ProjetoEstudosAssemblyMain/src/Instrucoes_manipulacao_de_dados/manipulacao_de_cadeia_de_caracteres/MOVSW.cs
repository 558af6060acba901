/*
 * Copies a word from DS:DI to ES:SI and moves both offsets by two according to the direction flag.
 * With the prefix "REP", the copy repeats while CX is above zero, decreasing CX each time. Without
 * that prefix it copies once.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class MOVSW : Instrucao
    {
        string prefix;
        public MOVSW(string prefixInstruction) : base("MOVSW", "movimentacao de word de DS:DI para DS:SI") 
        {
            prefix = prefixInstruction;
        }

        public override void Execute()
        {
            if(prefix != null && prefix == "REP")
            {
                while(VM.Inst().CX.valor > 0)
                {
                    DoMoving();
                    VM.Inst().CX.valor -= 1;
                }
            }
            else
            {
                DoMoving();
            }
        }

        private void DoMoving()
        {
            int dir = 0;
            var op_direction = FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT);
            if (op_direction == 0)
                dir = 1;
            else
                dir = -1;

            var pos1 = VM.Inst().DS.valor * 16 + VM.Inst().DI.valor;
            var pos2 = VM.Inst().ES.valor * 16 + VM.Inst().SI.valor;

            int aux = VM.Inst().GetMemory((long)pos1,16);

            // The low byte goes first and the high byte second. For example, 0x1234 puts 0x34 at
            // pos2 and 0x12 at pos2+1.
            VM.memory[(long)pos2] = (byte)(aux % 256);
            VM.memory[(long)pos2 + 1] = (byte)(aux / 256);

            // The offsets step after both bytes are stored, so the next copy uses the adjacent
            // word.
            VM.Inst().SI.valor += 2 * dir;
            VM.Inst().DI.valor += 2 * dir;
        }
    }
}
