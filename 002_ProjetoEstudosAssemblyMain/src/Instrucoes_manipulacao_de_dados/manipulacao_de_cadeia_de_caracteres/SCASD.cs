/*
 * Compares EAX with the dword at ES:DI, moves DI by four and records comparison flags for 32-bit
 * values. SI is not used. Execute routes this step through PrefixoDeRepeticao.Executa with the
 * stored prefix.
 */
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class SCASD : Instrucao
    {
        private string prefixo = null;
        public SCASD(string prefix) : base("SCASD", "compara o conteudo de EAX com 1 dword em [ES:DI], e ajusta os flags") 
        {
            prefixo = prefix;
        }

        public override void Execute()
        {
            PrefixoDeRepeticao.Executa(prefixo, ComparaValores);
        }

        private void ComparaValores()
        {
            var val1 = VM.Inst().EAX.valor;
            // The dword is read at the current DI before DI moves. The long casts keep the address
            // arithmetic in 64 bits.
            var val2 = VM.Inst().GetMemory((long)VM.Inst().ES.valor * 16 + (long)VM.Inst().DI.valor, 32);

            // Direction flag bit 10 clear adds four to DI, set subtracts four.
            var op_direction = FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT);
            if (op_direction == 0)
            {
                VM.Inst().DI.valor += 4;
            }
            else
            {
                VM.Inst().DI.valor -= 4;
            }
            // EAX is passed as the first operand and the memory dword as the second.
            RegistraFlags.RegistraFlagsDeComparacao(val1, val2, 32);
        }
    }
}
