/*
 * Multiplies arrays of doubles in VM memory element by element and stores each product over the
 * destination element. The base addresses come from the first two operands and the element count
 * from the third. The arrays are walked with an 8-byte stride through the Utils helpers. Only two
 * MemoryAsRegister operands trigger any work.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_Assembly_VM_esclusivas
{
    public class MUL_SIMD_SS2:Instrucao
    {
        public MUL_SIMD_SS2(Register destino, Register source, Register regImdiato) : base("MUL_SIMD_SS2", "multiplica a  memoria source, com memoria destino e armazena em destino")
        {
            registers.Add(destino);
            registers.Add(source);
            registers.Add(regImdiato);
        }

        public override void Execute()
        {
            //memorias
            if (registers[0] is MemoryAsRegister && registers[1] is MemoryAsRegister)
            {
                MemoryAsRegister destino = (MemoryAsRegister)registers[0];
                MemoryAsRegister source = (MemoryAsRegister)registers[1];


                //obtendo posicoes iniciais
                long posInicialDestino = destino.GetAdress();
                long posinicialSource = source.GetAdress();


                // This is a count of doubles stepped 8 bytes apart. When the destination starts 8
                // bytes after the source, pass i+1 reads as its source element the product written
                // in pass i.
                int quantidadeEmDoublesEmBytesParaMultiplicacao = (int)registers[2].valor;

                // Pass i works on the i-th double of source and of destination.
                for (int i = 0; i < quantidadeEmDoublesEmBytesParaMultiplicacao; i++)
                {
                    double valorMemoriaEmSource = Utils.FromMemoryToNumberDOUBLE(posinicialSource + i * sizeof(double));
                    double valorMemorEmDestino = Utils.FromMemoryToNumberDOUBLE(posInicialDestino + i * sizeof(double));

                    // Example: source 3 and destination 4 store 12 at the destination element.
                    double multiplicador = valorMemoriaEmSource * valorMemorEmDestino;

                    //atualizando a memoria 
                    Utils.FromNumberDOUBLEToMemory(multiplicador, posInicialDestino + i * sizeof(double));


                }
            }





        }


    }
}
