/*
 * Writes the value of the second operand, cast to int, into the byte lane of the first operand
 * selected by DI.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{


    public class SETByteMMX : Instrucao
    {
        
        public SETByteMMX(params Register[] regs) : base("SETByteMMX", "move um dado de 8 bits, para o pack bytes MMX, tendo como indice em DI")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            int index = (int)VM.Inst().DI.valor;
            // The cast truncates the register's value to int before SetByte receives it.
            registers[0].SetByte(index, (int)registers[1].valor);
        }

    }

}
