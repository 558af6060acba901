/*
 * Subtracts neighbouring doubles pairwise. Differences from the destination fill its lower half
 * and differences from the source fill its upper half.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class HSUBPD : Instrucao
    {
        public HSUBPD(Register dest, Register scr) :
            base("HSUBPD", "performs a double precision subtraction on contiguous dataPackByteOrWords elements")
        {
            registers.Add(dest);
            registers.Add(scr);
        }

        public override void Execute()
        {
            // With two doubles, tamanho is 1. Lane 0 becomes d0 - d1, then lane 1 becomes s0 - s1.
            int tamanho = registers[0].qtdDoublePack / 2;
            for (int i = 0; i < tamanho; i += 2)
            {
                registers[0].SetDouble(i, registers[0].GetDouble(i) - registers[0].GetDouble(i + 1));
                registers[0].SetDouble(i + tamanho, registers[1].GetDouble(i) - registers[1].GetDouble(i + 1));
            }
        }
    }
}
