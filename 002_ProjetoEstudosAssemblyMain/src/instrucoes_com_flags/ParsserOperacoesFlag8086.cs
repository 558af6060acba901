/*
 * Pairs a Parser that maps flag mnemonics to instructions with an interactive test suite. The
 * Parser appends a new instruction that takes no operands for each known name, because these
 * instructions work on FlagsConfig, AL or the stack directly, and it returns false for any other
 * name. The tests run programs through the VM singleton, print the flags and wait for Enter
 * between steps, so they need a console.
 */
using System;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_com_flags
{
    public class ParsserOperacoesFlag8086
    {
        /// <summary>
        /// Each test case takes the suite's assertion helper and reports every check through IsTrue
        /// with a label.
        /// </summary>
        public class TestesManipulacaoDeBitsFlag : parser.SuiteClasseTestes
        {
            public TestesManipulacaoDeBitsFlag() : base("testes de instrucoes de manipulacao de bits de flag")
            {
            }

            /// <summary>
            /// SAHF runs with AL = 255, so every flag it loads from AL is set because all of AL's
            /// bits are 1.
            /// </summary>
            public void TesteManipulacaoDeBitsFlagPeloRegistroAL(parser.SuiteClasseTestes.AssercaoSuiteClasse assercao)
            {

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOV AL, 255", "SAHF" });
                VM.Inst().Run();

                // PrintFlags writes the flag state to the console so that a person can compare it
                // by eye, and ReadLine then blocks until Enter is pressed.
                FlagsConfig.PrintFlags();
                Console.WriteLine("PRESIONE ENTER PARA CONTINUAR O CENARIO DE TESTES");
                Console.ReadLine();
                VM.Inst().Parser(new string[] { "LAHF" });

                Console.WriteLine("conteudo de AL: {0}", VM.Inst().AL.valor);

                Console.WriteLine("PRESIONE ENTER PARA CONTINUAR O CENARIO DE TESTES");
                Console.ReadLine();
                assercao.IsTrue(VM.Inst().AL.valor == 255, "instrucoes SHAF, LAHF");
            }


            /// <summary>
            /// Sets carry, direction and interrupt, checks that all three are 1, and then clears
            /// them on the same VM.
            /// </summary>
            public void TestesClearBitsFlag_SetBitsFlag(parser.SuiteClasseTestes.AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "STC", "STD", "STI" });
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 1 && FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT) == 1 && FlagsConfig.GetBitFlag(FlagsConfig.BIT_INTERRUPT) == 1, "instrucoes STC, STD, STI");
                FlagsConfig.PrintFlags();
                Console.WriteLine("PRESIONE ENTER PARA CONTINUAR O CENARIO DE TESTES");
                Console.ReadLine();

                //testes CLEAR
                VM.Inst().Parser(new string[] { "CLC", "CLD", "CLI" });
                // No InitMaquinaVirtual comes before this Run, so the clears act on flags that the
                // STC, STD and STI run left at 1.
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 0 && FlagsConfig.GetBitFlag(FlagsConfig.BIT_DIRECT) == 0 && FlagsConfig.GetBitFlag(FlagsConfig.BIT_INTERRUPT) == 0, "instrucoes STC, STD, STI");
                FlagsConfig.PrintFlags();
                Console.WriteLine("PRESIONE ENTER PARA CONTINUAR O CENARIO DE TESTES");
                Console.ReadLine();


            }
        }

        /// <summary>
        /// Works like the arithmetic parser: known names append one instruction and return true,
        /// and others return false with codeInstr unchanged. None of the three register arguments
        /// are read.
        /// </summary>
        public static bool Parser(ref List<Instrucao> codeInstr, string nomeIntrucao, Register firstReg, Register secondReg, Register thirdRegister)
        {
            switch (nomeIntrucao)
            {
                case "STC":
                    codeInstr.Add(new STC());
                    break;
                case "CLC":
                    codeInstr.Add(new CLC());
                    break;
                case "STD":
                    codeInstr.Add(new STD());
                    break;
                case "CLD":
                    codeInstr.Add(new CLD());
                    break;
                case "STI":
                    codeInstr.Add(new STI());
                    break;
                case "CLI":
                    codeInstr.Add(new CLI());
                    break;
                case "LAHF":
                    codeInstr.Add(new LAHF());
                    break;
                // SAHF writes the flags from AL, and LAHF writes AL from the flags.
                case "SAHF":
                    codeInstr.Add(new SAHF());
                    break;
                // PUSHF builds a 16-bit flags image from FlagsConfig and pushes it through
                // PUSH.PushData.
                case "PUSHF":
                    codeInstr.Add(new PUSHF());
                    break;
                //overflow
                case "STO":
                    // The names from STO down form set and clear pairs for overflow, zero, parity,
                    // sign and auxiliary, and each writes one FlagsConfig bit.
                    codeInstr.Add(new STO());
                    break;
                case "CLO":
                    codeInstr.Add(new CLO());
                    break;
                //zero
                case "STZ":
                    codeInstr.Add(new STZ());
                    break;
                case "CLZ":
                    codeInstr.Add(new CLZ());
                    break;
                //parity
                case "STP":
                    codeInstr.Add(new STP());
                    break;
                case "CLP":
                    codeInstr.Add(new CLP());
                    break;
                //signal
                case "STS":
                    codeInstr.Add(new STS());
                    break;
                case "CLS":
                    codeInstr.Add(new CLS());
                    break;
                //auxiliar
                case "STA":
                    codeInstr.Add(new STA());
                    break;
                case "CLA":
                    codeInstr.Add(new CLA());
                    break;
                default:
                    return false;
            }
            return true;
        }
    }


}
