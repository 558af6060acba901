/*
 * Compares AL with the byte at ES:DI, steps DI by one and records comparison flags for 8-bit
 * values. SI is not used. Execute routes this step through PrefixoDeRepeticao.Executa with the
 * stored prefix.
 */
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class SCASB : Instrucao
    {
        private string prefixo = null;
        public SCASB(string prefix) : base("SCASB", "compara o conteudo de AL com 1 byte em [ES:DI], e ajusta os flags") 
        {
            prefixo = prefix;
        }

        public override void Execute()
        {
            PrefixoDeRepeticao.Executa(prefixo, ComparaValores);
        }

        private void ComparaValores()
        {
            var val1 = VM.Inst().AL.valor;
            // The address is ES times 16 plus DI. The byte is read before DI moves.
            var val2 = VM.Inst().GetMemory((long)VM.Inst().ES.valor * 16 + (long)VM.Inst().DI.valor, 8);

            // Bit 10 clear steps DI forward one, set steps it back one.
            var op_direction = FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT);
            if (op_direction == 0)
            {
                VM.Inst().DI.valor += 1;
            }
            else
            {
                VM.Inst().DI.valor -= 1;
            }
            // AL is passed as the first operand and the memory byte as the second. The flags
            // reflect the byte at the old DI.
            RegistraFlags.RegistraFlagsDeComparacao(val1, val2, 8);
        }
    }
}
