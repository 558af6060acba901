/*
 * Copies a dword from DS:DI to ES:SI and moves both offsets by four according to the direction
 * flag. With the prefix "REP", the copy repeats while CX is above zero and CX drops by one per
 * copy, so CX 2 moves eight bytes. Any other prefix runs a single copy.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class MOVSD : Instrucao
    {
        string prefix;
        public MOVSD(string prefixInstruction) : base("MOVSD", "move um dwod de DS:DI para DS:SI") 
        {
            prefix = prefixInstruction;
        }

        public override void Execute()
        {
            if(prefix != null && prefix == "REP")
            {
                while (VM.Inst().CX.valor > 0)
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

            int aux = VM.Inst().GetMemory((long)pos1, 32);


            // Bytes are written lowest first. For example, 0x11223344 puts 0x44, 0x33, 0x22 and
            // 0x11 at pos2 through pos2+3.
            VM.memory[(long)pos2] = (byte)(aux %256);
            aux = aux >> 8;
            VM.memory[(long)pos2+1] = (byte)(aux % 256);
            aux = aux >> 8;
            VM.memory[(long)pos2+2] = (byte)(aux % 256);
            aux = aux >> 8;
            VM.memory[(long)pos2+3] = (byte)(aux % 256);

            // The offsets move only after all four bytes are written. Both addresses were already
            // taken from the old values.
            VM.Inst().SI.valor += 4 * dir;
            VM.Inst().DI.valor += 4 * dir;
        }
    }
}
