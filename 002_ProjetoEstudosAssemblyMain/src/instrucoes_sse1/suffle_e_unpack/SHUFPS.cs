/*
 * Reads a selector from the third register's valor and, for selector values 0 to 3 only, writes
 * the source float at that lane into dword 0 of the first register. Any other selector value
 * changes nothing.
 */
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.suffle_e_unpack
{
    public class SHUFPS : Instrucao
    {
        public SHUFPS(Register reg0, Register reg1, Register regIndexMask) : base("SHUFPS", "shuffle packed single precision floating-point values")
        {
            registers.Add(reg0);
            registers.Add(reg1);
            registers.Add(regIndexMask);
        }

        public override void Execute()
        {
            int mask = (int)registers[2].valor;
            switch (mask)
            {
                case 0:
                    {
                        // The int cast converts the float by value, so with selector 2 and source
                        // lane 2 holding 7.8, dword 0 becomes 7. Lanes 1 and up keep their values.
                        registers[0].SetDWord(0, (int)registers[1].GetFloat(0));
                    }
                    break;

                case 1:
                    {
                        registers[0].SetDWord(0, (int)registers[1].GetFloat(1));
                    }
                    break;

                case 2:
                    {
                        registers[0].SetDWord(0, (int)registers[1].GetFloat(2));
                    }
                    break;

                case 3:
                    {
                        registers[0].SetDWord(0, (int)registers[1].GetFloat(3));
                    }
                    break;
            }

           

        }
    }
}
