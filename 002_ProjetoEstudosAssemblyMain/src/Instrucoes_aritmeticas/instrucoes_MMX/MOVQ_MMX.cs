/*
 * Writes the whole value of the second operand into the qword lane of the first operand selected
 * by DI.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class MOVQ_MMX : Instrucao
    {
        public MOVQ_MMX(params Register[] regs) : base("MOVQ_MMX", "move um dado de 64 bits, para o pack qword MMX, tendo como indice em CX")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // The lane index is read from DI at execution time, so DI must hold it before this
            // instruction runs.
            int index = (int)VM.Inst().DI.valor;
            registers[0].SetQWord(index, registers[1].valor);
        }
    }

}
