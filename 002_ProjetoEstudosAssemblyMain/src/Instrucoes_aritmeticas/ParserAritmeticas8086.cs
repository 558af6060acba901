/*
 * Holds a static Parser that turns an arithmetic mnemonic and up to three operand registers into
 * an instruction object appended to a program list, and a nested test suite that runs short
 * programs through the VM singleton and checks AL, AH or AX. Each scenario resets the VM with
 * InitMaquinaVirtual, loads source lines with VM.Parser, executes them with Run and only then
 * asserts, so those four calls must come in that order. Some scenarios write memory cells 1000 and
 * 1001 directly before the program reads [1000].
 */
using System;
using System.Collections.Generic;
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;
using ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    class ParserAritmeticas8086
    {
        /// <summary>
        /// Groups the arithmetic scenarios, and each method receives the assertion helper that it
        /// reports every check to.
        /// </summary>
        public class TestesInstrucoesAritmeticas : parser.SuiteClasseTestes
        {
            public TestesInstrucoesAritmeticas() : base("testes de instrucoes aritmeticas")
            {
            }


            /// <summary>
            /// Checks the decimal-adjust instructions with worked values: 21 - 8 = 13 (0x0D) makes
            /// DAS leave 7, DAA on 3 leaves 3, AAM splits 50 into AH = 5 and AL = 0, and AAD joins
            /// AH = 5 and AL = 9 into 59.
            /// </summary>
            public void TestesInsstrucoesNumerosBCD(parser.SuiteClasseTestes.AssercaoSuiteClasse assercao)
            {

                //Instrucao DAS
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOV AL,21", "SUB AL,8", "DAS" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AL.valor == 0x7, "DAS");

                //Instrucao DAA
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOV AL,1 ", "ADD AL,2", "DAA" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AL.valor == 0x3, "DAA");

                //Instrução AAM, 
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOV AL,50", "AAM" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AL.valor == 0x0 && VM.Inst().AH.valor == 5, "AAM");


                //Instrução AAD
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOV AH,5 ", "MOV AL,9", "AAD" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AL.valor == 59, "AAD");



            }

            /// <summary>
            /// Covers division, multiplication, addition, subtraction, increment, decrement and
            /// negation, with a fresh VM for each scenario so that no register or flag carries
            /// over.
            /// </summary>
            public void TestesOperacoresAdicaoSubtracao(parser.SuiteClasseTestes.AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 8;
                VM.memory[1001] = 0;

                // DIV runs here on a negative AX, and the check expects -125 in AL and 0 in AH.
                VM.Inst().Parser(new string[] { "MOV AX, -250", "MOV BH,2", "DIV BH" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AL.valor == -125 && VM.Inst().AH.valor == 0, "instrucao IDIV");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 8;
                VM.memory[1001] = 0;
                // BH is an 8-bit register, so IDIV takes its 8-bit path: AX = 250, read as a
                // signed 16-bit value and divided by 2, gives AL = 125 and AH = 0.
                VM.Inst().Parser(new string[] { "MOV AX, 250", "MOV BH,2", "IDIV BH" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AL.valor == 125 && VM.Inst().AH.valor == 0, "instrucao IDIV");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 6;
                VM.memory[1001] = 0;
                // AL gets the byte at 1000, which is 6, and AH is set to -2 before IMUL; the check
                // expects AX = -12.
                VM.Inst().Parser(new string[] { "MOV AL,[1000]", "MOV AH,-2", "IMUL AL" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == -12, "instrucao IMUL");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 6;
                VM.memory[1001] = 0;
                VM.Inst().Parser(new string[] { "MOV BX,[1000]", "MOV AX,-2", "IMUL BX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == -12, "instrucao IMUL");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 6;
                VM.memory[1001] = 0;
                VM.Inst().Parser(new string[] { "MOV BX,[1000]", "MOV AX,2", "MUL BX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 12, "instrucao MUL");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 6;
                VM.memory[1001] = 0;
                // With 6 at address 1000 and 0 at 1001 the expected sum is 6 + 5 = 11, which also
                // needs the carry to be clear after InitMaquinaVirtual.
                VM.Inst().Parser(new string[] { "MOV AX,[1000]", "MOV BX,5", "ADC AX,BX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 11, "instrucao ADC");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOV AX,1", "MOV BX,5", "ADD AX,BX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 6, "instrucao ADD");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOV AX,5", "MOV BX,3", "SUB AX,BX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 2, "instrucao SUB");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOV AX,5", "MOV BX,3", "SBB AX,BX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 2, "instrucao SBB");

                VM.Inst().InitMaquinaVirtual();
                // 3 - 5 is expected as -2, so register values are compared as signed numbers and
                // not as values wrapped to 16 bits.
                VM.Inst().Parser(new string[] { "MOV AX,3", "MOV BX,5", "SBB AX,BX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == -2, "instrucao SBB");


                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 6;
                VM.memory[1001] = 0;
                VM.Inst().Parser(new string[] { "MOV AX,[1000]", "INC AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 7, "instrucao INC");


                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 8;
                VM.memory[1001] = 0;
                VM.Inst().Parser(new string[] { "MOV AX,[1000]", "DEC AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 7, "instrucao DEC");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 6;
                VM.memory[1001] = 0;
                // NEG on 6 is expected to leave -6 in AX, again as a signed value.
                VM.Inst().Parser(new string[] { "MOV AX,[1000]", "NEG AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == -6, "instrucao NEG");
            }
        }


        /// <summary>
        /// Appends one instruction for a known mnemonic and returns true; an unknown name returns
        /// false and leaves codeInstr untouched. Matching is exact and case-sensitive, as a C#
        /// string switch is.
        /// </summary>
        public static bool Parser(ref List<Instrucao> codeInstr, String nomeInstrucao, Register operando1, Register operando2, Register operando3)
        {
            switch (nomeInstrucao)
            {
                case "ADC":
                    codeInstr.Add(new ADC(operando1, operando2));
                    break;
                case "ADD":
                    codeInstr.Add(new ADD(operando1, operando2));
                    break;
                case "SUB":
                    codeInstr.Add(new SUB(operando1, operando2));
                    break;
                case "SBB":
                    codeInstr.Add(new SBB(operando1, operando2));
                    break;
                case "DEC":
                    // DEC receives both operands, but its Execute only decrements the first one
                    // and sets flags from it.
                    codeInstr.Add(new DEC(operando1, operando2));
                    break;
                case "INC":
                    codeInstr.Add(new INC(operando1));
                    break;
                case "IMUL":
                    codeInstr.Add(new IMUL(operando1));
                    break;
                case "MUL":
                    codeInstr.Add(new MUL(operando1));
                    break;
                case "DIV":
                    codeInstr.Add(new DIV(operando1));
                    break;
                case "IDIV":
                    // IDIV picks 8-, 16- or 32-bit division from the first operand's width and
                    // divides by that operand; the second operand is only stored.
                    codeInstr.Add(new IDIV(operando1, operando2));
                    break;
                case "NEG":
                    codeInstr.Add(new NEG(operando1));
                    break;
                // The adjust instructions take no operands because they read and write the
                // accumulator registers through VM.Inst() directly.
                case "AAD":
                    codeInstr.Add(new AAD());
                    break;
                case "AAM":
                    codeInstr.Add(new AAM());
                    break;

                case "DAA":
                    codeInstr.Add(new DAA());
                    break;

                case "DAS":
                    codeInstr.Add(new DAS());
                    break;
                case "AAA":
                    codeInstr.Add(new AAA());
                    break;
                case "AAS":
                    codeInstr.Add(new AAS());
                    break;
                default:
                    return false;
            }
            return true;
        }
    }
}
