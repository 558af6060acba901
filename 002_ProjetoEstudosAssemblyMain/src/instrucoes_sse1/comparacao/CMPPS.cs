/*
 * Compares each float lane pair of the two registers with the operation numbered by the AH
 * register's value, and packs the results into dword 0 of the first register. Each lane whose
 * comparison holds passes its index to Utils.SetBit, which builds the mask. Only dword 0 is
 * overwritten, so lanes 1 and up keep their floats.
 */
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.comparacao
{
    public class CMPPS : Instrucao
    {
        public CMPPS(params Register[] regs) : base("CMPPS", "compare packed single precision floating-point values, with a operation of index in AH registerlist " +
            "operations valid: 0: equals, 1: less, 2: less or equals, 3: greater than, 4: not equals, 5: greater thant, 6: greater or equals, 7: less or equals ")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {
            // The mask starts at zero. An operation number outside 0 to 7 matches no case, so ret
            // stays false for every lane and 0 is stored.
            int mask = 0;
            for (int i = 0; i < registers[0].qtdFloatsPack; i++)
            {
                float valor0 = registers[0].GetFloat(i);
                float valor1 = registers[1].GetFloat(i);

                // AH is looked up through VM.Inst() once per lane rather than once before the
                // loop.
                int operation = (int)VM.Inst().GetRegisterByName("AH").valor;
                bool ret = false;

                // Any comparison involving NaN is false, except case 4, which gives true.
                switch (operation)
                {
                    case 0:
                        {
                            ret = (valor0 == valor1);
                        }
                        break;
                    case 1:
                        {
                            ret = (valor0 < valor1);
                        }
                        break;
                    case 2:
                        {
                            ret = (valor0 <= valor1);
                        }
                        break;
                    // Cases 3 and 5 both test greater-than, and cases 2 and 7 both test
                    // less-or-equal.
                    case 3:
                        {
                            ret = (valor0 > valor1);
                        }
                        break;
                    case 4:
                        {
                            ret = (valor0 != valor1);
                        }
                        break;
                    case 5:
                        {
                            ret = (valor0 > valor1);
                        }
                        break;
                    case 6:
                        {
                            ret = (valor0 >= valor1);
                        }
                        break;
                    case 7:
                        {
                            ret = (valor0 <= valor1);
                        }
                        break;
                }

                if (ret)
                {
                    mask = Utils.SetBit(mask, i);
                }
            }

            // The mask is written only after the loop, so every lane pair has been read before
            // dword 0 changes. With AH 1 and lanes (1,2), (3,3), (5,4), (0,9), only lanes 0 and 3
            // reach SetBit.
            registers[0].SetDWord(0, mask);
        }
    }
}
