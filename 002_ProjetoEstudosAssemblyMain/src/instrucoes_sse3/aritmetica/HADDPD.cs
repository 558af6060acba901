/*
 * Adds neighbouring doubles pairwise. Sums from the destination go into its lower half and sums
 * from the source go into its upper half.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class HADDPD : Instrucao
    {
        public HADDPD(Register dest, Register scr) :
            base(" HADDPD", "performs a double precision addition on contiguous dataPackByteOrWords elements")
        {
            registers.Add(dest);
            registers.Add(scr);
        }

        public override void Execute()
        {
            // tamanho is half the lane count. With two doubles it is 1, so one pass sets lane 0 to
            // d0 + d1 and lane 1 to s0 + s1.
            int tamanho = registers[0].qtdDoublePack / 2;
            for (int i = 0; i < tamanho; i += 2)
            {
                registers[0].SetDouble(i, registers[0].GetDouble(i) + registers[0].GetDouble(i + 1));
                registers[0].SetDouble(i + tamanho, registers[1].GetDouble(i) + registers[1].GetDouble(i + 1));
            }
        }
    }
}
