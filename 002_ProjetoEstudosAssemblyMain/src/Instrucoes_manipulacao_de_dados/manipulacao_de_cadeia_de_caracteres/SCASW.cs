using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    /// <summary>
    /// Compares AX with the word at ES:DI, sets flags from the difference and steps the indexes by
    /// two.
    /// </summary>
    public class SCASW : Instrucao
    {
        private string prefixo = null;
        public SCASW(string prefix) : base("SCASW", "compara o conteudo de AX com 1 word em [ES:DI], e ajusta os flags") 
        {
            prefixo = prefix;
        }

        public override void Execute()
        {
            if (prefixo != null)
            {
                // REP and REPNZ repeat while CX counts down to zero; REPE loops only while CX is
                // zero. Other prefixes compare once.
                switch (prefixo)
                {
                    case "REP":
                        // CX is decremented after every compare, so CX four scans four words.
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
            var val1 = VM.Inst().AX.valor;
            // Address is ES times 16 plus DI, read as 16 bits.
            var val2 = VM.Inst().GetMemory((long)VM.Inst().ES.valor * 16 + (long)VM.Inst().DI.valor, 16);

            // Bit 10 clear adds two to SI and DI, set subtracts two.
            var op_direction = FlagsConfig.GetBitFlag(10);
            if (op_direction == 0)
            {
                VM.Inst().SI.valor += 2;
                VM.Inst().DI.valor += 2;
            }
            else
            {
                VM.Inst().SI.valor -= 2;
                VM.Inst().DI.valor -= 2;
            }
            // Flags hold AX minus the memory word; AX is left unchanged.
            var result = val1 - val2;
            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(result);
        }
    }
}
