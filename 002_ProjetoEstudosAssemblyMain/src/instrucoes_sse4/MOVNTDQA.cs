/*
 * Copies the source register into the destination one double quadword at a time. Only the copy is
 * modeled; nothing in Execute reflects the memory-type note in the description string.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4
{
    public class MOVNTDQA : Instrucao
    {
        public MOVNTDQA(Register dest, Register src) : base("MOVNTDQA", "CPU read accesses of WC memory type regions have significantly lower throughput than accesses to cacheable memory")
        {
            this.registers.Add(dest);
            this.registers.Add(src);

        }

        public override void Execute()
        {
            // The loop is bounded by the destination's double quadword count, and lane i of the
            // source goes to lane i of the destination.
            for (int i = 0; i < registers[0].qtdDoubleQuadWordsPack;i +=1) 
            {
                registers[0].SetDQword(i, registers[1].GetDQword(i));
            }
        }
    }
}
