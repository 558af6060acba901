/*
 * Writes the second register's value, cast to int, into the word lane of the first register whose
 * index is DI's current value.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class SETWordMMX : Instrucao
    {
        public SETWordMMX(params Register[] regs) : base("SETWordMMX", "move um dado de 16 bits, para o words bytes MMX, tendo como indice em DI")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            int index = (int)VM.Inst().DI.valor;

            this.registers[0].SetWord(index, (int)this.registers[1].valor);
        }

    }
}
