/*
 * Writes one double into a chosen lane of the destination. The lane number comes from the index
 * register's value. When the source is a MemoryAsRegister, it is resolved to an address and the
 * double is read from memory at that address. Any other source supplies its own double at the same
 * lane.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
using ProjetoEstudosAssembly.Main;
namespace ProjetoEstudosAssembly.Main.instrucoes_sse2
{
    public class SetDoubleSIMD : Instrucao
    {
        public SetDoubleSIMD(Register destination, Register source,Register indexReg) : base("SetDoubleSIMD","seta um double no registrador destino, de um dado na memoria em source, no indice em indexReg")
        {
            this.registers.Add(destination);
            this.registers.Add(source);
            this.registers.Add(indexReg);
        }
        public override void Execute()
        {
            // The same index picks the destination lane, and for a register source it also picks
            // the source lane.
            int index = (int)this.registers[2].valor;
            if (this.registers[1] is MemoryAsRegister)
            {
                var memoryAsRegister = (MemoryAsRegister)this.registers[1];
                // This Execute runs before adress is read, so the address used is the one the
                // operand holds after it runs.
                memoryAsRegister.Execute();
                long valueAdress = memoryAsRegister.adress;
                double value = Utils.FromMemoryToNumberDOUBLE(valueAdress);
                this.registers[0].SetDouble(index, value);
            }
            else
            {
                this.registers[0].SetDouble(index, this.registers[1].GetDouble(index));
            }
                
        }
    }
}
