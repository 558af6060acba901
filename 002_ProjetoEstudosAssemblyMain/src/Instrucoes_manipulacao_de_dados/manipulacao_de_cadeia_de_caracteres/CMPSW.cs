/*
 * Compares the word at DS:SI with the word at ES:DI. It then moves SI and DI by two according to
 * the direction flag and records comparison flags for 16-bit values. Execute routes the comparison
 * step through PrefixoDeRepeticao.Executa with the stored prefix.
 */
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class CMPSW : Instrucao
    {
        private string prefixo = null;
        public CMPSW(string prefix) : base("CMPSW", "compara dados (words) DS:DI com ES:DI, e ajusta DI e SI, inc. ou dec. seus valores") 
        {
            prefixo = prefix;
        }

        public override void Execute()
        {
            PrefixoDeRepeticao.Executa(prefixo, ComparaValores);
        }

        private void ComparaValores()
        {
            var val1 = VM.Inst().GetMemory((long)VM.Inst().DS.valor * 16 + (long)VM.Inst().SI.valor, 16);
            var val2 = VM.Inst().GetMemory((long)VM.Inst().ES.valor * 16 + (long)VM.Inst().DI.valor, 16);

            var op_direction = FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT);
            if (op_direction == 0)
            {
                // A step of two matches the word width, so the next call compares the adjacent
                // pair. With the flag clear, DI 10 becomes 12; with it set, DI 10 becomes 8.
                VM.Inst().SI.valor += 2;
                VM.Inst().DI.valor += 2;
            }
            else
            {
                VM.Inst().SI.valor -= 2;
                VM.Inst().DI.valor -= 2;
            }

            // The flags use the words read before the step.
            RegistraFlags.RegistraFlagsDeComparacao(val1, val2, 16);
        }
    }
}
