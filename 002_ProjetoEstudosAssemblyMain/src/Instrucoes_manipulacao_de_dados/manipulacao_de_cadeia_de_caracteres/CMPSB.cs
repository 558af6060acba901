/*
 * Compares the byte at DS:SI with the byte at ES:DI. It then steps both offsets by one in the
 * direction chosen by the direction flag and records comparison flags. Execute hands the stored
 * prefix and this comparison step to PrefixoDeRepeticao.Executa, which controls any repetition.
 */
using ProjetoEstudosAssembly.Util;
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class CMPSB : Instrucao
    {
        private string prexixo = null;
        public CMPSB(string prefix) : base("CMPSB", "compara dados (bytes) DS:DI com ES:DI, e ajusta DI e SI, inc. ou dec. seus valores") 
        {
            prexixo = prefix;
        }

        public override void Execute()
        {
            PrefixoDeRepeticao.Executa(prexixo, ComparaValores);
        }

        private void ComparaValores()
        {
            // The address is the segment times 16 plus the offset. For example, DS 0x100 and SI 5
            // give 0x1005.
            var val1 = VM.Inst().DS.valor * 16 + VM.Inst().SI.valor;
            var val2 = VM.Inst().ES.valor * 16 + VM.Inst().DI.valor;

            var byte1 = Utils.FromMemoryToByteSigned(val1);
            var byte2 = Utils.FromMemoryToByteSigned(val2);

            // The flag is clear: SI 10 and DI 20 become 11 and 21. The flag is set: they become 9
            // and 19.
            var op_direction = FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT);
            if (op_direction == 0)
            {
                VM.Inst().SI.valor += 1;
                VM.Inst().DI.valor += 1;
            }
            else
            {
                VM.Inst().SI.valor -= 1;
                VM.Inst().DI.valor -= 1;
            }
            // The flags come from the bytes read before the step, so they describe the pair at the
            // old offsets.
            RegistraFlags.RegistraFlagsDeComparacao(byte1, byte2, 8);
        }
    }
}
