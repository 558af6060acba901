/*
 * Writes one float into a chosen lane of the destination register. The lane number comes from the
 * value of the third register. When the source is a MemoryAsRegister, the float is read from
 * memory at the address it computes. Otherwise it is copied from the same lane of the source
 * register.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse2
{
    public class SetFloatSIMD : Instrucao
    {
        public SetFloatSIMD(Register destination, Register source, Register indexReg) : base("SetFloatSIMD", "seta um float no registrador destino, de um dado na memoria em source, no indice em indexReg")
        {
            registers.Add(destination);
            registers.Add(source);
            registers.Add(indexReg);
        }

        public override void Execute()
        {
            // The index register's valor is cast to int. In the register case, that one index
            // selects both the destination lane and the source lane.
            int index = (int)registers[2].valor;
            if (registers[1] is MemoryAsRegister)
            {
                MemoryAsRegister adress = (MemoryAsRegister)registers[1];
                // Execute is called before adress is read, and the float is then loaded from that
                // address.
                adress.Execute();
                long adr = adress.adress;
                float result = Utils.FromMemoryToNumberFloat(adr);
                registers[0].SetFloat(index, result);
            }
            else
            {
                registers[0].SetFloat(index, registers[1].GetFloat(index));
            }


        }
    }
}
