/*
 * Compares AX with the word at ES:DI, moves DI by two and records comparison flags for 16-bit
 * values. SI is not used. Execute routes this step through PrefixoDeRepeticao.Executa with the
 * stored prefix.
 */
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class SCASW : Instrucao
    {
        private string prefixo = null;
        public SCASW(string prefix) : base("SCASW", "compara o conteudo de AX com 1 word em [ES:DI], e ajusta os flags") 
        {
            prefixo = prefix;
        }

        public override void Execute()
        {
            PrefixoDeRepeticao.Executa(prefixo, ComparaValores);
        }

        private void ComparaValores()
        {
            var val1 = VM.Inst().AX.valor;
            // The word is read at the current DI, so the flags below describe the old position.
            var val2 = VM.Inst().GetMemory((long)VM.Inst().ES.valor * 16 + (long)VM.Inst().DI.valor, 16);

            // Bit 10 clear adds two to DI, set subtracts two.
            var op_direction = FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT);
            if (op_direction == 0)
            {
                VM.Inst().DI.valor += 2;
            }
            else
            {
                VM.Inst().DI.valor -= 2;
            }
            // AX is passed as the first operand and the memory word as the second.
            RegistraFlags.RegistraFlagsDeComparacao(val1, val2, 16);
        }
    }
}
