/*
 * Turns 8087 instruction names into instruction objects and checks their behaviour by running
 * them. Parser matches one mnemonic, builds the matching instruction from the register operands it
 * receives, appends it to the caller's list and reports whether the name was known. The nested
 * Testes suite works on the whole machine. Each case resets it, seeds ST registers, the 8087 stack
 * or memory through Utils, parses one source line with VM.Inst().Parser, runs it and asserts on
 * registers, stack count or memory. All cases share VM.Inst() and the static VM.stack8087, so
 * every case keeps the order reset, seed, parse, run, assert.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly;
using ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica;
using ProjetoEstudosAssembly.Main.instrucoes_8087.armazenamento_de_dados;
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087
{
    /// <summary>
    /// Holds the static mnemonic-to-instruction dispatch and, nested inside it, the test suite that
    /// covers those instructions.
    /// </summary>
    public class Parser8087
    {
        /// <summary>
        /// Appends at most one instruction to code and returns true, or returns false and leaves
        /// code untouched when nameInstruction matches no case. The operands must already be
        /// resolved into Register objects before the call. Each instruction class receives only the
        /// operands its constructor takes: one register, a two-element array of the first and
        /// second register, two separate registers, or none. thirdReg is accepted but no case
        /// passes it on. For example, ("FADD", a, b, c) adds new FADD({a, b}) and returns true.
        /// </summary>
        public static bool Parser(ref List<Instrucao> code, string nameInstruction, Register firstReg, Register secondReg, Register thirdReg)
        {

            // A C# string switch compares exactly and is case-sensitive, so "fadd" or "FADD "
            // (with a trailing space) falls through to default and returns false. Any trimming or
            // upper-casing has to happen before this call.
            switch (nameInstruction)
            {
                // The load and store forms below receive only firstReg, the single operand they
                // address, which can be an ST register, a general register or a memory operand, as
                // the tests show.
                case "FILD":
                    code.Add(new FILD(firstReg));
                    return true;
                case "FIST":
                    code.Add(new FIST(firstReg));
                    return true;
                case "FLD":
                    code.Add(new FLD(firstReg));
                    return true;
                case "FISTP":
                    code.Add(new FISTP(firstReg));
                    return true;
                case "FISTTP":
                    code.Add(new FISTTP(firstReg));
                    return true;
                // FXCH also receives just firstReg, the register whose value is swapped with the
                // top of the stack.
                case "FXCH":
                    code.Add(new FXCH(firstReg));
                    return true;
                // The constant loads and other operand-free instructions that follow are built
                // with no registers at all, so any operands the caller parsed are ignored for
                // them.
                case "FLD1":
                    code.Add(new FLD1());
                    return true;
                case "FLD2E":
                    code.Add(new FLD2E());
                    return true;
                case "FLDG2":
                    code.Add(new FLDG2());
                    return true;
                case "FLDL2T":
                    code.Add(new FLDL2T());
                    return true;
                case "FLDPI":
                    code.Add(new FLDPI());
                    return true;
                case "FLDZ":
                    code.Add(new FLDZ());
                    return true;
                // The two-operand arithmetic forms wrap firstReg and secondReg in a new
                // two-element array, first operand at index 0. The instruction works out which
                // operand is the destination, and the tests show forms written with no operands or
                // with a single memory operand being accepted too.
                case "FADAP":
                    code.Add(new FADAP(new Register[] { firstReg, secondReg }));
                    return true;
                case "FADD":
                    code.Add(new FADD(new Register[] { firstReg, secondReg }));
                    return true;
                case "FDIV":
                    code.Add(new FDIV(new Register[] { firstReg, secondReg }));
                    return true;
                case "FDIVP":
                    code.Add(new FDIVP(new Register[] { firstReg, secondReg }));
                    return true;
                case "FDIVR":
                    code.Add(new FDIVR(new Register[] { firstReg, secondReg }));
                    return true;
                case "FDIVRP":
                    code.Add(new FDIVRP(new Register[] { firstReg, secondReg }));
                    return true;
                case "FISUB":
                    code.Add(new FISUB(new Register[] { firstReg, secondReg }));
                    return true;
                case "FMUL":
                    code.Add(new FMUL(new Register[] { firstReg, secondReg }));
                    return true;
                case "FMULP":
                    // Unlike its neighbours, FMULP's constructor takes the two registers as
                    // separate arguments, not as an array.
                    code.Add(new FMULP(firstReg, secondReg));
                    return true;
                case "FIMUL":
                    code.Add(new FIMUL(new Register[] { firstReg, secondReg }));
                    return true;
                case "FIADD":
                    code.Add(new FIADD(new Register[] { firstReg, secondReg }));
                    return true;
                case "FIDIV":
                    code.Add(new FIDIV(new Register[] { firstReg, secondReg }));
                    return true;
                case "FIDIVR":
                    code.Add(new FIDIVR(new Register[] { firstReg, secondReg }));
                    return true;
                // FPREM, FRNDINT and FSCALE take no operands and act on the top of the stack, with
                // FPREM and FSCALE also reading ST1, as the tests below seed it.
                case "FPREM":
                    code.Add(new FPREM());
                    return true;
                case "FRNDINT":
                    code.Add(new FRNDINT());
                    return true;
                case "FSCALE":
                    code.Add(new FSCALE());
                    return true;
                // FSQRT is handed firstReg, but the test below writes it with no operand and
                // checks the top of the stack.
                case "FSQRT":
                    code.Add(new FSQRT(firstReg));
                    return true;
                case "FSUB":
                    code.Add(new FSUB(new Register[] { firstReg, secondReg }));
                    return true;
                case "FSUBP":
                    code.Add(new FSUBP(new Register[] { firstReg, secondReg }));
                    return true;
                case "FSUBR":
                    code.Add(new FSUBR(new Register[] { firstReg, secondReg }));
                    return true;
                case "FISUBR":
                    code.Add(new FISUBR(new Register[] { firstReg, secondReg }));
                    return true;
                case "FSUBRP":
                    code.Add(new FSUBRP(new Register[] { firstReg, secondReg }));
                    return true;
                // Sign, absolute value, extraction, exponent and arctangent/tangent instructions
                // act only on stack registers, so none of them receives an operand.
                case "FCHS":
                    code.Add(new FCHS());
                    return true;
                case "FABS":
                    code.Add(new FABS());
                    return true;
                case "FXTRACT":
                    code.Add(new FXTRACT());
                    return true;
                case "F2XM1":
                    code.Add(new F2XM1());
                    return true;
                // The text matched here is "FYL2XP", while the object built is FYL2XP1. Source
                // code must use the spelling without the trailing 1, as the test does.
                case "FYL2XP":
                    code.Add(new FYL2XP1());
                    return true;
                case "FPATAN":
                    code.Add(new FPATAN());
                    return true;
                case "FPTAN":
                    code.Add(new FPTAN());
                    return true;
                // The packed load and store-and-pop take a single operand, which the tests supply
                // as an ST register, AH or a tbyte memory reference.
                case "FBLD":
                    code.Add(new FBLD(firstReg));
                    return true;
                case "FBSTP":
                    code.Add(new FBSTP(firstReg));
                    return true;
                // An unknown name reaches this point and returns false without adding anything,
                // leaving the caller to decide how to treat the line.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Test suite for the 8087 instructions. Each public method takes the suite's assertion
        /// object and records one named check per case.
        /// </summary>
        public class Testes : parser.SuiteClasseTestes
        {
            /// <summary>
            /// The base constructor receives only the descriptive title of this suite.
            /// </summary>
            public Testes() : base("testes para instrucoes processador 8087 ")
            {

            }

            /// <summary>
            /// Arithmetic cases, each of which starts from InitMaquinaVirtual because every case
            /// writes to the same VM.Inst() and the static stack8087. Expected values show which
            /// operand each form treats as the destination. For example, FSUB with ST0 = 200 and
            /// ST1 = 100 expects -100 (100 - 200), while FSUBR with the same values expects 100
            /// (200 - 100).
            /// </summary>
            public void TestesInstrucoesAritmeticas(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                // Writes 0 in the BigDecimal memory format at address 500, then pushes 9 so the
                // stack holds one value before the store-and-pop to ST(3).
                Utils.FromBigDecimalToMemory((BigDecimal)0, (BigInteger)500);
                VM.stack8087.Push((BigDecimal)9);
                VM.Inst().ST3.valor8087 = (BigDecimal)0;
                VM.Inst().Parser(new string[] { "FBSTP ST(3)" });
                VM.Inst().Run();
                // Expects the count to drop to zero after FBSTP pops the single value pushed
                // above.
                assercao.IsTrue(VM.stack8087.GetQtdValues() == 0 && VM.stack8087.Pop() == (BigDecimal)9, "FBLD ST(1)");

                VM.Inst().InitMaquinaVirtual();
                Utils.FromBigDecimalToMemory((BigDecimal)0, (BigInteger)500);
                VM.stack8087.Push((BigDecimal)9);
                // Same setup as the ST(3) case, but the destination is the ten-byte memory operand
                // at the address zeroed just before.
                VM.Inst().Parser(new string[] { "FBSTP tbyte ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.stack8087.GetQtdValues() == 0 && VM.stack8087.Pop() == (BigDecimal)9, "FBLD ST(1)");

                VM.Inst().InitMaquinaVirtual();
                // FBLD reads from ST1, which was set directly rather than pushed, and is expected
                // to leave exactly one value, 9, on the stack.
                VM.Inst().ST1.valor8087 = (BigDecimal)9;
                VM.Inst().Parser(new string[] { "FBLD ST(1)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.stack8087.GetQtdValues() == 1 && VM.stack8087.Pop() == (BigDecimal)9, "FBLD ST(1)");

                VM.Inst().InitMaquinaVirtual();
                // Here the source is the general register AH holding 9, which FBLD is expected to
                // load as one new stack value.
                VM.Inst().AH.valor = 9;
                VM.Inst().Parser(new string[] { "FBLD AH" });
                VM.Inst().Run();
                assercao.IsTrue(VM.stack8087.GetQtdValues() == 1 && VM.stack8087.Pop() == (BigDecimal)9, "FBLD AH");

                VM.Inst().InitMaquinaVirtual();
                // Pushes 0, and since tan(0) = 0, FPTAN is expected to leave 0 in ST1.
                VM.stack8087.Push((BigDecimal)0);
                VM.Inst().Parser(new string[] { "FPTAN" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST1.valor8087 == (BigDecimal)0, "FPTAN");

                VM.Inst().InitMaquinaVirtual();
                // Pushes 1 and then 0, so ST0 = 0 and ST1 = 1. atan(0/1) = 0 goes to ST1, and the
                // pop makes it ST0, which is expected to read 0.
                VM.stack8087.Push((BigDecimal)1);
                VM.stack8087.Push((BigDecimal)0);
                VM.Inst().Parser(new string[] { "FPATAN" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)0, "FPATAN");

                VM.Inst().InitMaquinaVirtual();
                // With ST0 = 1 and ST1 = 1, ST1 * log2(ST0 + 1) = 1 * log2(2) = 1, which is the
                // value expected in ST1.
                VM.Inst().ST0.valor8087 = (BigDecimal)1;
                VM.Inst().ST1.valor8087 = (BigDecimal)1;
                VM.Inst().Parser(new string[] { "FYL2XP" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST1.valor8087 == (BigDecimal)1, "FYL2XP");

                VM.Inst().InitMaquinaVirtual();
                // With ST0 = 2, 2^2 - 1 = 3 is the value expected in ST0.
                VM.Inst().ST0.valor8087 = (BigDecimal)2;
                VM.Inst().Parser(new string[] { "F2XM1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)3, "F2XM1");

                VM.Inst().InitMaquinaVirtual();
                // Starts from 200 and expects ST0 to read 2 after FXTRACT.
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().Parser(new string[] { "FXTRACT" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)2, "FXTRACT");

                VM.Inst().InitMaquinaVirtual();
                // FABS turns -200 into 200 in place, and the next case has FCHS turn 200 into
                // -200.
                VM.Inst().ST0.valor8087 = (BigDecimal)(-200);
                VM.Inst().Parser(new string[] { "FABS" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)200, "FABS");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().Parser(new string[] { "FCHS" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)(-200), "FCHS");

                VM.Inst().InitMaquinaVirtual();
                // With ST2 = 200 and ST3 = 100, ST2 is expected to become 100, and the stack count
                // is expected to stay zero because only registers were set.
                VM.Inst().ST2.valor8087 = (BigDecimal)200;
                VM.Inst().ST3.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FSUBR ST(2),ST(3)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST2.valor8087 == (BigDecimal)100 && VM.stack8087.GetQtdValues() == 0, "FSUBR ST(0),ST(1)");

                VM.Inst().InitMaquinaVirtual();
                // With no operands and ST0 = 200, ST1 = 100, FISUBR is expected to leave 100 in
                // ST0 (200 - 100).
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FISUBR" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)100, "FISUBR");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                // Stores the integer 100 as a word at address 500. With ST0 = 200, FISUBR is
                // expected to give 100 in ST0.
                Utils.FromWordToMemory((BigInteger)100, 500);
                VM.Inst().Parser(new string[] { "FISUBR word ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)100, "FISUBR word ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FSUBR ST(0),ST(1)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)100, "FSUBR ST(0),ST(1)");

                VM.Inst().InitMaquinaVirtual();
                // FSUBRP with ST0 = 200 and ST1 = 100 expects 100 in ST0 and an empty stack count,
                // since the pop follows the subtraction.
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FSUBRP" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)100 && VM.stack8087.GetQtdValues() == 0, "FSUBRP");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                // Stores 100 in the BigDecimal format at 500. The memory form of FSUBRP is also
                // expected to pop, leaving 100 in ST0 and a zero count.
                Utils.FromBigDecimalToMemory((BigDecimal)100, 500);
                VM.Inst().Parser(new string[] { "FSUBRP tbyte ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)100 && VM.stack8087.GetQtdValues() == 0, "FSUBRP tbyte ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                // This repeats the FSUBR ST(0),ST(1) case above with the same values and the same
                // expectation of 100.
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FSUBR ST(0),ST(1)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)100, "FSUBR ST(0),ST(1)");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                // Written with no operands, FSUBR is expected to give the same 100 as the explicit
                // ST(0),ST(1) form.
                VM.Inst().Parser(new string[] { "FSUBR" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)100, "FSUBR");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                // The tbyte memory form reads the BigDecimal 100 at 500 and is expected to leave
                // 100 in ST0 (200 - 100).
                Utils.FromBigDecimalToMemory((BigDecimal)100, 500);
                VM.Inst().Parser(new string[] { "FSUBR tbyte ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)100, "FSUBR tbyte ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                // FSUBP with ST0 = 200 and ST1 = 100 expects -100 in ST0 (100 - 200) and an empty
                // stack count after the pop.
                VM.Inst().Parser(new string[] { "FSUBP ST(0),ST(1)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)(-100) && VM.stack8087.GetQtdValues() == 0, "FSUBP ST(0),ST(1)");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FSUBP" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)(-100) && VM.stack8087.GetQtdValues() == 0, "FSUB");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                // Writes the word 500 at address 500. FSUBP tbyte ptr[500] with ST0 = 200 is then
                // expected to give -300, that is 200 - 500.
                Utils.FromWordToMemory(500, 500);
                VM.Inst().Parser(new string[] { "FSUBP tbyte ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)(-300) && VM.stack8087.GetQtdValues() == 0, "FSUBP tbyte ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FSUB ST(0),ST(1)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)(-100), "FSUB ST(0),ST(1)");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                // Written with no operands, FSUB is expected to give -100, the same as the
                // ST(0),ST(1) form.
                VM.Inst().Parser(new string[] { "FSUB" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)(-100), "FSUB");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                // The word 100 written at 500 is read back as a tbyte operand, and the expected
                // result in ST0 is -100 (100 - 200).
                Utils.FromWordToMemory((BigInteger)100, 500);
                VM.Inst().Parser(new string[] { "FSUB tbyte ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)(-100), "FSUB tbyte ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                // FSQRT of 4 is checked through Peek on the stack instead of ST0, expecting 2.
                VM.Inst().ST0.valor8087 = (BigDecimal)4;
                VM.Inst().Parser(new string[] { "FSQRT" });
                VM.Inst().Run();
                assercao.IsTrue(VM.stack8087.Peek() == (BigDecimal)2, "FSQRT");

                VM.Inst().InitMaquinaVirtual();
                // With ST0 = 1 and ST1 = 2, 1 * 2^2 = 4 is the value expected in ST0.
                VM.Inst().ST0.valor8087 = (BigDecimal)1;
                VM.Inst().ST1.valor8087 = (BigDecimal)2;
                VM.Inst().Parser(new string[] { "FSCALE" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)4, "FSCALE");

                VM.Inst().InitMaquinaVirtual();
                // Expects 500.3 to round to 500 in ST0.
                VM.Inst().ST0.valor8087 = (BigDecimal)500.3;
                VM.Inst().Parser(new string[] { "FRNDINT" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)500, "FRNDINT");

                VM.Inst().InitMaquinaVirtual();
                // ST0 = 501 and ST1 = 2 give 501 mod 2 = 1 in ST0.
                VM.Inst().ST0.valor8087 = (BigDecimal)501;
                VM.Inst().ST1.valor8087 = (BigDecimal)2;
                VM.Inst().Parser(new string[] { "FPREM" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)1, "FPREM");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)2;
                // Writes the dword 500 at address 1000, so FIMUL with ST0 = 2 is expected to give
                // 1000 in ST0.
                Utils.FromDWordToMemory(500, 1000);
                VM.Inst().Parser(new string[] { "FIMUL dword ptr[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)1000, "FIMUL dword ptr[1000]");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)2;
                // With no operands, FIMUL is expected to put 2 * 500 = 1000 into ST1 instead of
                // ST0.
                VM.Inst().ST1.valor8087 = (BigDecimal)500;
                VM.Inst().Parser(new string[] { "FIMUL" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST1.valor8087 == (BigDecimal)1000, "FIMUL");

                VM.Inst().InitMaquinaVirtual();
                // FMULP ST(1),ST(0) with 3 and 100 expects 300 in ST1 and a zero stack count after
                // the pop.
                VM.Inst().ST0.valor8087 = (BigDecimal)3;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FMULP ST(1),ST(0)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST1.valor8087 == (BigDecimal)300 && VM.stack8087.GetQtdValues() == 0, "FMULP ST(1),ST(0)");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)3;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                // The form with no operands is expected to behave like FMULP ST(1),ST(0), giving
                // 300 in ST1 and an empty count.
                VM.Inst().Parser(new string[] { "FMULP" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST1.valor8087 == (BigDecimal)300 && VM.stack8087.GetQtdValues() == 0, "FMULP");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)3;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                // FMUL with no operands keeps the product 3 * 100 = 300 in ST0, and the next case
                // shows a space after the comma is accepted.
                VM.Inst().Parser(new string[] { "FMUL" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)300, "FMUL");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)3;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FMUL ST(0), ST(1)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)300, "FMUL ST(0), ST(1)");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)3;
                // The word 100 at address 500 times ST0 = 3 is expected to give 300 in ST0.
                Utils.FromWordToMemory((BigInteger)100, 500);
                VM.Inst().Parser(new string[] { "FMUL word ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)300, "FMUL word ptr[500]");


                VM.Inst().InitMaquinaVirtual();
                // FISUB ST(0),ST(1) with 100 and 200 expects 100 in ST0 (200 - 100).
                VM.Inst().ST0.valor8087 = (BigDecimal)100;
                VM.Inst().ST1.valor8087 = (BigDecimal)200;
                VM.Inst().Parser(new string[] { "FISUB ST(0),ST(1)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)100, "FISUB ST(0),ST(1)");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)100;
                // The word 300 at 500 with ST0 = 100 is expected to give 200 in ST0 (300 - 100).
                Utils.FromWordToMemory(300, 500);
                VM.Inst().Parser(new string[] { "FISUB word ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)200, "FISUB word ptr [500]");


                VM.Inst().InitMaquinaVirtual();
                // With no operands, FISUB with ST0 = 300 and ST1 = 100 is expected to write -200
                // (100 - 300) to ST1.
                VM.Inst().ST0.valor8087 = (BigDecimal)300;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FISUB" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST1.valor8087 == (BigDecimal)(-200), "FISUB");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)100;
                // The BigDecimal 300 at 500 divided by ST0 = 100 gives the 3 expected in ST0.
                Utils.FromBigDecimalToMemory((BigDecimal)300, 500);
                VM.Inst().Parser(new string[] { "FDIVR tbyte ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)3, "FDIVR [500]");

                VM.Inst().InitMaquinaVirtual();
                // With no operands and ST0 = 300, ST1 = 100, FDIVR is expected to write 300 / 100
                // = 3 to ST1.
                VM.Inst().ST0.valor8087 = (BigDecimal)300;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FDIVR" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST1.valor8087 == (BigDecimal)3, "FDIVR");

                VM.Inst().InitMaquinaVirtual();
                // Pushes 1000 first, then overwrites ST0 and ST1 directly. The check expects 600 /
                // 200 = 3 in ST1 and a zero stack count after the pop.
                VM.stack8087.Push((BigDecimal)1000);
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)600;
                Utils.FromBigDecimalToMemory((BigDecimal)100, (BigInteger)500);
                VM.Inst().Parser(new string[] { "FDIVP ST(1),ST(0)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST1.valor8087 == (BigDecimal)3 && VM.stack8087.GetQtdValues() == 0, "FDIVP ST(1),ST(0)");
                VM.Inst().InitMaquinaVirtual();
                // ST0 is set before the push of 1000 here, so the pushed value becomes the top of
                // the stack at execution time.
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.stack8087.Push((BigDecimal)1000);
                Utils.FromBigDecimalToMemory((BigDecimal)100, (BigInteger)500);
                VM.Inst().Parser(new string[] { "FDIVP [500]" });
                VM.Inst().Run();
                // Here the memory form is expected to leave 100 / 1000 = 0.1 at address 500 and an
                // empty stack.
                assercao.IsTrue(Utils.FromMemoryToBigDecimal(500) == (BigDecimal)0.1 && VM.stack8087.GetQtdValues() == 0, "FDIVP [500]");

                VM.Inst().InitMaquinaVirtual();
                // Only ST2 and ST3 are set. FDIV ST(3),ST(2) is expected to put 600 / 200 = 3 into
                // ST3.
                VM.Inst().ST2.valor8087 = (BigDecimal)200;
                VM.Inst().ST3.valor8087 = (BigDecimal)600;
                VM.Inst().Parser(new string[] { "FDIV ST(3),ST(2)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST3.valor8087 == (BigDecimal)3, "FDIV ST(3),ST(2)");

                VM.Inst().InitMaquinaVirtual();
                // With no operands, FDIV is expected to leave ST1 / ST0 = 600 / 200 = 3 in ST0.
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)600;
                VM.Inst().Parser(new string[] { "FDIV" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)3, "FDIV");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                // With the BigDecimal 100 at 500 and ST0 = 200, ST0 is expected to become 100 /
                // 200 = 0.5.
                Utils.FromBigDecimalToMemory((BigDecimal)100, (BigInteger)500);
                VM.Inst().Parser(new string[] { "FDIV [500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)0.5, "FDIV [500]");

                VM.Inst().InitMaquinaVirtual();
                // FADD ST(1),ST(0) expects the sum 300 in ST1, the named destination.
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                VM.Inst().Parser(new string[] { "FADD ST(1),ST(0)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST1.valor8087 == (BigDecimal)300, "FADD ST(1),ST(0)");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                // For FADD with a memory operand, the sum 200 + 100 = 300 is checked in memory at
                // 500 rather than in ST0.
                Utils.FromBigDecimalToMemory((BigDecimal)100, (BigInteger)500);
                VM.Inst().Parser(new string[] { "FADD [500]" });
                VM.Inst().Run();
                assercao.IsTrue(Utils.FromMemoryToBigDecimal(500) == (BigDecimal)300, "FADD [500]");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                VM.Inst().ST1.valor8087 = (BigDecimal)100;
                // FADAP ST(1),ST(0) expects 300 in ST1 and an empty stack count, the pop following
                // the add.
                VM.Inst().Parser(new string[] { "FADAP ST(1),ST(0)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST1.valor8087 == (BigDecimal)300 && VM.stack8087.GetQtdValues() == 0, "FADAP ST(1),ST(0)");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)200;
                // The memory form of FADAP is expected to write 300 back to address 500 and also
                // leave a zero stack count.
                Utils.FromBigDecimalToMemory((BigDecimal)100, (BigInteger)500);
                VM.Inst().Parser(new string[] { "FADAP [500]" });
                VM.Inst().Run();
                assercao.IsTrue(Utils.FromMemoryToBigDecimal(500) == (BigDecimal)300 && VM.stack8087.GetQtdValues() == 0, "FADAP [500]");
            }

            /// <summary>
            /// Store and load cases that move values between the stack and memory widths word,
            /// dword and qword, again each starting from InitMaquinaVirtual. Store results are read
            /// back with the Utils reader that matches the width the instruction wrote.
            /// </summary>
            public void TestesInstrucoesArmazenamento(AssercaoSuiteClasse assercao)
            {

                VM.Inst().InitMaquinaVirtual();
                // 1000.5 truncated gives 1000, which FISTTP is expected to store as a qword at 500
                // while popping the stack to a zero count.
                VM.Inst().ST0.valor8087 = (BigDecimal)1000.5;
                VM.Inst().Parser(new string[] { "FISTTP qword ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(Utils.FromMemoryToQWord(500) == 1000 && VM.stack8087.GetQtdValues() == 0, "FISTTP qword ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                // The same truncation to 1000 is checked at dword width, read back with
                // FromMemoryToDWord.
                VM.Inst().ST0.valor8087 = (BigDecimal)1000.5;
                VM.Inst().Parser(new string[] { "FISTTP dword ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(Utils.FromMemoryToDWord(500) == 1000 && VM.stack8087.GetQtdValues() == 0, "FISTTP dword ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                // At word width, 1000 still fits in 16 bits, so the stored value reads back
                // unchanged.
                VM.Inst().ST0.valor8087 = (BigDecimal)1000.5;
                VM.Inst().Parser(new string[] { "FISTTP word ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(Utils.FromMemoryToWord(500) == 1000 && VM.stack8087.GetQtdValues() == 0, "FISTTP word ptr[500]");

                //FISTP
                VM.Inst().InitMaquinaVirtual();
                // FISTP stores the whole value 1000 with no rounding question and is expected to
                // pop as well.
                VM.Inst().ST0.valor8087 = (BigDecimal)1000;
                VM.Inst().Parser(new string[] { "FISTP qword ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(Utils.FromMemoryToQWord(500) == 1000 && VM.stack8087.GetQtdValues() == 0, "FISTP qword ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)1000;
                VM.Inst().Parser(new string[] { "FISTP dword ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(Utils.FromMemoryToDWord(500) == 1000 && VM.stack8087.GetQtdValues() == 0, "FISTP dword ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)1000;
                VM.Inst().Parser(new string[] { "FISTP word ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(Utils.FromMemoryToWord(500) == 1000 && VM.stack8087.GetQtdValues() == 0, "FISTP word ptr[500]");


                //FIST
                VM.Inst().InitMaquinaVirtual();
                // Plain FIST stores without popping, so these cases check only the memory value
                // and not the stack count.
                VM.Inst().ST0.valor8087 = (BigDecimal)1000;
                VM.Inst().Parser(new string[] { "FIST qword ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(Utils.FromMemoryToQWord(500) == 1000, "FIST qword ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)1000;
                VM.Inst().Parser(new string[] { "FIST dword ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(Utils.FromMemoryToDWord(500) == 1000, "FIST dword ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().ST0.valor8087 = (BigDecimal)1000;
                VM.Inst().Parser(new string[] { "FIST word ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(Utils.FromMemoryToWord(500) == 1000, "FIST word ptr[500]");


                VM.Inst().InitMaquinaVirtual();
                // Writes 1000 as a double at address 500, and FLD qword is expected to load it as
                // 1000 into ST0.
                Utils.FromNumberDOUBLEToMemory(1000, 500);
                VM.Inst().Parser(new string[] { "FLD qword ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)1000, "FLD qword ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                // At dword width the value is written as a float before FLD loads it.
                Utils.FromNumberFloatToMemory(1000, 500);
                VM.Inst().Parser(new string[] { "FLD dword ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)1000, "FLD dword ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                // FILD ST(1) is expected to copy the 1000 in ST1 into ST0.
                VM.Inst().ST1.valor8087 = (BigDecimal)1000;
                VM.Inst().Parser(new string[] { "FILD ST(1)" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)1000, "FILD ST(1)");

                VM.Inst().InitMaquinaVirtual();
                Utils.FromQwordToMemory(1000, 500);
                // Pushes 50 before FILD loads the qword 1000, and the check expects the loaded
                // 1000, not 50, to be in ST0.
                VM.stack8087.Push((BigDecimal)50);
                VM.Inst().Parser(new string[] { "FILD qword ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)1000, "FILD qword ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                // The dword case repeats the pushed-50 setup and expects 1000 in ST0.
                Utils.FromDWordToMemory(1000, 500);
                VM.stack8087.Push((BigDecimal)50);
                VM.Inst().Parser(new string[] { "FILD dword ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)1000, "FILD dword ptr[500]");

                VM.Inst().InitMaquinaVirtual();
                // The word case does the same at 16-bit width, with 1000 read from address 500.
                Utils.FromWordToMemory(1000, 500);
                VM.stack8087.Push((BigDecimal)50);
                VM.Inst().Parser(new string[] { "FILD word ptr[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().ST0.valor8087 == (BigDecimal)1000, "FILD word ptr[500]");
            }




        }
    }
}
