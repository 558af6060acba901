/*
 * Compares only lane 0 of the two registers with the operation numbered by AH. It writes 1.0 into
 * lane 0 of the first register when the comparison holds and 0.0 when it does not; the other lanes
 * keep their values.
 */
using ProjetoEstudosAssembly.Main;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.comparacao
{
    public class CMPSS : Instrucao
    {
        public CMPSS(params Register[] regs) : base("CMPSS", "compare packed single precision floating-point values, with a operation of index in AH register,list " +
            "operations valid: 0: equals, 1: less, 2: less or equals, 3: greater than, 4: not equals, 5: greater thant, 6: greater or equals, 7: less or equals ")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {

            float valor0 = registers[0].GetFloat(0);
            float valor1 = registers[1].GetFloat(0);

            // AH is read through VM.Inst(). A value outside 0 to 7 matches no case, so ret stays
            // false and lane 0 becomes 0.0.
            int operation = (int)VM.Inst().GetRegisterByName("AH").valor;
            bool ret = false;

            // A NaN on either side makes every case false except case 4, which gives true.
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
                // Case 5 repeats case 3's greater-than test, and case 7 repeats case 2's
                // less-or-equal test.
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


            // With AH 6 and 2.5 against 2.5, ret is true and lane 0 becomes 1.0. AH 1 with the
            // same values gives 0.0.
            if (ret)
            {
                registers[0].SetFloat(0, 1);
            }
            else
            {
                registers[0].SetFloat(0, 0);
            }
        }
    }
}
