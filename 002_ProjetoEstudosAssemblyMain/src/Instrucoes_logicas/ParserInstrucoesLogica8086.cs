/*
 * Maps a logical, shift or rotate mnemonic to its instruction object and appends it to the program
 * list, and holds a test suite that runs small programs on the VM singleton. Parser matches the
 * name exactly against thirteen mnemonics, and each match builds the instruction from the first
 * two operands. The tests reinitialize the VM and may write bytes into VM.memory. They then parse
 * a program given as strings, run it, and check a register value or a flag.
 */
using ExtendedNumerics;
using parser;
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.Instrucoes_logicas
{
    public class ParserInstrucoesLogica8086
    {
        /// <summary>
        /// Returns true after adding exactly one instruction. When the name matches no case, it
        /// returns false and leaves the list untouched. Matching is case-sensitive, so "and"
        /// returns false.
        /// </summary>
        public static bool Parser(ref List<Instrucao> codeInstr, string nomeInstrucao, Register operando1, Register operando2, Register operando3)
        {

            switch (nomeInstrucao)
            {
                case "AND":
                    codeInstr.Add(new AND(operando1, operando2));
                    return true;
                case "OR":
                    codeInstr.Add(new OR(operando1, operando2));
                    return true;
                case "NOT":
                    codeInstr.Add(new NOT(operando1, operando2));
                    return true;
                case "XOR":
                    codeInstr.Add(new XOR(operando1, operando2));
                    return true;
                case "ROL":
                    codeInstr.Add(new ROL(operando1, operando2));
                    return true;
                case "ROR":
                    codeInstr.Add(new ROR(operando1, operando2));
                    return true;
                case "RCL":
                    codeInstr.Add(new RCL(operando1, operando2));
                    return true;
                case "RCR":
                    codeInstr.Add(new RCR(operando1, operando2));
                    return true;
                case "SAL":
                    codeInstr.Add(new SAL(operando1, operando2));
                    return true;
                case "SAR":
                    codeInstr.Add(new SAR(operando1, operando2));
                    return true;
                case "SHL":
                    codeInstr.Add(new SHL(operando1, operando2));
                    return true;
                case "SHR":
                    codeInstr.Add(new SHR(operando1, operando2));
                    return true;
                case "TEST":
                    codeInstr.Add(new TEST(operando1, operando2));
                    return true;
                default:
                    return false;

            }
        }

        /// <summary>
        /// A test suite nested inside the parser class. Its constructor passes the suite name to
        /// SuiteClasseTestes, and each public method reports through the assertion object it
        /// receives.
        /// </summary>
        public class TestesIntrucoesOperacoesLogicas : SuiteClasseTestes
        {
            public TestesIntrucoesOperacoesLogicas() : base("teste de instrucoes operacoes logicas")
            {

            }

            public void TestesAND_OR_NOT_XOR(AssercaoSuiteClasse assercao)
            {
                // Each block reinitializes the shared VM.Inst() instance before touching memory or
                // parsing, so the order is Init, then memory writes, then Parser, then Run.
                VM.Inst().InitMaquinaVirtual();


                VM.Inst().Parser(new string[] { "MOV AH, 255", "MOV AL,0", "TEST AH,AL" });
                VM.Inst().Run();
                // 255 AND 0 is 0, so TEST is expected to leave ZF at 1.
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1, "TEST AH,AL");


                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOV AX, 5", "MOV BX,1", "AND AX,BX" });
                VM.Inst().Run();
                // 5 AND 1 = 1 (binary 101 AND 001).
                assercao.IsTrue(VM.Inst().AX.valor == 1, "teste operacao AND");


                VM.Inst().InitMaquinaVirtual();
                // Both bytes at 1000 and 1001 are written before AX is loaded from [1000]. With 8
                // there and BX = 7, OR is expected to give 15.
                VM.memory[1000] = 8;
                VM.memory[1001] = 0;
                VM.Inst().Parser(new string[] { "MOV AX, [1000]", "MOV BX,7", "OR AX,BX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 15, "teste operacao OR");


                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOV AX, 1", "MOV BX,3", "XOR AX,BX" });
                VM.Inst().Run();
                // 1 XOR 3 is 2 (01 XOR 11 = 10).
                assercao.IsTrue(VM.Inst().AX.valor == 2, "teste operacao XOR");


                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 1;
                VM.memory[1001] = 0;
                VM.Inst().Parser(new string[] { "MOV AX, [1000]", "NOT AX", });
                VM.Inst().Run();
                // The check applies ~ to AX after NOT and compares the result with the 1 loaded
                // from memory.
                assercao.IsTrue(~(VM.Inst().AX.valor) == 1, "teste operacao NOT");
            }

            /// <summary>
            /// Shift and rotate cases. The count comes either from an immediate or from the byte at
            /// [1002].
            /// </summary>
            public void TestesRolamentoDeBitsInstrucoes(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 1;
                VM.memory[1001] = 0;
                VM.Inst().Parser(new string[] { "MOV AH,256", "ROL AH,1" });
                VM.Inst().Run();
                // Expected 0: 256 has no bits in the low eight, so an eight-bit rotate of the
                // masked value yields 0.
                assercao.IsTrue(VM.Inst().AH.valor == 0, "ROL instrucao");


                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 8;
                VM.memory[1001] = 0;
                VM.Inst().Parser(new string[] { "MOV AX,[1000]", "ROR AX,3" });
                VM.Inst().Run();
                // 8 is 1000 in binary. Rotating right by 3 moves the set bit to bit 0, and only
                // zeros wrap to the top, giving 1.
                assercao.IsTrue(VM.Inst().AX.valor == 1, "ROR instrucao");


                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 8;
                VM.memory[1001] = 0;
                VM.memory[1002] = 3;
                VM.Inst().Parser(new string[] { "MOV AX,[1000]", "SHR AX,[1002]" });
                VM.Inst().Run();
                // Same value as the ROR case, but the count 3 is read from [1002]: 8 >> 3 = 1.
                assercao.IsTrue(VM.Inst().AX.valor == 1, "SHR instrucao");


                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 2;
                VM.memory[1001] = 0;
                VM.memory[1002] = 3;
                VM.Inst().Parser(new string[] { "MOV AX,[1000]", "SHL AX,[1002]" });
                VM.Inst().Run();
                // 2 << 3 = 16.
                assercao.IsTrue(VM.Inst().AX.valor == 16, "SHL instrucao");


                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 2;
                VM.memory[1001] = 0;
                VM.memory[1002] = 1;
                VM.Inst().Parser(new string[] { "MOV AH,[1000]", "SAL AH,[1002]"});
                VM.Inst().Run();
                // 2 << 1 = 4. CF comes from the top bit of 2 << 0, which is 0 for an eight-bit AH.
                assercao.IsTrue(VM.Inst().AH.valor == 4 && FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 0, "SAL instrucao");


                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 255;
                VM.memory[1001] = 0;
                VM.memory[1002] = 1;
                VM.Inst().Parser(new string[] { "MOV AH,[1000]", "SAR AH,[1002]" });
                VM.Inst().Run();
                // 255 >> 1 = 127, and the set bit 0 of 255 is shifted out, so CF = 1.
                assercao.IsTrue(VM.Inst().AH.valor == 127 && FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY) == 1, "SAR instrucao");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 255;
                VM.memory[1001] = 0;
                VM.memory[1002] = 1;
                // CF is set after InitMaquinaVirtual and before the program runs, so RCL sees an
                // incoming carry of 1.
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY);
                VM.Inst().Parser(new string[] { "MOV AH,[1000]", "RCL AH,[1002]" });
                VM.Inst().Run();
                // 255 << 1 = 510, the carry sets bit 0 for 511, and the width clamp in RCL is
                // expected to bring AH back to 255.
                assercao.IsTrue(VM.Inst().AH.valor == 255, "RCL instrucao");
            }

        }
    }
}
