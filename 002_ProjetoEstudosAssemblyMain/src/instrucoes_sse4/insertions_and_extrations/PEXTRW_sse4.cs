/*
 * Clears every word lane of the destination, then copies the source word at the index given by the
 * immediate into word 0.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse4.insertions_and_extrations
{
    public class PEXTRW_sse4 : Instrucao
    {
        public PEXTRW_sse4(Register dest, Register src, Register immediate) : base("PEXTRW_sse4", "Extract a word integer value from xmm2 at the source byte offset specified by imm8 into reg or m8. The upper bits of r32 or r64 are zeroed")
        {
            this.registers.Add(dest);
            this.registers.Add(src);
            this.registers.Add(immediate);
        }
        public override void Execute()
        {
            // The immediate's value is cast to int and used directly as the source word index.
            int pos = (int)registers[2].valor;

            // The clear comes first so that, after the write, only word 0 holds the extracted
            // value.
            for (int i = 0; i < registers[0].qtdWordsPack; i++)
            {
                registers[0].SetWord(i, 0);
            }
            registers[0].SetWord(0, (int)registers[1].GetWord(pos));



        }
    }
}
