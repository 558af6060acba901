/*
 * Joins each 128-bit chunk of the destination with the matching source chunk into one BigInteger.
 * That value is shifted right and written back into the destination chunk.
 */
namespace ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica
{
    public class PALIGNR : Instrucao
    {
        public PALIGNR(Register destin, Register source, Register immediate) :
            base("PALIGNR", "concatenates the destination operand (the first operand) and the source operand (the second operand) into an intermediate composite, shifts the composite at byte granularity to the right by a constant immediate, and extracts the right-aligned result into the destination. ")
        {
            registers.Add(destin);
            registers.Add(source);
            registers.Add(immediate);
        }

        public override void Execute()
        {
            // All destination chunks are copied before any write, so each concatenation uses the
            // destination's value from before Execute.
            System.Numerics.BigInteger[] destins = new System.Numerics.BigInteger[registers[0].qtdDoubleQuadWordsPack];
            for (int i = 0; i < destins.Length; i++)
            {
                destins[i] = registers[0].GetDQword(i);
            }
            for (int i = 0; i < registers[0].qtdDoubleQuadWordsPack; i++)
            {
                // The destination chunk becomes the high 128 bits and the source chunk the low
                // 128. The >> shifts by registers[2].valor bits, so a value of 8 drops the
                // source's lowest byte.
                var result = (destins[i] << 128 | registers[1].GetDQword(i)) >> (int)registers[2].valor;
                registers[0].SetDQword(i, result);
            }
        }
    }
}
