/*
 * Loads a float from memory into the float lane of the first operand selected by DI. The work is
 * done only when the second operand is a MemoryAsRegister; any other second operand leaves the
 * first unchanged.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class SETFloatSIMD : Instrucao
    {

        public SETFloatSIMD(params Register[] regs) : base("SETFloatSIMD", "move um numero float de 32 bits vindo da memoria, para o pack float SIMD, tendo como indice em DI")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {

            if (registers[1] is MemoryAsRegister)
            {
                MemoryAsRegister memoryAsRegister = (MemoryAsRegister)registers[1];
                // The operand's Execute runs before its adress is read, and
                // FromMemoryToNumberFloat then reads the number at that address.
                memoryAsRegister.Execute();
                double value = Utils.FromMemoryToNumberFloat(memoryAsRegister.adress);
                int index = (int)VM.Inst().DI.valor;
                // The double is narrowed to float here, which can round values that float cannot
                // hold exactly.
                registers[0].SetFloat(index, (float)value);
            }
        }

    }

}
