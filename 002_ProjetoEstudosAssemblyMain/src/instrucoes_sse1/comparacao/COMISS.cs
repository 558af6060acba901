/*
 * Compares lane 0 of two registers with the operation numbered by AH, updates processor flags
 * through FlagsConfig, and writes 1.0 or 0.0 into lane 0 of the first register. Flags change only
 * inside the case that runs. Except in case 4, they change only when that case's comparison holds,
 * so a false result leaves whatever flags were set before. Cases write different flag sets: 1, 2
 * and 7 also set BIT_SIGNAL to 1, case 3 clears it, and 0, 5 and 6 leave it alone.
 */
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using System;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1.comparacao
{
    public class COMISS : Instrucao
    {
        /// <summary>
        /// Realiza operações com 2 float-points na versão escalar, e seta os resultados na Flags do processador
        /// ZF,PF, CF.
        /// </summary>
        public COMISS(params Register[] regs) : base("COMISS", "compare scalar single precision floating-point values and set EFLAGSlist " +
           "operations valid: 0: equals, 1: less, 2: less or equals, 3: greater than, 4: not equals, 5: greater thant, 6: greater or equals, 7: less or equals ")
        {
            registers.AddRange(regs);
        }

        public override void Execute()
        {

            // Only lane 0 is read from each register; the upper lanes take no part.
            float valor0 = registers[0].GetFloat(0);
            float valor1 = registers[1].GetFloat(0);

            bool ret = false;

            // An AH value outside 0 to 7 matches no case, so no flag changes and lane 0 becomes
            // 0.0.
            int operation = (int)VM.Inst().GetRegisterByName("AH").valor;


            // With a NaN on either side, every case but 4 is false and touches no flag. Case 4 is
            // true, also touches no flag, and stores 1.0.
            switch (operation)
            {
                // With 3.0 against 3.0, this sets bit zero, clears parity and carry, and lane 0
                // becomes 1.0.
                case 0:
                    {
                        ret = (valor0 == valor1);
                        if (ret)
                        {
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 1);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
                        }
                    }
                    break;

                // With 1.0 against 2.0, this clears zero, parity and carry, sets BIT_SIGNAL, and
                // lane 0 becomes 1.0.
                case 1:
                    {
                        ret = (valor0 < valor1);

                        if (ret)
                        {
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL, 1);

                        }
                    }
                    break;

                // Less and equal write the same flags here, so 1.0 against 2.0 sets bit zero just
                // as 2.0 against 2.0 does.
                case 2:
                    {
                        ret = (valor0 <= valor1);
                        if (ret)
                        {
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 1);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL, 1);
                        }
                    }
                    break;

                // When the first value is greater, all four flags this case touches are cleared,
                // so 5.0 against 4.0 leaves zero, parity, carry and BIT_SIGNAL at 0.
                case 3:
                    {
                        ret = (valor0 > valor1);

                        if (ret)
                        {
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL, 0);
                        }
                    }
                    break;

                case 4:
                    {
                        ret = (valor0 != valor1);
                        // Only bit 6 changes, and only when the values turn out equal, as case 0 sets it.
                        if (!ret)
                        {
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 1);
                        }
                    }
                    break;

                // This tests the same relation as case 3, but leaves BIT_SIGNAL at whatever it
                // held before.
                case 5:
                    {
                        ret = (valor0 > valor1);
                        if (ret)
                        {
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
                        }
                    }
                    break;

                case 6:
                    {
                        ret = (valor0 >= valor1);
                        // As in the other cases, the flags change only when the comparison holds.
                        if (ret)
                        {
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 1);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
                        }
                    }
                    break;

                // This repeats case 2's test and the same four flag writes.
                case 7:
                    {
                        ret = (valor0 <= valor1);

                        if (ret)
                        {
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_ZERO, 1);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_PARITY, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 0);
                            FlagsConfig.SetBitFlag(FlagsConfig.BIT_SIGNAL, 1);
                        }

                    }
                    break;
            }


            // Lane 0 of the first register is overwritten last, after both values and all flag
            // writes are done.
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
