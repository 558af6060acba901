/*
 * Shifts each quadword lane of the first register left by the second register's value. Each lane
 * is computed from its own value alone, so a lane holding 1 becomes 0x100 with a shift of 8.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer
{
    public class PSLLDQ : Instrucao
    {
        public PSLLDQ(Register source0, Register regShift) : base("PSLLDQ", "shift double quadword left logical")
        {
            registers.Add(source0);
            registers.Add(regShift);
        }

        public override void Execute()
        {
            int shift = (int)registers[1].valor;
            for (int i = 0; i < registers[0].qtdQWordsPack; i++)
            {
                registers[0].SetQWord(i, registers[0].GetQWord(i) << shift);
            }

        }
    }
}
