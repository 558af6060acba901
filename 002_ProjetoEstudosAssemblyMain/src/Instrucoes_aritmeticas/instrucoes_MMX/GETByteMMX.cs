/*
 * Reads the byte lane selected by DI from the first operand and stores it as the value of the
 * second operand.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{


    public class GETByteMMX : Instrucao
    {
        public GETByteMMX(params Register[] regs) : base("GETByteMMX", "armazena um dado de 8 bits, no 2o. operando, tendo como operando 1o. um registrador MMX, e indice em DI")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            int index = (int)VM.Inst().DI.valor;
            // The byte cast keeps only the low 8 bits of what GetByte returns.
            registers[1].valor = (byte)registers[0].GetByte(index);
        }
    }

}
