/*
 * Turns SSE1 mnemonics into instruction objects and tests those instructions on the emulator.
 * ParserSS1.Parser receives a mnemonic and up to three register operands. It appends one matching
 * instruction object to the caller's program list and returns true, or returns false for any name
 * it does not match. The nested Testes class drives the VM singleton. Each scenario resets it,
 * seeds registers or memory, feeds assembly text to VM.Inst().Parser, calls Run, and checks lanes,
 * memory or flags through the assertion object. VM state is shared by every scenario, so each one
 * starts with InitMaquinaVirtual before any seeding.
 */
using ProjetoEstudosAssembly.Main.instrucoes_sse1.aritmeticas;
using ProjetoEstudosAssembly.Main.instrucoes_sse1.comparacao;
using ProjetoEstudosAssembly.Main.instrucoes_sse1.conversao;
using ProjetoEstudosAssembly.Main.instrucoes_sse1.Integer;
using ProjetoEstudosAssembly.Main.instrucoes_sse1.logica;
using ProjetoEstudosAssembly.Main.instrucoes_sse1.movimento_de_dados;
using ProjetoEstudosAssembly.Main.instrucoes_sse1.suffle_e_unpack;
using ProjetoEstudosAssembly.Util;
using System.Collections.Generic;
using System.Linq;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse1
{
    /// <summary>
    /// Holds the static SSE1 mnemonic dispatch and, nested inside, the test suite for those
    /// instructions.
    /// </summary>
    public class ParserSS1
    {

        /// <summary>
        /// Matches the mnemonic with a C# string switch, which is exact and case-sensitive, so only
        /// upper-case names such as "ADDSS" are recognised. On a match, one new instruction object
        /// is appended to the caller's list. On no match, the list is left untouched and false is
        /// returned, so the caller can try another instruction table. The Register arguments, null
        /// or not, are handed to the constructors as they are; this method does no operand
        /// validation.
        /// </summary>
        public static bool Parser(ref List<Instrucao> code, string nameInstruction, Register firstReg, Register secondReg, Register thirdReg)
        {
            // Only four cases use thirdReg: PEXTRW, PINSRW, PSHUFW and SHUFPS. Every other case
            // builds its instruction from firstReg and secondReg and ignores the third operand.
            switch (nameInstruction)
            {
                // Data-movement group: moves between register halves, single lanes and unaligned
                // packs.
                case "MOVHLPS":
                    code.Add(new MOVHLPS(firstReg, secondReg));
                    return true;
                case "MOVHPS":
                    code.Add(new MOVHPS(firstReg, secondReg));
                    return true;
                case "MOVLHPS":
                    code.Add(new MOVLHPS(firstReg, secondReg));
                    return true;
                case "MOVLPS":
                    code.Add(new MOVLPS(firstReg, secondReg));
                    return true;
                case "MOVSS":
                    code.Add(new MOVSS(firstReg, secondReg));
                    return true;
                case "MOVUPS":
                    code.Add(new MOVUPS(firstReg, secondReg));
                    return true;
                // Arithmetic group: packed (PS) forms act on every float lane, scalar (SS) forms
                // on lane 0 only.
                case "ADDSS":
                    code.Add(new ADDSS(firstReg, secondReg));
                    return true;
                case "DIVPS":
                    code.Add(new DIVPS(firstReg, secondReg));
                    return true;
                case "DIVSS":
                    code.Add(new DIVSS(firstReg, secondReg));
                    return true;
                case "MAXPS":
                    code.Add(new MAXPS(firstReg, secondReg));
                    return true;
                case "MAXSS":
                    code.Add(new MAXSS(firstReg, secondReg));
                    return true;
                case "MINPS":
                    code.Add(new MINPS(firstReg, secondReg));
                    return true;
                case "MINSS":
                    code.Add(new MINSS(firstReg, secondReg));
                    return true;
                case "MULPS":
                    code.Add(new MULPS(firstReg, secondReg));
                    return true;
                case "MULSS":
                    code.Add(new MULSS(firstReg, secondReg));
                    return true;
                case "RCPPS":
                    code.Add(new RCPPS(firstReg, secondReg));
                    return true;
                case "RCPSS":
                    code.Add(new RCPSS(firstReg, secondReg));
                    return true;
                case "RSQRTPS":
                    code.Add(new RSQRTPS(firstReg, secondReg));
                    return true;
                case "RSQRTSS":
                    code.Add(new RSQRTSS(firstReg, secondReg));
                    return true;
                case "SQRTPS":
                    code.Add(new SQRTPS(firstReg, secondReg));
                    return true;
                case "SQRTSS":
                    code.Add(new SQRTSS(firstReg, secondReg));
                    return true;
                // Bitwise logic group on the packed float registers.
                case "ANDPS":
                    code.Add(new ANDPS(firstReg, secondReg));
                    return true;
                case "ORPS":
                    code.Add(new ORPS(firstReg, secondReg));
                    return true;
                case "XORPS":
                    code.Add(new XORPS(firstReg, secondReg));
                    return true;
                case "ANDNPS":
                    code.Add(new ANDNPS(firstReg, secondReg));
                    return true;
                // Comparison group; COMISS is the one whose test reads the flags instead of a
                // register lane.
                case "CMPPS":
                    code.Add(new CMPPS(firstReg, secondReg));
                    return true;
                case "CMPSS":
                    code.Add(new CMPSS(firstReg, secondReg));
                    return true;
                case "COMISS":
                    code.Add(new COMISS(firstReg, secondReg));
                    return true;
                // Conversions between packed or scalar integers and single-precision floats.
                case "CVTPI2PS":
                    code.Add(new CVTPI2PS(firstReg, secondReg));
                    return true;
                case "CVTPS2PI":
                    code.Add(new CVTPS2PI(firstReg, secondReg));
                    return true;
                case "CVTSI2SS":
                    code.Add(new CVTSI2SS(firstReg, secondReg));
                    return true;
                case "CVTSS2SI":
                    code.Add(new CVTSS2SI(firstReg, secondReg));
                    return true;
                case "CVTTPS2PI":
                    code.Add(new CVTTPS2PI(firstReg, secondReg));
                    return true;
                // Integer operations on bytes and words held in the SIMD registers.
                case "PAVGB":
                    code.Add(new PAVGB(firstReg, secondReg));
                    return true;
                case "PAVGW":
                    code.Add(new PAVGW(firstReg, secondReg));
                    return true;
                // In the tests the third operand (AH) holds the word index and the second is the
                // source, so "PEXTRW CX,xmm1,AH" with AH = 1 reads word 1.
                case "PEXTRW":
                    code.Add(new PEXTRW(firstReg, secondReg, thirdReg));
                    return true;
                case "PINSRW":
                    code.Add(new PINSRW(firstReg, secondReg, thirdReg));
                    return true;
                case "PMAXSW":
                    code.Add(new PMAXSW(firstReg, secondReg));
                    return true;
                case "PMAXUB":
                    code.Add(new PMAXUB(firstReg, secondReg));
                    return true;
                case "PSHUFW":
                    code.Add(new PSHUFW(firstReg, secondReg, thirdReg));
                    return true;
                case "PMINSW":
                    code.Add(new PMINSW(firstReg, secondReg));
                    return true;
                case "PMINUB":
                    code.Add(new PMINUB(firstReg, secondReg));
                    return true;
                case "PMOVMSKB":
                    code.Add(new PMOVMSKB(firstReg, secondReg));
                    return true;
                case "PMULHUW":
                    code.Add(new PMULHUW(firstReg, secondReg));
                    return true;
                case "PSADBW":
                    code.Add(new PSADBW(firstReg, secondReg));
                    return true;
                // Shuffle and unpack group; SHUFPS takes its lane selector in the third register,
                // as the tests load it through MOV AH,3.
                case "SHUFPS":
                    code.Add(new SHUFPS(firstReg, secondReg, thirdReg));
                    return true;
                case "UNPCKHPS":
                    code.Add(new UNPCKHPS(firstReg, secondReg));
                    return true;
                case "UNPCKLPS":
                    code.Add(new UNPCKLPS(firstReg, secondReg));
                    return true;


            }
            // Reached for every name not listed above, including lower-case spellings of listed
            // ones.
            return false;
        }


        /// <summary>
        /// Test suite whose public methods each take an AssercaoSuiteClasse and run a series of
        /// independent scenarios against the VM singleton.
        /// </summary>
        public class  Testes : parser.SuiteClasseTestes
        {
            /// <summary>
            /// The string is the suite label handed to the base class.
            /// </summary>
            public Testes()
                : base("testes de instrucoes SSE1") { }

            /// <summary>
            /// Checks UNPCKLPS, UNPCKHPS and SHUFPS, each with both a memory and a register source
            /// operand.
            /// </summary>
            public void TesteInstrucaoDeSuffleEUnpack(AssercaoSuiteClasse assercao)
            {
                List<string> code = new List<string>();
                code.Clear();

                // The reset must come before the seeding below; otherwise values from the previous
                // scenario stay in the shared VM.
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().xmm0.SetFloat(0, 1);
                VM.Inst().xmm0.SetFloat(1, 2);

                // Floats are 4 bytes wide, so addresses 100 and 104 are lanes 0 and 1 of the
                // 16-byte operand [100]. UNPCKLPS interleaves the low lanes as dest0, src0, dest1,
                // src1: 1, 3, 2, 4.
                Utils.FromNumberFloatToMemory(3, 100);
                Utils.FromNumberFloatToMemory(4, 104);

                VM.Inst().Parser("UNPCKLPS xmm0,[100]");
                VM.Inst().Run();
                assercao.IsTrue(
                    VM.Inst().xmm0.GetFloat(0) == 1 && VM.Inst().xmm0.GetFloat(1) == 3 &&
                    VM.Inst().xmm0.GetFloat(2) == 2 && VM.Inst().xmm0.GetFloat(3) == 4
                    , "UNPCKLPS xmm0,xmm1");


                code.Clear();

                // Same expectation as above, with xmm1 lanes 0 and 1 (3 and 4) as the source
                // instead of memory.
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().xmm0.SetFloat(0, 1);
                VM.Inst().xmm0.SetFloat(1, 2);
                VM.Inst().xmm1.SetFloat(0, 3);
                VM.Inst().xmm1.SetFloat(1, 4);

                VM.Inst().Parser("UNPCKLPS xmm0,xmm1");
                VM.Inst().Run();
                assercao.IsTrue(
                    VM.Inst().xmm0.GetFloat(0) == 1 && VM.Inst().xmm0.GetFloat(1) == 3 &&
                    VM.Inst().xmm0.GetFloat(2) == 2 && VM.Inst().xmm0.GetFloat(3) == 4
                    , "UNPCKLPS xmm0,xmm1");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().xmm0.SetFloat(2, 4);
                VM.Inst().xmm0.SetFloat(3, 5);

                // Addresses 108 and 112 are lanes 2 and 3 of the operand [100]. UNPCKHPS
                // interleaves the high lanes: xmm0 lanes 2,3 (4, 5) with source lanes 2,3 (2, 3)
                // give 4, 2, 5, 3.
                Utils.FromNumberFloatToMemory(2, 108);
                Utils.FromNumberFloatToMemory(3, 112);

                VM.Inst().Parser("UNPCKHPS xmm0,[100]");
                VM.Inst().Run();

                assercao.IsTrue(
                    VM.Inst().xmm0.GetFloat(0) == 4 && VM.Inst().xmm0.GetFloat(1) == 2 &&
                    VM.Inst().xmm0.GetFloat(2) == 5 && VM.Inst().xmm0.GetFloat(3) == 3
                    , "UNPCKHPS xmm0,xmm1");


                code.Clear();

                VM.Inst().InitMaquinaVirtual();
                // Register version of the UNPCKHPS case: only the high lanes of both registers are
                // seeded, because the low lanes do not reach the result.
                VM.Inst().xmm0.SetFloat(2, 4);
                VM.Inst().xmm0.SetFloat(3, 5);
                VM.Inst().xmm1.SetFloat(2, 2);
                VM.Inst().xmm1.SetFloat(3, 3);

                VM.Inst().Parser("UNPCKHPS xmm0,xmm1");
                VM.Inst().Run();

                assercao.IsTrue(
                    VM.Inst().xmm0.GetFloat(0) == 4 && VM.Inst().xmm0.GetFloat(1) == 2 &&
                    VM.Inst().xmm0.GetFloat(2) == 5 && VM.Inst().xmm0.GetFloat(3) == 3
                    , "UNPCKHPS xmm0,xmm1");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                // Four consecutive floats 1, 2, 3, 4 at 1000..1012 form the full 16-byte source
                // [1000].
                Utils.FromNumberFloatToMemory(1, 1000);
                Utils.FromNumberFloatToMemory(2, 1004);
                Utils.FromNumberFloatToMemory(3, 1008);
                Utils.FromNumberFloatToMemory(4, 1012);

                // Parser takes several lines and builds one program, so the MOV runs first and AH
                // already holds the selector when SHUFPS reads it as its third operand.
                VM.Inst().Parser("MOV AH,3", "SHUFPS xmm0,[1000],AH");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 4, "SHUFPS xmm0,xmm1,AH");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();


                // All four lanes of xmm1 get distinct values 1..4, so the lane that reaches xmm0
                // can be told apart.
                VM.Inst().xmm1.SetFloat(0,1);
                VM.Inst().xmm1.SetFloat(1, 2);
                VM.Inst().xmm1.SetFloat(2, 3);
                VM.Inst().xmm1.SetFloat(3, 4);



                VM.Inst().Parser("MOV AH,3", "SHUFPS xmm0,xmm1,AH");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 4, "SHUFPS xmm0,xmm1,AH");
            }


            /// <summary>
            /// Integer SIMD scenarios: sum of absolute differences, high multiply, mask extraction,
            /// min/max, word insert/extract and averages.
            /// </summary>
            public void TesteInstrucoesDeIntegers(AssercaoSuiteClasse assercao)
            {
                List<string> code = new List<string>();
                code.Clear();

                VM.Inst().InitMaquinaVirtual();
                
                
                // Both byte-loading snippets go into the same program, so they need distinct loop
                // labels ("loop1", "loop2"); a repeated label would make the two LOOP jumps
                // ambiguous.
                code.AddRange(loadAllBytes("loop1", 2,"xmm0"));
                code.AddRange(loadAllBytes("loop2", 1, "xmm1"));
                
                    

                // With eight bytes of 2 against eight bytes of 1, each |2 − 1| is 1, and the sum
                // over eight bytes is 8, the 2 * 4 the check expects in word 0.
                code.Add("PSADBW xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 2 * 4,
                    "PSADBW xmm0,xmm1");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                // loadAllWords writes the lanes directly, not through assembly, so the program
                // passed to Parser holds only the instruction under test.
                loadAllWords("xmm0", 3);
                loadAllWords("xmm1", 5);

                VM.Inst().Parser("PMULHUW xmm0,xmm1");
                VM.Inst().Run();

                // The check expects word 0 to hold the high word of the 3 × 5 product, 0.
                assercao.IsTrue(((VM.Inst().xmm0.GetWord(0) == (3 * 5) >> 16)),
                    "PMULHUW xmm0,xmm1");


                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // Eight bytes of value 1 go into xmm0. PMOVMSKB then gathers one bit per byte into
                // AX, and the check reads bits of AX through Utils.GetBit.
                code.AddRange(loadAllBytes("loop1", 1, "xmm0"));
                code.Add("PMOVMSKB AX, xmm0");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue((Utils.GetBit(VM.Inst().AX.valor, 0,8) == 1),
                    "PMOVMSKB AX,xmm0");
                code.Clear();


                VM.Inst().InitMaquinaVirtual();

                // Per byte, min(30, 5) is 5, so byte 0 of xmm0 must become 5.
                code.AddRange(loadAllBytes("loop1", 30, "xmm0"));
                code.AddRange(loadAllBytes("loop2", 5, "xmm1"));

                code.Add("PMINUB xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue((VM.Inst().xmm0.GetByte(0) == 5),
                    "PMINUB xmm0,xmm1");

                code.Clear();


                VM.Inst().InitMaquinaVirtual();


                // These direct writes come after the reset and before the program runs. code was
                // cleared above, so the program is just the PMINSW line, and min(35, 20) gives 20
                // in word 0.
                loadAllWords("xmm0",35);
                loadAllWords("xmm1",20);

                
                code.Add("PMINSW xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue((VM.Inst().xmm0.GetWord(0) == 20),
                    "PMINSW xmm0,xmm1");

                code.Clear();

               
                VM.Inst().InitMaquinaVirtual();



                // max(50, 100) = 100 in every byte.
                code.AddRange(loadAllBytes("loop1", 50, "xmm0"));
                code.AddRange(loadAllBytes("loop2", 100, "xmm1"));

                code.Add("PMAXUB xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 100,
                    "PMAXSW xmm0,xmm1");

                code.Clear();



                VM.Inst().InitMaquinaVirtual();


                // Signed word maximum: max(50, 100) = 100 in word 0.
                loadAllWords("xmm0", 50);
                loadAllWords("xmm1", 100);

                VM.Inst().Parser("PMAXSW xmm0,xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 100,
                    "PMAXSW xmm0,xmm1");

                code.Clear();



                VM.Inst().InitMaquinaVirtual();


                // AH = 1 selects word 1 of xmm1, and CX = 6 is the value written there; the other
                // words are not checked.
                VM.Inst().AH.valor = 1;
                VM.Inst().CX.valor = 6;


                code.Add("PINSRW xmm1, CX, AH");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm1.GetWord(1) == 6,
                    "PINSRW xmm1, CX, AH");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();


                // Word 1 of xmm1 holds 5, and AH = 1 picks that word, so CX must read 5.
                VM.Inst().AH.valor = 1;
                VM.Inst().xmm1.SetWord(1, 5);

                code.Add("PEXTRW CX,xmm1,AH");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().CX.valor == 5,
                    "PEXTRW CX,xmm1,AH");

                code.Clear();




                VM.Inst().InitMaquinaVirtual();

                loadAllWords("xmm0", 5);
                // The memory at 100 supplies PAVGW's second operand, sized by xmm0's word count,
                // with 0x1 as the value argument. The result matches the register case below.
                Utils.FromWordsToMemory(VM.Inst().xmm0.qtdWordsPack, 0x1, 100);
                code.Add($"PAVGW xmm0,[100]");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();


                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 3,
                    "PAVGW xmm0,xmm1");

                code.Clear();


                VM.Inst().InitMaquinaVirtual();

                loadAllWords("xmm0", 5);
                loadAllWords("xmm1", 1);
                // PAVGW rounds up: (5 + 1 + 1) >> 1 = 3 in every word.
                code.Add("PAVGW xmm0,xmm1");
                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 3,
                    "PAVGW xmm0,xmm1");

                code.Clear();


                VM.Inst().InitMaquinaVirtual();

                // Writes byte 4 at each address 100..107, eight bytes, the span checked through
                // bytes 0 and 1 of the result.
                for (int i = 0; i < 8; i++)
                {
                    Utils.FromBytesToMemory(4, 100 + i);
                }

                // Byte average with rounding: (8 + 4 + 1) >> 1 = 6, checked in bytes 0 and 1.
                code.AddRange(loadAllBytes("loop1", 8, "xmm0"));
                code.Add("PAVGB xmm0,[100]");
                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(
                    VM.Inst().xmm0.GetByte(0) == 6 &&
                    VM.Inst().xmm0.GetByte(1) == 6,
                    "PAVGB xmm0,[100]");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                code.AddRange(loadAllBytes("loop1", 3, "xmm0"));
                // Any label different from "loop1" works; "looo2" only has to be unique in this
                // program.
                code.AddRange(loadAllBytes("looo2", 1, "xmm1"));

                code.Add("PAVGB xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                // (3 + 1 + 1) >> 1 = 2 in byte 0.
                assercao.IsTrue(
                    VM.Inst().xmm0.GetByte(0) == 2,
                    "PAVGB xmm0,xmm1");
            }

            /// <summary>
            /// Integer-to-float and float-to-integer conversions, with memory and register sources.
            /// </summary>
            public void TesteConversao(AssercaoSuiteClasse assercao)
            {
                List<string> code = new List<string>();
                code.Clear();
                
                VM.Inst().InitMaquinaVirtual();

                // The integer 8 stored as a dword at 1000 must come back as the float 8.0 in lane
                // 0.
                Utils.FromDWordToMemory(8,1000);
                code.Add("CVTPI2PS xmm0,[1000]");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 8,
                    "CVTPI2PS xmm0,[1000]");
                code.Clear();


                VM.Inst().InitMaquinaVirtual();

                // loadDoubleWords fills every dword lane of xmm1 with 5, so lane 0 of the source
                // is 5 whichever lanes the conversion reads.
                loadDoubleWords("xmm1", 5);
                code.Add("CVTPI2PS xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 5,
                    "CVTPI2PS xmm0,xmm1");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                Utils.FromDWordToMemory(3, 1000);
                code.Add("CVTPI2PS xmm0,[1000]");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 3,
                    "CVTPI2PS xmm0,[1000]");
                code.Clear();


                VM.Inst().InitMaquinaVirtual();

                Utils.FromNumberFloatToMemory(5,1000);
                // Float 5.0 at 1000 truncates to the integer 5, read back from xmm0 as a dword.
                code.Add("CVTTPS2PI xmm0,[1000]");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) ==5 ,
                    "CVTTPS2PI xmm0,[1000]");
                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                // 3.6f goes into every float lane of xmm1. CVTT truncates, so dword 0 of xmm0 is 3.
                loadSingleFlutuantPoints("xmm1", 3.6f);
               
                code.Add("CVTTPS2PI xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 3,
                    "CVTTPS2PI xmm0,xmm1");
                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                // Scalar conversion: only the dword at 1000 is involved, and lane 0 of xmm0 must
                // become 7.0.
                Utils.FromDWordToMemory(7,1000);

                code.Add("CVTSI2SS xmm0,[1000]");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 7,
                    "CVTSI2SS xmm0,xmm1");
                code.Clear();


                VM.Inst().InitMaquinaVirtual();

                Utils.FromDWordToMemory(5, 1000);

                code.Add("CVTSI2SS xmm0,[1000]");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 5,
                    "CVTSI2SS xmm0,xmm1");
                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                // Register form of CVTSI2SS; every dword lane of xmm1 holds 5, so lane 0 of xmm0
                // must become 5.0.
                loadDoubleWords("xmm1", 5);

                code.Add("CVTSI2SS xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 5,
                    "CVTSI2SS xmm0,xmm1");
                code.Clear();



                VM.Inst().InitMaquinaVirtual();

                // 2.0 is an exact integer, so rounded (CVTPS2PI) and truncated conversion give the
                // same 2 in both dwords checked.
                loadSingleFlutuantPoints("xmm1", 2);

                code.Add("CVTPS2PI xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 2 && VM.Inst().xmm0.GetDWord(1) == 2,
                    "CVTPS2PI xmm0,xmm1");
                code.Clear();




            }

            /// <summary>
            /// COMISS flag output and CMPSS lane results for several AH values and operand pairs.
            /// </summary>
            public void TesteComparacao(AssercaoSuiteClasse assercao)
            {
                List<string> code = new List<string>();
                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0",1);
                loadSingleFlutuantPoints("xmm1", 1);

                // The lanes are equal (1 and 1), so the check expects the zero flag read through
                // FlagsConfig to be 1, while lane 0 of xmm0 stays 1.
                VM.Inst().Parser("MOV AH,0", "COMISS xmm0, xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1 && FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1,
                    "COMISS xmm0,xmm1,3");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 1);
                loadSingleFlutuantPoints("xmm1", 3);

                // Each CMPSS scenario sets AH in the same program just before the compare, varying
                // only AH and the lane values. The result is checked as the float 0 or 1 in lane 0
                // of xmm0.
                VM.Inst().Parser("MOV AH,5", "CMPSS xmm0, xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 0,
                    "CMPSS xmm0,xmm1,3");


                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 4);
                loadSingleFlutuantPoints("xmm1", 3);

                VM.Inst().Parser("MOV AH,3", "CMPSS xmm0, xmm1");
                // Same inputs and expectation as the previous scenario; the reset before it means
                // neither depends on the other's result.
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1,
                    "CMPSS xmm0,xmm1,3");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 4);
                loadSingleFlutuantPoints("xmm1", 3);

                VM.Inst().Parser("MOV AH,3", "CMPSS xmm0, xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1,
                    "CMPSS xmm0,xmm1,3");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 3);
                loadSingleFlutuantPoints("xmm1", 2);

                // With AH = 2 and lanes 3 and 2, the check expects 0.
                VM.Inst().Parser("MOV AH,2", "CMPSS xmm0, xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 0,
                    "CMPSS xmm0,xmm1,2");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 1);
                loadSingleFlutuantPoints("xmm1", 3);

                // With AH = 1 and lanes 1 and 3, the check expects 1.
                VM.Inst().Parser("MOV AH,1", "CMPSS xmm0, xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1,
                    "CMPSS xmm0,xmm1,1");

                code.Clear();


                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 3);
                loadSingleFlutuantPoints("xmm1", 3);

                // With AH = 0 and equal lanes (3 and 3), the check expects 1.
                VM.Inst().Parser("MOV AH,0", "CMPSS xmm0, xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1,
                    "CMPSS xmm0,xmm1,0");


            }
            /// <summary>
            /// Bitwise packed operations, with the float lanes filled with small whole numbers.
            /// </summary>
            public void TesteLogicas(AssercaoSuiteClasse assercao)
            {
                List<string> code = new List<string>();
                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                // The expected values match integer bitwise arithmetic on the lane values: 0 ^ 3 =
                // 3 here, then 1 ^ 3 = 2, 1 | 4 = 5 and 1 & 3 = 1 below.
                loadSingleFlutuantPoints("xmm0", 0);
                loadSingleFlutuantPoints("xmm1", 3);

                VM.Inst().Parser("XORPS xmm0, xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 3,
                    "ANDNPS xmm0, xmm1");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 1);
                loadSingleFlutuantPoints("xmm1", 3);

                VM.Inst().Parser("XORPS xmm0, xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 2,
                    "XORPS xmm0, xmm1");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 1);
                loadSingleFlutuantPoints("xmm1", 4);

                VM.Inst().Parser("ORPS xmm0, xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 5,
                    "ORPS xmm0, xmm1");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 1);
                loadSingleFlutuantPoints("xmm1", 3);

                VM.Inst().Parser("ANDPS xmm0, xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1,
                    "ANDPS xmm0,xmm1");
            }
            /// <summary>
            /// Scalar operations with a memory destination and packed operations on registers; in
            /// each memory case the preset value at the address is replaced by the result.
            /// </summary>
            public void TesteAritmeticas(AssercaoSuiteClasse assercao)
            {
                List<string> code = new List<string>();
                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                // [1500] holds 5 before the run, and the result overwrites it. The expected value
                // comes from xmm0's lane 0: 1 / √4 = 0.5.
                Utils.FromNumberFloatToMemory(5, 1500);
                loadSingleFlutuantPoints("xmm0", 4);

                VM.Inst().Parser("RSQRTSS [1500], xmm0");
                VM.Inst().Run();

                // The result is read back from the destination address, not from a register.
                float result = Utils.FromMemoryToNumberFloat(1500);

                assercao.IsTrue(result == 0.5f,
                    "RSQRTSS [1500], xmm0");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                Utils.FromNumberFloatToMemory(5, 1500);
                // √9 = 3 must replace the 5 at [1500].
                loadSingleFlutuantPoints("xmm0", 9);

                VM.Inst().Parser("SQRTSS [1500], xmm0");
                VM.Inst().Run();

                float result2 = Utils.FromMemoryToNumberFloat(1500);

                assercao.IsTrue(result2 == 3,
                    "RSQRTSS");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                Utils.FromNumberFloatToMemory(5, 1500);
                // Reciprocal of xmm0's lane 0: 1 / 2 = 0.5 must replace the 5 at [1500].
                loadSingleFlutuantPoints("xmm0", 2);

                VM.Inst().Parser("RCPSS [1500], xmm0");
                VM.Inst().Run();

                float result3 = Utils.FromMemoryToNumberFloat(1500);

                assercao.IsTrue(result3 == 0.5f,
                    "RCPSS [1500],xmm0");


                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                Utils.FromNumberFloatToMemory(5, 1500);
                // Here the destination value takes part: 5 × 3 = 15.
                loadSingleFlutuantPoints("xmm0", 3);

                VM.Inst().Parser("MULSS [1500], xmm0");
                VM.Inst().Run();

                float result4 = Utils.FromMemoryToNumberFloat(1500);

                assercao.IsTrue(result4 == 15,
                    "MULSS [1500],xmm0");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                // min(2, 3) = 2, the value already at [1500], so the check passes only if the
                // minimum is taken, not a copy of xmm0.
                Utils.FromNumberFloatToMemory(2, 1500);
                loadSingleFlutuantPoints("xmm0", 3);

                VM.Inst().Parser("MINSS [1500], xmm0");
                VM.Inst().Run();

                float result7 = Utils.FromMemoryToNumberFloat(1500);

                assercao.IsTrue(result7 == 2);

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                // max(2, 3) = 3; this time the result comes from xmm0 and must overwrite the 2 at
                // [1000].
                Utils.FromNumberFloatToMemory(2, 1000);
                loadSingleFlutuantPoints("xmm0", 3);

                VM.Inst().Parser("MAXSS [1000], xmm0");
                VM.Inst().Run();

                float result8 = Utils.FromMemoryToNumberFloat(1000);

                assercao.IsTrue(result8 == 3,
                    "MAXSS [1000],xmm0");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                // The expected value is 2 / 3, the destination 2 at [1000] divided by 3 in xmm0.
                Utils.FromNumberFloatToMemory(2, 1000);
                loadSingleFlutuantPoints("xmm0", 3);

                VM.Inst().Parser("DIVSS [1000], xmm0");
                VM.Inst().Run();

                float result10 = Utils.FromMemoryToNumberFloat(1000);

                assercao.IsTrue(result10 == 2f / 3f,
                    "DIVSS");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 4);

                // Single-operand form: the instruction acts on xmm0's own lanes, √4 = 2 in lanes 0
                // and 1.
                VM.Inst().Parser("SQRTPS xmm0");
                VM.Inst().Run();

                assercao.IsTrue(
                    VM.Inst().xmm0.GetFloat(0) == 2 &&
                    VM.Inst().xmm0.GetFloat(1) == 2,
                    "SQRTPS xmm0");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 5);

                // 1 / 5 compared exactly with the literal 0.2f in lanes 0 and 1.
                VM.Inst().Parser("RCPPS xmm0");
                VM.Inst().Run();

                assercao.IsTrue(
                   VM.Inst().xmm0.GetFloat(0) == 0.2f &&
                   VM.Inst().xmm0.GetFloat(1) == 0.2f,
                   "RCPPS xmm0");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 3);
                loadSingleFlutuantPoints("xmm1", 5);


                // 3 × 5 = 15 per lane.
                VM.Inst().Parser("MULPS xmm0,xmm1");
                VM.Inst().Run();

                assercao.IsTrue(
                  VM.Inst().xmm0.GetFloat(0) == 15 &&
                  VM.Inst().xmm0.GetFloat(1) == 15,
                  "MULPS xmm0,xmm1");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 5);
                loadSingleFlutuantPoints("xmm1", 2);

                 // This scenario goes through the list-and-ToArray path instead of a literal
                 // string; both reach the same Parser.
                 code.Add("MINPS xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(
                  VM.Inst().xmm0.GetFloat(0) == 2 &&
                  VM.Inst().xmm0.GetFloat(1) == 2,
                  "MINPS xmm0,xmm1");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 2);
                loadSingleFlutuantPoints("xmm1", 3);

                // max(2, 3) = 3 per lane.
                code.Add("MAXPS xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(
                  VM.Inst().xmm0.GetFloat(0) == 3 &&
                  VM.Inst().xmm0.GetFloat(1) == 3,
                  "MAXPS xmm0,xmm1");

                code.Clear();

                VM.Inst().InitMaquinaVirtual();

                loadSingleFlutuantPoints("xmm0", 6);
                loadSingleFlutuantPoints("xmm1", 2);

                // 6 / 2 = 3 per lane.
                code.Add("DIVPS xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(
                  VM.Inst().xmm0.GetFloat(0) == 3 &&
                  VM.Inst().xmm0.GetFloat(1) == 3,
                  "DIVPS xmm0,xmm1");



                code.Clear();

                VM.Inst().InitMaquinaVirtual();




                // 1.1f + 1.5f is compared exactly with the 2.6f literal. Both registers were filled
                // in every lane, and lane 1 keeps its 1.1f.
                loadSingleFlutuantPoints("xmm0", 1.1f);
                loadSingleFlutuantPoints("xmm1", 1.5f);

                code.Add("ADDSS xmm0,xmm1");

                VM.Inst().Parser(code.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(
                  VM.Inst().xmm0.GetFloat(0) == 2.6f &&
                  VM.Inst().xmm0.GetFloat(1) == 1.1f,
                  "ADDSS xmm0,xmm1");

            }

            /// <summary>
            /// Moves between register halves, between registers and memory, and a full 16-byte load
            /// from a db data block.
            /// </summary>
            public void TestesMovimentacaoDeDados(AssercaoSuiteClasse assercao)
            {

                VM.Inst().InitMaquinaVirtual();

                // qtdFloatsPack is the lane count, so qtd − 2 and qtd − 1 address the top two
                // lanes whatever that count is.
                int qtd = VM.Inst().xmm1.qtdFloatsPack;
                VM.Inst().xmm1.SetFloat(qtd - 2, 2);
                VM.Inst().xmm1.SetFloat(qtd - 1, 3);

                // The high two lanes of xmm1 (2, 3) are expected in lanes 0 and 1 of xmm0.
                VM.Inst().Parser("MOVHLPS xmm0,xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 2 && VM.Inst().xmm0.GetFloat(1) == 3
                    , "MOVHLPS");

                VM.Inst().InitMaquinaVirtual();

                int qtd2 = VM.Inst().xmm1.qtdFloatsPack;
                VM.Inst().xmm1.SetFloat(qtd2 - 2, 1.6f);
                VM.Inst().xmm1.SetFloat(qtd2 - 1, 1.1f);

                // Same layout as MOVHLPS: xmm1's top two lanes (1.6, 1.1) are expected in xmm0's
                // lanes 0 and 1.
                VM.Inst().Parser("MOVHPS xmm0,xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1.6f && VM.Inst().xmm0.GetFloat(1) == 1.1f
                    , "MOVHPS");

                VM.Inst().InitMaquinaVirtual();

                // Here the low lanes of xmm1 are seeded, and the check reads the top two lanes of
                // xmm0, computed from the same lane count.
                int qtd3 = VM.Inst().xmm1.qtdFloatsPack;
                VM.Inst().xmm1.SetFloat(0, 1.6f);
                VM.Inst().xmm1.SetFloat(1, 1.1f);

                VM.Inst().Parser("MOVLHPS xmm0,xmm1");
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(qtd3 - 2) == 1.6f && VM.Inst().xmm0.GetFloat(qtd3 - 1) == 1.1f
                    , "MOVLHPS");

                VM.Inst().InitMaquinaVirtual();

                // Two floats at 1000 and 1004 form the 8-byte operand that should land in lanes 0
                // and 1.
                Utils.FromNumberFloatToMemory(1.1f, 1000);
                Utils.FromNumberFloatToMemory(1.5f, 1004);

                VM.Inst().Parser("MOVLPS xmm0,[1000]");
                VM.Inst().Run();

                float resProximoMovimentarDados_1 = VM.Inst().xmm0.GetFloat(0);
                float resProximoMovimentarDados_2= VM.Inst().xmm0.GetFloat(1);

                assercao.IsTrue(resProximoMovimentarDados_1 == 1.1f &&
                    resProximoMovimentarDados_2 == 1.5f
                    , "MOVLPS xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();

                VM.Inst().xmm0.SetFloat(0, 1.5f);
                VM.Inst().xmm0.SetFloat(1, 1.1f);

                // Store direction: lanes 0 and 1 of xmm0 go to 1000 and 1004, the same float
                // layout the load used.
                VM.Inst().Parser("MOVLPS [1000], xmm0");
                VM.Inst().Run();

                float res1 = Utils.FromMemoryToNumberFloat(1000);
                float res2 = Utils.FromMemoryToNumberFloat(1000 + 4);

                assercao.IsTrue(
                    res1 == 1.5f && res2 == 1.1f
                    , "MOVLPS [1000],xmm0");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().xmm0.SetFloat(0, 1.5f);

                // Scalar store: only lane 0 is written, so only address 1000 is checked.
                VM.Inst().Parser("MOVSS [1000], xmm0");
                VM.Inst().Run();

                float res1Copy = Utils.FromMemoryToNumberFloat(1000);

                assercao.IsTrue(
                    res1Copy == 1.5f
                    , "MOVSS [1000],xmm0");


                // The list is only text, so building it before the reset is harmless; the reset
                // affects VM state, not the strings. The program holds 16 bytes of 1, and the
                // check reads pack[0] and pack[5] of xmm0.
                List<string> codePack = loadAllData("xmm0", "1", 16, "operando1");
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().Parser(codePack.ToArray());
                VM.Inst().Run();

                assercao.IsTrue(
                    VM.Inst().xmm0.pack[0] == 1 && VM.Inst().xmm0.pack[5] == 1
                    , "MOVSS xmm0,[]");


                VM.Inst().InitMaquinaVirtual();

                Utils.FromNumberFloatToMemory(1.1f, 1000);

                // Scalar load from memory into lane 0; the other lanes are not checked.
                VM.Inst().Parser("MOVSS xmm0,[1000]");
                VM.Inst().Run();

                assercao.IsTrue(
                    VM.Inst().xmm0.GetFloat(0) == 1.1f
                    , "MOVSS xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();

                // Same store as the earlier MOVSS scenario, with a different value to show the
                // memory is rewritten after the reset.
                VM.Inst().xmm0.SetFloat(0,1.6f);

                VM.Inst().Parser("MOVSS [1000], xmm0");
                VM.Inst().Run();

                float res12Copy = Utils.FromMemoryToNumberFloat(1000);

                assercao.IsTrue(
                    res12Copy == 1.6f
                    , "MOVSS [1000],xmm0");
            }

            /// <summary>
            /// Returns six assembly lines and runs nothing itself. AH holds the value, CX = 8 is
            /// the LOOP counter, and DI starts at 0 and is incremented after each SETByteMMX. LOOP
            /// decrements CX and jumps back while it is non-zero, so the labelled write runs 8
            /// times. The value is inserted as decimal text, so a caller passing 300 would put "MOV
            /// AH,300" in the program. loopName must be unique among the snippets of one program.
            /// </summary>
            List<string> loadAllBytes(string loopName,int valorByteTeste, string nameRegisterSIMD)
            {
                List<string> code = new List<string>
                {
                        $"MOV DI,0",
                        $"MOV AH,{valorByteTeste.ToString()}",
                        $"MOV CX,8",
                        $"{loopName}: "+"SETByteMMX "+ $"{nameRegisterSIMD.ToString()}, AH",
                        $"INC DI",
                        $"LOOP {loopName}"
                };

                return code;
            }
            /// <summary>
            /// Writes every float lane of the named register directly on the register object, so
            /// the change takes effect at once, without Parser or Run. An unknown name makes
            /// GetRegisterByName's result null, and the method then does nothing, with no error.
            /// Tests call it after InitMaquinaVirtual so the values belong to the current scenario.
            /// </summary>
            void loadSingleFlutuantPoints(string registerName, float valor)
            {
                Register reg = VM.Inst().GetRegisterByName(registerName);

                if (reg != null)
                {
                    for (int i = 0; i < reg.qtdFloatsPack; i++)
                    {
                        reg.SetFloat(i,valor);
                    }
                }
            }
            /// <summary>
            /// Same direct-write pattern as loadSingleFlutuantPoints, over the register's dword
            /// lanes (qtdDWordsPack of them).
            /// </summary>
            void loadDoubleWords(string registerName, int valor)
            {
                Register reg = VM.Inst().GetRegisterByName(registerName);

                if (reg != null)
                {
                    for (int i = 0; i < reg.qtdDWordsPack; i++)
                    {
                        reg.SetDWord(i, valor);
                    }
                }
            }
            /// <summary>
            /// Same direct-write pattern over the word lanes (qtdWordsPack of them); the value is
            /// passed to SetWord as an int.
            /// </summary>
            void loadAllWords(string registerName, int valor)
            {
                Register reg = VM.Inst().GetRegisterByName(registerName);

                if (reg != null)
                {
                    for (int i = 0; i < reg.qtdWordsPack; i++)
                    {
                        reg.SetWord(i, valor);
                    }
                }
            }
            /// <summary>
            /// Builds a three-line program: a labelled db line, a LEA of that label into BX, and a
            /// MOVUPS from [BX] into the register. With dado "1" and qtdDados 3, the first line is
            /// "operando1: db 1 ,1 ,1 ". Each item is followed by a space, and a comma is added
            /// after every item but the last, so there is no trailing comma.
            /// </summary>
            List<string> loadAllData(string nameRegister, string dado, int qtdDados, string nameData)
            {
                string code = nameData + ": " + "db ";
                for (int i = 0; i < qtdDados; i++)
                {
                    code += dado + " ";
                    if (i < qtdDados - 1)
                    {
                        code += ",";
                    }
                }

                // The data line comes first, ahead of the LEA and MOVUPS lines that refer to its
                // label.
                List<string> codePack = new List<string>
                {
                    code,
                    "LEA BX," + nameData,
                    "MOVUPS " + nameRegister + ",[BX]"
                };

                return codePack;
            }

        }

    }
}
