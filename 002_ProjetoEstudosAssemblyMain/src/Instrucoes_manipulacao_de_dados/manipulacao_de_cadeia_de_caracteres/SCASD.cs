using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    /// <summary>
    /// Compares EAX with the dword at ES:DI, sets flags from the difference and steps the indexes
    /// by four.
    /// </summary>
    public class SCASD : Instrucao
    {
        private string prefixo = null;
        public SCASD(string prefix) : base("SCASD", "compara o conteudo de EAX com 1 dword em [ES:DI], e ajusta os flags") 
        {
            prefixo = prefix;
        }

        public override void Execute()
        {
            if (prefixo != null)
            {
                // REP and REPNZ loop counting CX down; REPE loops only while CX is zero. Other
                // prefixes compare once.
                switch (prefixo)
                {
                    case "REP":
                        // Each pass decrements CX after the compare, so CX two scans two dwords.
                        while (VM.Inst().CX.valor > 0)
                        {
                            ComparaValores();
                            VM.Inst().CX.valor -= 1;
                        }
                        break;
                    case "REPNZ":
                        while (VM.Inst().CX.valor != 0)
                        {
                            ComparaValores();
                            VM.Inst().CX.valor -= 1;
                        }
                        break;
                    case "REPE":
                        while (VM.Inst().CX.valor == 0)
                        {
                            ComparaValores();
                            VM.Inst().CX.valor -= 1;
                        }
                        break;
                    default:
                        ComparaValores();
                        break;
                }
            }
            else
            {
                ComparaValores();
            }
        }

        private void ComparaValores()
        {
            var val1 = VM.Inst().EAX.valor;
            // Address is ES times 16 plus DI, read as 32 bits.
            var val2 = VM.Inst().GetMemory((long)VM.Inst().ES.valor * 16 + (long)VM.Inst().DI.valor, 32);

            // Direction flag bit 10 clear adds four to both indexes, set subtracts four.
            var op_direction = FlagsConfig.GetBitFlag(10);
            if (op_direction == 0)
            {
                VM.Inst().SI.valor += 4;
                VM.Inst().DI.valor += 4;
            }
            else
            {
                VM.Inst().SI.valor -= 4;
                VM.Inst().DI.valor -= 4;
            }
            // Only the flags take the difference; EAX keeps its value.
            var result = val1 - val2;
            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(result);
        }
    }
}
