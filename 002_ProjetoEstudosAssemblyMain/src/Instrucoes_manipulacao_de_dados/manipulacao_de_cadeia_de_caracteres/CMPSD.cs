/*
 * Compares the dword at DS:SI with the dword at ES:DI. It then moves SI and DI by four according
 * to the direction flag and records comparison flags for 32-bit values. The values are held as
 * BigInteger. Execute routes the comparison step through PrefixoDeRepeticao.Executa with the
 * stored prefix.
 */
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres
{
    public class CMPSD : Instrucao
    {
        private string prexixo = null;
        public CMPSD(string prefix) : base("CMPSD", "compara dados (dwords) DS:DI com ES:DI, e ajusta DI e SI, inc. ou dec. seus valores") 
        {
            prexixo = prefix;
        }

        public override void Execute()
        {
            PrefixoDeRepeticao.Executa(prexixo, ComparaValores);
        }

        private void ComparaValores()
        {
            // Casting to long before multiplying keeps the address arithmetic in 64 bits.
            BigInteger val1 = VM.Inst().GetMemory((long)VM.Inst().DS.valor * 16 + (long)VM.Inst().SI.valor, 32);
            BigInteger val2 = VM.Inst().GetMemory((long)VM.Inst().ES.valor * 16 + (long)VM.Inst().DI.valor, 32);

            var op_direction = FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT);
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
            // The values were read before the offsets moved, so the flags describe the old pair.
            RegistraFlags.RegistraFlagsDeComparacao(val1, val2, 32);
        }
    }
}
