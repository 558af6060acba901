/*
 * Copies qword lane 0 of the second operand into qword lane 0 of the first; no other lane index is
 * used.
 */
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class MOVQ : Instrucao
    {
        public MOVQ(params Register[] regs) : base("MOVQ", " Move um dado de 64 bits entre um registrador general-purpose e um registrador MMX")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            registers[0].SetQWord(0, registers[1].GetQWord(0));
        }
    }

}
