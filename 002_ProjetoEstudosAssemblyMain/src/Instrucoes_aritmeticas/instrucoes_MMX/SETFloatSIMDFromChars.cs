/*
 * Reads a decimal number written as ASCII digits and dots in emulated memory and stores it as a
 * float in the lane of the first register that DI selects. The start address comes from a memory
 * operand in the second register slot; any other kind of second operand makes Execute do nothing.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX
{
    public class SETFloatSIMDFromChars : Instrucao
    {
        public SETFloatSIMDFromChars(params Register[] regs) : base("SETFloatSIMDFromChars", "move um numero float de 32 bits vindo de caracteres na memoria, para o pack float SIMD, tendo como indice em DI")
        {
            this.registers.AddRange(regs);
        }

        public override void Execute()
        {
            if (this.registers[1] is Adress_Modes.MemoryAsRegister)
            {
                var m = (Adress_Modes.MemoryAsRegister)this.registers[1];

                m.Execute();

                long pos = m.adress;
                byte c = (byte)VM.Inst().GetMemory(pos, 8);

                string chars = "";

                // 48..57 are the ASCII codes of '0'..'9', so a sign or exponent ends the scan:
                // "-2.5" stops at once and leaves an empty string.
                while ((c >= 48 && c <= 57) || c == '.')
                {
                    // Each character is kept, then the next address is read.
                    chars += ((char)c);
                    c = (byte)VM.Inst().GetMemory(++pos, 8);
                }


                float value = 0f;

                // InvariantCulture makes '.' the decimal separator on any machine; an empty or
                // malformed string such as "1.2.3" fails to parse and leaves the register
                // unchanged.
                if (float.TryParse(chars, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    int index = (int)VM.Inst().DI.valor;
                    this.registers[0].SetFloat(index, value);
                }
            }
        }

    }
}
