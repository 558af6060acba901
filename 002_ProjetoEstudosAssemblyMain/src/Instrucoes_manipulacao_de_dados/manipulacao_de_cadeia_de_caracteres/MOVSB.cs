/*
 * Copies one byte from DS:DI to ES:SI and steps both offsets by one according to the direction
 * flag. With the prefix "REP", Execute repeats the copy while CX is above zero and decreases CX
 * each time. So CX 3 copies three bytes and CX 0 copies none. Any other prefix, or no prefix,
 * copies once.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    class MOVSB : Instrucao
    {
        private string prefix;
        public MOVSB(string prefixInstruction) : base("MOVBS", "Move um byte de DS:DI para DS:SI")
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

            var DIreg = VM.Inst().DI;
            var SIreg = VM.Inst().SI;

            // Casting to long before multiplying keeps the source address arithmetic in 64 bits.
            byte aux = (byte)VM.Inst().GetMemory((long)VM.Inst().DS.valor * 16 + (long)DIreg.valor, 8);
            // The target address is fixed before the offsets step, so the write lands at the old
            // SI.
            var pos = VM.Inst().ES.valor * 16 + SIreg.valor;
            VM.Inst().DI.valor += dir;
            VM.Inst().SI.valor += dir;

            // The byte goes straight into VM.memory rather than through SetMemory.
            VM.memory[(long)pos] = aux;
        }
    }
}
