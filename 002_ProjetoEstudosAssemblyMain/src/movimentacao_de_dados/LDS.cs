/*
 * Loads a 32-bit value from memory into a register pair: when the second operand is exactly a
 * MemoryAsRegister, its address is resolved, the low 16 bits go to the first operand and the high
 * 16 bits to DS; other operand types change nothing.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados
{
    public class LDS : Instrucao
    {
        public LDS(params Register[] regs) : base("LDS", "carreda DS e um registrador, com o endereco de memoria")
        {
            registers.AddRange(regs);
        }
        override
        public void Execute()
        {
            if (registers[1].GetType() == typeof(MemoryAsRegister))
            {
                MemoryAsRegister m = (MemoryAsRegister)registers[1];
                m.Execute();
                long valor = VM.Inst().GetMemory(m.GetAdress(), 32);
                // Example: 0x12345678 read from memory gives 0x5678 in the register and 0x1234 in
                // DS.
                registers[0].valor = valor % (1<<16);
                VM.Inst().DS.valor = valor / (1 << 16);
            }

            return;
        }
    }
}
