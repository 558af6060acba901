/*
 * Adds arrays of doubles held in VM memory element by element and writes each sum over the
 * destination element. Execute takes the two base addresses from the first two operands and the
 * element count from the third. It then walks both arrays with an 8-byte stride through the Utils
 * double-to-memory helpers. When either of the first two operands is not a MemoryAsRegister,
 * nothing is read or written.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_Assembly_VM_esclusivas
{
   public class ADD_SIMD_SS2:Instrucao
    {
        /// <summary>
        /// Operand positions are fixed: Execute uses registers[0] as the destination, [1] as the
        /// source and [2] as the element count.
        /// </summary>
        public ADD_SIMD_SS2(Register destino, Register source, Register regImdiato) : base("ADD_SIMD_SS2", "somar memoria source, com memoria destino e armazena em destino")
        {
            registers.Add(destino);
            registers.Add(source);
            registers.Add(regImdiato);
        }

        public override void Execute()
        {
            //memorias
            if(registers[0] is MemoryAsRegister && registers[1] is MemoryAsRegister)
            {
                MemoryAsRegister destino = (MemoryAsRegister)registers[0];
                MemoryAsRegister source = (MemoryAsRegister)registers[1];


                //obtendo posicoes iniciais
                long posInicialDestino = destino.GetAdress();
                long posinicialSource = source.GetAdress();


                // The count is in doubles, not bytes. With a count of 2, destination at 100 and
                // source at 200, the loop reads 200 and 100, then 208 and 108, and writes the sums
                // to 100 and 108. A count of 0 or less leaves memory untouched.
                int quantidadeEmDoublesEmBytesParaSoma = (int)registers[2].valor;

                // Pass i works on the i-th double of source and of destination.
                for (int i = 0; i < quantidadeEmDoublesEmBytesParaSoma; i++)
                {
                    double valorMemoriaEmSource = Utils.FromMemoryToNumberDOUBLE(posinicialSource + i * sizeof(double));
                    double valorMemorEmDestino = Utils.FromMemoryToNumberDOUBLE(posInicialDestino + i * sizeof(double));

                    // Each destination element is read before it is overwritten, so every sum uses
                    // the old destination value.
                    double somatorio =  valorMemoriaEmSource + valorMemorEmDestino;

                    //atualizando a memoria instrucao de soma simd
                    Utils.FromNumberDOUBLEToMemory(somatorio, posInicialDestino + i * sizeof(double));

                   
                }
            }
            
           
           

        }


    }
}
