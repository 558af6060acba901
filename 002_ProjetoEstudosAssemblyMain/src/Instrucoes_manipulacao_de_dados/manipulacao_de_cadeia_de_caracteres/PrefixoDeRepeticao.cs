using System;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    /// <summary>
    /// Runs one pass of a string instruction under its repeat prefix. REP repeats CX times; REPE
    /// and REPZ go on while CX is not zero and the last compare was equal, REPNE and REPNZ while it
    /// was not. Each pass decrements CX; without a prefix the pass runs once.
    /// </summary>
    public static class PrefixoDeRepeticao
    {
        public static void Executa(string prefixo, Action passo)
        {
            if (prefixo == null)
            {
                passo();
                return;
            }
            while (VM.Inst().CX.valor > 0)
            {
                passo();
                VM.Inst().CX.valor -= 1;
                int zf = FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO);
                if (((prefixo == "REPE" || prefixo == "REPZ") && zf == 0) || ((prefixo == "REPNE" || prefixo == "REPNZ") && zf == 1))
                    break;
            }
        }
    }
}
