/*
 * Turns an SSE4 mnemonic and up to three already-resolved operand registers into an instruction
 * object appended to a program list, and holds a nested test suite that drives those instructions
 * end to end. Every test case follows the same order on the shared VM.Inst() singleton.
 * InitMaquinaVirtual resets it, helper methods fill xmm registers or memory with one value per
 * lane, VM.Parser turns a one-line program into instructions, Run executes it, and an assertion
 * reads xmm0, memory or a flag. Registers, memory and flags all live in that singleton, so a case
 * that skipped the reset would start from the previous case's state. Destinations are usually
 * prefilled with a value different from the expected result, so an instruction that writes nothing
 * fails its check.
 */
using ProjetoEstudosAssembly.Main.instrucoes_sse4.horizontal_search;
using System.Collections.Generic;
using System.Linq;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse4 {
    /// <summary>
    /// Holds the static mnemonic switch used while building a program and, nested inside, the tests
    /// that exercise it; the class keeps no instance state of its own.
    /// </summary>
    public class ParserSSE4 {
        /// <summary>
        /// Test suite named by the string passed to the base constructor; each public method
        /// receives an assertion object and calls IsTrue with a condition followed by a label
        /// string describing the case.
        /// </summary>
        public class Testes : parser.SuiteClasseTestes {
            public Testes() : base("testes de instrucoes sse4") {
            }

            /// <summary>
            /// Checks MOVNTDQA, the two saturating packs, PTEST and the two multiplies; most
            /// instructions are run once with a memory source at a fixed address and once with xmm1
            /// as the source.
            /// </summary>
            public void TesteInstrucoesMulitply(AssercaoSuiteClasse assercao){
                List<string> instrucoes = new List<string>(){};

                // Read once up front and reused as a word index in the pack checks: when two
                // operands of qtdDWordsPack dwords each are packed into words, the first operand's
                // results fill words 0 to qtdDWordsPack - 1, so word qtdDWordsPack is the first
                // word produced from the second operand.
                int qtdDWordsPack = VM.Inst().xmm0.qtdDWordsPack;
                //MOVNTDQA
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Fills every double quadword lane of xmm0 with 1 and of xmm1 with 2; the check
                // expects xmm0 to end up holding xmm1's 2 instead of its own 1.
                this.SetAll_DQWORD_SignedPack("xmm0", 1);
                this.SetAll_DQWORD_SignedPack("xmm1", 2);
                VM.Inst().Parser(new string[] { "MOVNTDQA xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDQword(0) == 2 , "MOVNTDQA xmm0, xmm1");
                
                //PACKUSDW = pack unsigned saturation double words to word
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDwordsSignedPack("xmm0", 1);
                // Writes one register width of dwords equal to 2 starting at address 500. Both 1
                // and 2 fit in a word without saturating, so word 0 should read 1 from xmm0 and
                // word qtdDWordsPack should read 2 from the memory operand.
                this.SetAllDWORDToMemory(500, 2);
                VM.Inst().Parser(new string[] { "PACKUSDW xmm0, [500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 && VM.Inst().xmm0.GetWord(qtdDWordsPack) == 2, "PACKUSDW xmm0, [500]");


                //PACKUSDW = pack unsigned saturation double words to word
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDwordsSignedPack("xmm0", 1);
                this.SetAllDwordsSignedPack("xmm1", 2);
                // Register form of the same pack; because the inputs are identical, the expected
                // word layout matches the memory case.
                VM.Inst().Parser(new string[] { "PACKUSDW xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 && VM.Inst().xmm0.GetWord(qtdDWordsPack) == 2, "PACKUSDW xmm0, xmm1");


                //PACKSSDW = pack with signed saturation
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDwordsSignedPack("xmm0", 1);
                // Signed saturation only changes values outside the signed word range, so 1 and 2
                // pass through unchanged and the layout check is the same as for PACKUSDW.
                this.SetAllDWORDToMemory(1000, 2);
                VM.Inst().Parser(new string[] { "PACKSSDW xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 && VM.Inst().xmm0.GetWord(qtdDWordsPack) == 2, "PACKSSDW xmm0, [1000]");


                //PACKSSDW = pack with signed saturation
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDwordsSignedPack("xmm0", 1);
                this.SetAllDwordsSignedPack("xmm1", 2);
                VM.Inst().Parser(new string[] { "PACKSSDW xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 && VM.Inst().xmm0.GetWord(qtdDWordsPack) == 2, "PACKSSDW xmm0, xmm1");


                //PTEST
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // An all-zero xmm0 against a nonzero xmm1: their AND is zero, so ZF is expected to
                // be 1, while xmm1 AND NOT xmm0 equals xmm1, which is nonzero, so CF is expected
                // to be 0. This case reads CF and the identical setup that follows reads ZF.
                this.SetAllBytesPack("xmm0", 0);
                this.SetAllBytesPack("xmm1", 1);
                VM.Inst().Parser(new string[] { "PTEST xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY)==0, "PTEST xmm0, xmm1");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Same inputs rebuilt after a fresh reset, so the only difference from the
                // previous case is which flag the assertion reads.
                this.SetAllBytesPack("xmm0", 0);
                this.SetAllBytesPack("xmm1", 1);
                VM.Inst().Parser(new string[] { "PTEST xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1, "PTEST xmm0, xmm1");


                //PMULLD
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Each dword lane multiplies 2 by 6 and keeps the low 32 bits, 12; lanes 0 and 1
                // are the ones checked.
                this.SetAllDwordsSignedPack("xmm0", 2);
                this.SetAllDWORDToMemory(1000, 6);
                VM.Inst().Parser(new string[] { "PMULLD xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == 12 && VM.Inst().xmm0.GetDWordSigned(1) == 12, "PMULLD xmm0, [1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form of the low multiply with the same values, expecting 12 in dword
                // lanes 0 and 1.
                this.SetAllDwordsSignedPack("xmm0", 2);
                this.SetAllDwordsSignedPack("xmm1", 6);
                VM.Inst().Parser(new string[] { "PMULLD xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == 12 && VM.Inst().xmm0.GetDWordSigned(1) == 12, "PMULLD xmm0, xmm1");


                //PMULDQ
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Qword lanes hold 2 and 7, so the low dword of each is 2 and 7 and the signed
                // 64-bit product expected in each qword is 14.
                this.SetAll_QWORD_SignedPack("xmm0", 2);
                this.SetAllQWORDToMemory(1000, 7);
                VM.Inst().Parser(new string[] { "PMULDQ xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWordSigned(0) == 14 && VM.Inst().xmm0.GetQWordSigned(1) == 14, "PMINUW xmm0, [1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form of the widening multiply: qwords of 2 in xmm0 and 7 in xmm1 again
                // give 14 in both qword lanes.
                this.SetAll_QWORD_SignedPack("xmm0", 2);
                this.SetAll_QWORD_SignedPack("xmm1", 7);
                VM.Inst().Parser(new string[] { "PMULDQ xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWordSigned(0) == 14 && VM.Inst().xmm0.GetQWordSigned(1) == 14, "PMINUW xmm0, xmm1");
            }


            /// <summary>
            /// Checks minimum and maximum instructions for bytes, words and dwords in signed and
            /// unsigned forms, each with a memory source at a fixed address and with xmm1 as the
            /// source.
            /// </summary>
            public void TestesInstrucoesMinMax(AssercaoSuiteClasse assercao) {
                List<string> instrucoes = new List<string>() { };

                //PMINUW = minimo de words sem sinal
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // xmm0 words are 1 and the words written from 1500 are 5, so the unsigned minimum
                // in every lane is 1; the signed getter reads it back the same because both inputs
                // are small positive numbers.
                this.SetAll_WORD_SignedPack("xmm0", 1);
                this.SetAll_WORD_ToMemory(1500, 5);
                VM.Inst().Parser(new string[] { "PMINUW xmm0, [1500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == 1 && VM.Inst().xmm0.GetWordSigned(1) == 1, "PMINUW xmm0, [1500]");

                //PMINUW = minimo de words sem sinal
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form with words 1 and 5, again expecting 1 in words 0 and 1.
                this.SetAll_WORD_SignedPack("xmm0", 1);
                this.SetAll_WORD_SignedPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PMINUW xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == 1 && VM.Inst().xmm0.GetWordSigned(1) == 1, "PMINUW xmm0, xmm1");

                //PMINUD = minimo de dwords sem sinal
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Dwords at 1000 hold 5 and xmm0 dwords hold 1; the minimum 1 is positive, so the
                // signed getter gives the same reading an unsigned one would.
                this.SetAllDwordsSignedPack("xmm0", 1);
                this.SetAllDWORDToMemory(1000, 5);
                VM.Inst().Parser(new string[] { "PMINUD xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == 1 && VM.Inst().xmm0.GetDWordSigned(1) == 1, "PMINUD xmm0,[1000]");

                //PMINUD = minimo de dwords sem sinal
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDwordsSignedPack("xmm0", 1);
                this.SetAllDwordsSignedPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PMINUD xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == 1 && VM.Inst().xmm0.GetDWordSigned(1) == 1, "PMINUD xmm0, xmm1");


                //PMINUB = minimo de bytes sem sinal
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Every byte of xmm0 is 1 and every byte from address 1000 is 5, giving 1 in each
                // lane.
                this.SetAllBytesPack("xmm0", 1);
                this.SetAllBytesToMemory(1000, 5);
                VM.Inst().Parser(new string[] { "PMINUB xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 1 && VM.Inst().xmm0.GetByte(1) == 1, "PMINUB xmm0, [1000]");

                //PMINUB = minimo de bytes sem sinal
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form of the byte minimum; bytes 1 and 5 again give 1.
                this.SetAllBytesPack("xmm0", 1);
                this.SetAllBytesPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PMINUB xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 1 && VM.Inst().xmm0.GetByte(1) == 1, "PMINUB xmm0, xmm1");


                //PMINSW = minimo de words assinadas
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Signed words -1 and -5 give a signed minimum of -5. The mnemonic is written with
                // the _sse4 suffix, which is the spelling the Parser switch matches.
                this.SetAll_WORD_SignedPack("xmm0", -1);
                this.SetAll_WORD_signed_ToMemory(1000, -5);
                VM.Inst().Parser(new string[] { "PMINSW_sse4 xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == -5 && VM.Inst().xmm0.GetWordSigned(1) == -5, "PMINSW_sse4 xmm0, [1000]");

                //PMINSW = minimo de words assinadas
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form with words -1 and -5, expecting -5 in words 0 and 1.
                this.SetAll_WORD_SignedPack("xmm0", -1);
                this.SetAll_WORD_SignedPack("xmm1", -5);
                VM.Inst().Parser(new string[] { "PMINSW_sse4 xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == -5 && VM.Inst().xmm0.GetWordSigned(1) == -5, "PMINSW_sse4 xmm0, xmm1");


                //PMINSD = minimo de dwords assinadas
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Dwords -1 and -5 compared as signed give -5 in every lane.
                this.SetAllDwordsSignedPack("xmm0", -1);
                this.SetAllDWORDToMemory(1000, -5);
                VM.Inst().Parser(new string[] { "PMINSD xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == -5 && VM.Inst().xmm0.GetDWordSigned(1) == -5, "PMINSD xmm0, [1000]");

                //PMINSD = minimo de dwords assinadas
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDwordsSignedPack("xmm0", -1);
                this.SetAllDwordsSignedPack("xmm1", -5);
                VM.Inst().Parser(new string[] { "PMINSD xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == -5 && VM.Inst().xmm0.GetDWordSigned(1) == -5, "PMINSD xmm0, xmm1");


                //PMINSB = minimo de bytes assinados
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // SetAllBytesToMemory casts -1 to byte and stores 255; read as a signed byte that
                // is -1, which is below xmm0's 1, so the signed minimum check expects -1. An
                // unsigned compare on the same bytes would keep 1 instead.
                this.SetAllBytesPack("xmm0", 1);
                this.SetAllBytesToMemory(1000, -1);
                VM.Inst().Parser(new string[] { "PMINSB xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByteSigned(0) == -1 && VM.Inst().xmm0.GetByteSigned(1) == -1, "PMINSB xmm0, [1000]");

                //PMINSB = minimo de bytes assinados
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form with 1 and 5, where signed and unsigned minima agree on 1, read
                // through the unsigned byte getter.
                this.SetAllBytesPack("xmm0", 1);
                this.SetAllBytesPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PMINSB xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 1 && VM.Inst().xmm0.GetByte(1) == 1, "PMINSB xmm0, xmm1");




                //PMAXUW = máximo de words
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Words 1 against 5 at address 1000; the unsigned maximum is 5 in every word.
                this.SetAll_WORD_SignedPack("xmm0", 1);
                this.SetAll_WORD_ToMemory(1000, 5);
                VM.Inst().Parser(new string[] { "PMAXUW xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 5 && VM.Inst().xmm0.GetWord(1) == 5, "PMAXUW xmm0, [1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form with words 1 and 5, expecting 5 in words 0 and 1.
                this.SetAll_WORD_SignedPack("xmm0", 1);
                this.SetAll_WORD_SignedPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PMAXUW xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 5 && VM.Inst().xmm0.GetWord(1) == 5, "PMAXUW xmm0, xmm1");


                //PMAXUD = máximo de dwords
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // The dword source is placed at address 500 here; the expected maximum of 1 and 5
                // is 5.
                this.SetAllDwordsSignedPack("xmm0", 1);
                this.SetAllDWORDToMemory(500, 5);
                VM.Inst().Parser(new string[] { "PMAXUD xmm0, [500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 5 && VM.Inst().xmm0.GetDWord(1) == 5, "PMAXUD xmm0, [500]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form of the unsigned dword maximum with the same 1 and 5, expecting 5.
                this.SetAllDwordsSignedPack("xmm0", 1);
                this.SetAllDwordsSignedPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PMAXUD xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 5 && VM.Inst().xmm0.GetDWord(1) == 5, "PMAXUD xmm0, xmm1");


                //PMAXUB = maximo de bytes
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // The byte maximum of 1 and 5 is 5; the _sse4 suffix on the mnemonic matches the
                // PMAXUB_sse4 case in Parser.
                this.SetAllBytesPack("xmm0", 1);
                this.SetAllBytesToMemory(1000, 5);
                VM.Inst().Parser(new string[] { "PMAXUB_sse4 xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 5 && VM.Inst().xmm0.GetByte(1) == 5, "PMAXUB_sse4 xmm0, xmm1");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllBytesPack("xmm0", 1);
                this.SetAllBytesPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PMAXUB_sse4 xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 5 && VM.Inst().xmm0.GetByte(1) == 5, "PMAXUB_sse4 xmm0, xmm1");



                //PMAXSW = máximo de words
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // -1 against -2 from memory, and -5 from xmm1 in the next case: the signed maximum
                // keeps xmm0's own -1, so in these cases the destination's starting value is the
                // expected result.
                this.SetAll_WORD_SignedPack("xmm0", -1);
                this.SetAll_WORD_signed_ToMemory(1000, -2);
                VM.Inst().Parser(new string[] { "PMAXSW_sse4 xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == -1 && VM.Inst().xmm0.GetWordSigned(1) == -1, "PMAXSW_sse4 xmm0, [1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_WORD_SignedPack("xmm0", -1);
                this.SetAll_WORD_SignedPack("xmm1", -5);
                VM.Inst().Parser(new string[] { "PMAXSW_sse4 xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == -1 && VM.Inst().xmm0.GetWordSigned(1) == -1, "PMAXSW_sse4 xmm0, xmm1");


                //PMAXSD = máximo de dwords
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Positive dwords 1 and 5 are read back through the unsigned getter; the register
                // case below uses -1 and -5 so the signed compare is exercised, expecting -1.
                this.SetAllDwordsSignedPack("xmm0", 1);
                this.SetAllDWORDToMemory(1000, 5);
                VM.Inst().Parser(new string[] { "PMAXSD xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 5 && VM.Inst().xmm0.GetDWord(1) == 5, "PMAXSD xmm0, xmm1");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Negative inputs: -1 beats -5 in a signed compare, and the check reads the lanes
                // through the signed getter so -1 is compared as a number.
                this.SetAllDwordsSignedPack("xmm0", -1);
                this.SetAllDwordsSignedPack("xmm1", -5);
                VM.Inst().Parser(new string[] { "PMAXSD xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == -1 && VM.Inst().xmm0.GetDWordSigned(1) == -1, "PMAXSD xmm0, xmm1");


                //PMAXSB = maximo de bytes
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Bytes 1 and 5 are both positive, so the signed maximum 5 reads the same through
                // the unsigned byte getter.
                this.SetAllBytesPack("xmm0", 1);
                this.SetAllBytesToMemory(1000, 5);
                VM.Inst().Parser(new string[] { "PMAXSB xmm0, [1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 5 && VM.Inst().xmm0.GetByte(1) == 5, "PMAXSB xmm0, xmm1");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllBytesPack("xmm0", 1);
                this.SetAllBytesPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PMAXSB xmm0, xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 5 && VM.Inst().xmm0.GetByte(1) == 5, "PMAXSB xmm0, xmm1");
            }



            /// <summary>
            /// Covers insertions and extractions (PINSR, PEXTR, INSERTPS, EXTRACTPS) and the
            /// PHMINPOSUW horizontal search.
            /// </summary>
            public void TestesInstrucoesSS4HorizontalSearch(AssercaoSuiteClasse assercao) {
                List<string> instrucoes = new List<string>() { };

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // xmm0 starts zeroed; AX holds the value to insert and DX the lane index, so with
                // the operand order destination, value, index, qword 1 should become 100.
                this.SetAll_QWORD_SignedPack("xmm0", 0);
                VM.Inst().AX.valor = 100;
                VM.Inst().DX.valor = 1;
                VM.Inst().Parser(new string[] { "PINSRQ xmm0, AX, DX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(1) == 100, "PINSRQ xmm0, AX, DX");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Same pattern for a dword: the value 100 from AX lands in dword lane 1 chosen by
                // DX.
                this.SetAllDwordsSignedPack("xmm0", 0);
                VM.Inst().AX.valor = 100;
                VM.Inst().DX.valor = 1;
                VM.Inst().Parser(new string[] { "PINSRD xmm0, AX, DX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(1) == 100, "PINSRD xmm0, AX, DX");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Byte version: 100 fits in a byte, so byte 1 should read 100 after the insert.
                this.SetAllBytesPack("xmm0", 0);
                VM.Inst().AX.valor = 100;
                VM.Inst().DX.valor = 1;
                VM.Inst().Parser(new string[] { "PINSRB xmm0, AX, DX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByte(1) == 100, "PINSRB xmm0, AX, DX");



                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // The operand order here is destination, source, index in AX. Word 1 of the
                // source, which is 1, is expected in word 0 of xmm0, and xmm0's word 1, previously
                // 5, is expected to read 0, so the destination is cleared apart from the extracted
                // value.
                this.SetAll_WORD_SignedPack("xmm0", 5);
                this.SetAll_WORD_signed_ToMemory(1000, 1);
                VM.Inst().AX.valor = 1;
                VM.Inst().Parser(new string[] { "PEXTRW_sse4 xmm0,[1000], AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 && VM.Inst().xmm0.GetWord(1)==0 , "PEXTRW_sse4 xmm0,xmm1, AX");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register source version of the same word extraction, with the same expected
                // layout.
                this.SetAll_WORD_SignedPack("xmm0", 5);
                this.SetAll_WORD_SignedPack("xmm1", 1);
                VM.Inst().AX.valor = 1;
                VM.Inst().Parser(new string[] { "PEXTRW_sse4 xmm0,xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 && VM.Inst().xmm0.GetWord(1) == 0, "PEXTRW_sse4 xmm0,xmm1, AX");



                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Qword version: index 1 picks a source qword holding 1, which is expected in
                // qword 0, and qword 1 of xmm0, previously 5, must become 0.
                this.SetAll_QWORD_SignedPack("xmm0", 5);
                this.SetAllQWORDToMemory(1000, 1);
                VM.Inst().AX.valor = 1;
                VM.Inst().Parser(new string[] { "PEXTRQ xmm0,[1000], AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 1 && VM.Inst().xmm0.GetQWord(1) == 0, "PEXTRQ [1000],xmm1, AX");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form of the qword extraction; xmm1 qwords of 1 and xmm0 qwords of 5
                // give the same expected 1 and 0.
                this.SetAll_QWORD_SignedPack("xmm0", 5);
                this.SetAll_QWORD_SignedPack("xmm1", 1);
                VM.Inst().AX.valor = 1;
                VM.Inst().Parser(new string[] { "PEXTRQ xmm0,xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 1 && VM.Inst().xmm0.GetQWord(1) == 0, "PEXTRQ xmm0,xmm1, AX");




                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Dword version with index 1: dword 0 of xmm0 should become 1 and dword 1 should
                // go from 5 to 0. Memory is filled before xmm0 here, which has no effect since the
                // two fills touch different storage.
                this.SetAllDWORDToMemory(1000, 1);
                this.SetAllDwordsSignedPack("xmm0", 5);
                VM.Inst().AX.valor = 1;
                VM.Inst().Parser(new string[] { "PEXTRD xmm0,[1000], AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 1 && VM.Inst().xmm0.GetDWord(1) == 0, "PEXTRD xmm0,xmm1, AX");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form of the dword extraction, expecting the same 1 and 0.
                this.SetAllDwordsSignedPack("xmm0", 5);
                this.SetAllDwordsSignedPack("xmm1", 1);
                VM.Inst().AX.valor = 1;
                VM.Inst().Parser(new string[] { "PEXTRD xmm0,xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue( VM.Inst().xmm0.GetDWord(0) == 1 && VM.Inst().xmm0.GetDWord(1) == 0, "PEXTRD xmm0,xmm1, AX");



                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Memory bytes from 1000 and every byte of xmm1 are 5, so whichever byte index AX
                // selects, the extracted value is 5.
                this.SetAllBytesToMemory(1000, 5);
                this.SetAllBytesPack("xmm1", 5);
                VM.Inst().AX.valor = 1;
                VM.Inst().Parser(new string[] { "PEXTRB [1000],xmm1, AX" });
                VM.Inst().Run();
                // Here memory is the destination. The check expects byte 1000 to get the extracted
                // 5 while 1001 keeps the 5 set before the run.
                assercao.IsTrue(Util.Utils.FromMemoryToByteUNSIGNED(1000) == 5 && Util.Utils.FromMemoryToByteUNSIGNED(1001)==5 , "PEXTRB [1000],xmm1, AX");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // xmm0 bytes start at 2 and xmm1 bytes at 5; byte 1 of xmm1 is expected in byte 0
                // of xmm0, and byte 1 of xmm0 is expected to go from 2 to 0.
                this.SetAllBytesPack("xmm0", 2);
                this.SetAllBytesPack("xmm1", 5);
                VM.Inst().AX.valor = 1;
                VM.Inst().Parser(new string[] { "PEXTRB xmm0,xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 5 && VM.Inst().xmm0.GetByte(1) == 0, "PEXTRB xmm0,xmm1, AX");



                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Both registers hold uniform floats, 2 and 3, and the control value in AX is
                // built from a binary string by ConversaoBinarioParaDecimal. The check expects
                // element 2 of xmm0 to equal element 2 of xmm1 and element 3 to be cleared to 0.
                this.SetAllFloatsPack("xmm0", 2);
                this.SetAllFloatsPack("xmm1", 3);
                VM.Inst().AX.valor = Util.Utils.ConversaoBinarioParaDecimal("00100101");
                VM.Inst().Parser(new string[] { "INSERTPS xmm0,xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(2) == VM.Inst().xmm1.GetFloat(2) && VM.Inst().xmm0.GetFloat(3) == 0, "INSERTPS xmm0,[1000],AX");




                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // xmm0 dwords start at 1 and the floats at 1000 are 2; with AX = 0 selecting
                // element 0, dword 0 of xmm0 is expected to read 2.
                this.SetAllDwordsSignedPack("xmm0", 1);
                this.SetAllFloatsToMemory(1000, 2);
                VM.Inst().AX.valor = 0;
                VM.Inst().Parser(new string[] { "EXTRACTPS xmm0,[1000], AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 2 , "EXTRACTPS xmm0,[1000],AX");




                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form: element 0 of xmm1, holding 2, is expected in dword 0 of xmm0.
                this.SetAllDwordsSignedPack("xmm0", 1);
                this.SetAllFloatsPack("xmm1", 2);
                VM.Inst().AX.valor = 0;
                VM.Inst().Parser(new string[] { "EXTRACTPS xmm0,xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 2, "EXTRACTPS xmm0,xmm1,AX");


                //PHMINPOSUW = find minimal position word unsigned
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_WORD_SignedPack("xmm0", 1);
                this.SetAll_WORD_signed_ToMemory(1000, 2);
                VM.Inst().Parser(new string[] { "PHMINPOSUW xmm0,[1000]" });
                VM.Inst().Run();
                // PHMINPOSUW puts the minimum in word 0 and its index in word 1. Every source word
                // equals 2, so word 0 reads 2 at index 0.
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0)==2 && VM.Inst().xmm0.GetWordSigned(1)==0 , "PHMINPOSUW xmm0,[1000]");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form: the result comes only from xmm1's words of 2, so word 1 of xmm0
                // must read 0 even though it started at 1, because that word now holds the index.
                this.SetAll_WORD_SignedPack("xmm0", 1);
                this.SetAll_WORD_SignedPack("xmm1", 2);
                VM.Inst().Parser(new string[] { "PHMINPOSUW xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == 2 && VM.Inst().xmm0.GetWordSigned(1) == 0, "PHMINPOSUW xmm0,xmm1");
            }

            /// <summary>
            /// Covers rounding of scalar and packed floats and doubles, the two dot products, and
            /// PCMPEQQ.
            /// </summary>
            public void TestesInsttrucoesSSE4EqualityComparasions(AssercaoSuiteClasse assercao) {
                List<string> instrucoes = new List<string>() { };

                // rounds a 32-bit single-precision floating-point element in the XMM register
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // 3.43 rounds to 3 under round-to-nearest, rounding down and rounding toward zero
                // alike, so the check holds whichever of those modes ROUNDSS applies; only element
                // 0 is checked because the scalar form targets that element.
                this.SetAllFloatsPack("xmm0", 4);
                this.SetAllFloatsPack("xmm1", 3.43f);
                VM.Inst().Parser(new string[] { "ROUNDSS xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 3 ,"ROUNDPSS xmm0,xmm1");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Doubles instead of floats; 3.43 again gives 3 under any of those modes.
                this.SetAllDOUBLEPack("xmm0", 4);
                this.SetAllDOUBLEPack("xmm1", 3.43);
                VM.Inst().Parser(new string[] { "ROUNDSD xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 3, "ROUNDPSD xmm0,xmm1");


                // Rounds packed single-precision floating-point element in the XMM register 
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // 3.35 fills every float from address 1000; each packed element should round to 3,
                // checked in lanes 0 and 1.
                this.SetAllFloatsPack("xmm0", 4);
                this.SetAllFloatsToMemory(1000, 3.35f);
                VM.Inst().Parser(new string[] { "ROUNDPS xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 3 && VM.Inst().xmm0.GetFloat(1) == 3, "ROUNDPS xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form of the packed float rounding, with 3.35 in every lane of xmm1 and
                // 3 expected in lanes 0 and 1.
                this.SetAllFloatsPack("xmm0", 4);
                this.SetAllFloatsPack("xmm1", 3.35f);
                VM.Inst().Parser(new string[] { "ROUNDPS xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 3 && VM.Inst().xmm0.GetFloat(1) == 3, "ROUNDPS xmm0,xmm1");

                // Rounds packed double-precision floating-point element in the XMM register 
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Doubles at 1000 hold 3.35 and the register case below uses 3.2; both round to 3
                // in both double lanes.
                this.SetAllDOUBLEPack("xmm0", 4);
                this.SetAllDOUBLEToMemory(1000, 3.35);
                VM.Inst().Parser(new string[] { "ROUNDPD xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 3 && VM.Inst().xmm0.GetDouble(1) == 3, "ROUNDPD xmm0,[1000]");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDOUBLEPack("xmm0", 4);
                // xmm1 holds 3.2 in each double lane, and xmm0 started at 4, so reading 3 shows
                // the rounded source was written.
                this.SetAllDOUBLEPack("xmm1", 3.2);
                VM.Inst().Parser(new string[] { "ROUNDPD xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 3 && VM.Inst().xmm0.GetDouble(1) == 3, "ROUNDPD xmm0,xmm1");


                //DPPS = Dot Product of packed singles
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Every float in xmm0 is 2 and every float in memory is 4, so each product is 8.
                // The mask in AX comes from a binary string, and the check expects a single
                // product, 8, in element 0 and element 1 cleared to 0.
                this.SetAllFloatsPack("xmm0", 2);
                this.SetAllFloatsToMemory(1000, 4);
                VM.Inst().AX.valor = Util.Utils.ConversaoBinarioParaDecimal("000010");
                VM.Inst().Parser(new string[] { "DPPS xmm0,[1000], AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 8 && VM.Inst().xmm0.GetFloat(1) == 0, "DPPS xmm0,[1000], AX");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form of the same dot product with the same mask and expectation.
                this.SetAllFloatsPack("xmm0", 2);
                this.SetAllFloatsPack("xmm1", 4);
                VM.Inst().AX.valor = Util.Utils.ConversaoBinarioParaDecimal("000010");
                VM.Inst().Parser(new string[] { "DPPS xmm0,xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 8 && VM.Inst().xmm0.GetFloat(1) == 0, "DPPS xmm0,xmm1, AX");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Double version: 2 × 4 = 8 expected in element 0 and element 1 zeroed, with the
                // same mask value.
                this.SetAllDOUBLEPack("xmm0", 2);
                this.SetAllDOUBLEToMemory(1000, 4);
                VM.Inst().AX.valor = Util.Utils.ConversaoBinarioParaDecimal("000010");
                VM.Inst().Parser(new string[] { "DPPD xmm0,[1000], AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 8 && VM.Inst().xmm0.GetDouble(1) == 0, "DPPD xmm0,[1000], AX");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form of the double dot product, expecting the same 8 and 0.
                this.SetAllDOUBLEPack("xmm0", 2);
                this.SetAllDOUBLEPack("xmm1", 4);
                VM.Inst().AX.valor = Util.Utils.ConversaoBinarioParaDecimal("000010");
                VM.Inst().Parser(new string[] { "DPPD xmm0,xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 8 && VM.Inst().xmm0.GetDouble(1) == 0, "DPPD xmm0,xmm1, AX");




                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_QWORD_SignedPack("xmm0", 5);
                this.SetAllQWORDToMemory(1000, 1);
                VM.Inst().Parser(new string[] { "PCMPEQQ xmm0,[1000]" });
                VM.Inst().Run();
                // Unequal qword lanes (5 vs 1) give 0. Equal lanes below are expected to read as
                // all ones.
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 0 && VM.Inst().xmm0.GetQWord(1) == 0, "PCMPEQQ xmm0,[1000]");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // The check uses the unsigned qword getter, so an all-ones lane compares equal to
                // ulong.MaxValue instead of reading as -1.
                this.SetAll_QWORD_SignedPack("xmm0", 5);
                this.SetAll_QWORD_SignedPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PCMPEQQ xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == ulong.MaxValue && VM.Inst().xmm0.GetQWord(1) == ulong.MaxValue, "PCMPEQQ xmm0,xmm1");
            }

            /// <summary>
            /// Covers zero-extending and sign-extending packed moves from bytes, words and dwords
            /// into wider lanes; each destination is prefilled with another value so a lane that is
            /// not written fails its check.
            /// </summary>
            public void TestesInstrucoesSSEConversions(AssercaoSuiteClasse assercao) {
                List<string> instrucoes = new List<string>() { };

                // packed move with zero extend 
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Words at 1000 hold 3 and xmm0's qwords start at 5; each of the two checked
                // qwords should become 3, zero extended from one source word.
                this.SetAll_QWORD_SignedPack("xmm0", 5);
                this.SetAll_WORD_ToMemory(1000, 3);
                VM.Inst().Parser(new string[] { "PMOVZXWQ xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 3 && VM.Inst().xmm0.GetQWord(1) == 3, "PMOVZXWQ xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_QWORD_SignedPack("xmm0", 5);
                // The unsigned word setter fills xmm1, so the source words are 3 with no sign
                // handling involved.
                this.SetAll_WORD_UNSIGNEDPack("xmm1", 3);
                VM.Inst().Parser(new string[] { "PMOVZXWQ xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 3 && VM.Inst().xmm0.GetQWord(1) == 3, "PMOVZXWQ xmm0,xmm1");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Word to dword: the dwords start at 5 and each should become 3.
                this.SetAllDwordsSignedPack("xmm0", 5);
                this.SetAll_WORD_ToMemory(1000, 3);
                VM.Inst().Parser(new string[] { "PMOVZXWD xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 3 && VM.Inst().xmm0.GetDWord(1) == 3, "PMOVZXWD xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDwordsSignedPack("xmm0", 5);
                this.SetAll_WORD_UNSIGNEDPack("xmm1", 3);
                VM.Inst().Parser(new string[] { "PMOVZXWD xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 3 && VM.Inst().xmm0.GetDWord(1) == 3, "PMOVZXWD xmm0,xmm1");




                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_QWORD_SignedPack("xmm0", 5);
                // Dword to qword from memory; the register case fills xmm1 through the signed
                // dword setter with 3, which is positive, so zero and sign extension agree.
                this.SetAllDWORDToMemory(1000, 3);
                VM.Inst().Parser(new string[] { "PMOVZXDQ xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 3 && VM.Inst().xmm0.GetQWord(1) == 3, "PMOVZXDQ xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_QWORD_SignedPack("xmm0", 5);
                this.SetAllDwordsSignedPack("xmm1", 3);
                VM.Inst().Parser(new string[] { "PMOVZXDQ xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 3 && VM.Inst().xmm0.GetQWord(1) == 3, "PMOVZXDQ xmm0,xmm1");





                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Byte to word: the words start at 3 and each should read 5.
                this.SetAll_WORD_SignedPack("xmm0", 3);
                this.SetAllBytesToMemory(1000, 5);
                VM.Inst().Parser(new string[] { "PMOVZXBW xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 5 && VM.Inst().xmm0.GetWord(1) == 5, "PMOVZXBW xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_WORD_SignedPack("xmm0", 3);
                this.SetAllBytesPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PMOVZXBW xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 5 && VM.Inst().xmm0.GetWord(1) == 5, "PMOVZXBW xmm0,xmm1");




                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Byte to qword: both qwords should change from 3 to 5.
                this.SetAll_QWORD_SignedPack("xmm0", 3);
                this.SetAllBytesToMemory(1000, 5);
                VM.Inst().Parser(new string[] { "PMOVZXBQ xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 5 && VM.Inst().xmm0.GetQWord(1) == 5, "PMOVZXBQ xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_QWORD_SignedPack("xmm0", 3);
                this.SetAllBytesPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PMOVZXBQ xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 5 && VM.Inst().xmm0.GetQWord(1) == 5, "PMOVZXBQ xmm0,xmm1");



                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Byte to dword: the dwords start at 3 and should read 5.
                this.SetAllDwordsSignedPack("xmm0", 3);
                this.SetAllBytesToMemory(1000, 5);
                VM.Inst().Parser(new string[] { "PMOVZXBD xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 5 && VM.Inst().xmm0.GetDWord(1) == 5, "PMOVZXBD xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDwordsSignedPack("xmm0", 3);
                this.SetAllBytesPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PMOVZXBD xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 5 && VM.Inst().xmm0.GetDWord(1) == 5, "PMOVZXBD xmm0,xmm1");



                ////////////////////////////////////////////////////////////////////////////////////////

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // The signed word -5 stored at 1000 must sign extend to a qword of -5; a
                // zero-extending move would give 65531 instead and fail the check.
                this.SetAll_QWORD_SignedPack("xmm0", 3);
                this.SetAll_WORD_signed_ToMemory(1000, -5);
                VM.Inst().Parser(new string[] { "PMOVSXWQ xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWordSigned(0) == -5 && VM.Inst().xmm0.GetQWordSigned(1) == -5, "PMOVSXWQ xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_QWORD_SignedPack("xmm0", 3);
                // Register form: xmm1 words of -5 must become qwords of -5 in lanes 0 and 1.
                this.SetAll_WORD_SignedPack("xmm1", -5);
                VM.Inst().Parser(new string[] { "PMOVSXWQ xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWordSigned(0) == -5 && VM.Inst().xmm0.GetQWordSigned(1) == -5, "PMOVSXWQ xmm0,xmm1");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDwordsSignedPack("xmm0", 3);
                // 120 is below 32768, so the word is positive and sign extension leaves 120.
                this.SetAll_WORD_signed_ToMemory(1000, 120);
                VM.Inst().Parser(new string[] { "PMOVSXWD xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == 120 && VM.Inst().xmm0.GetDWordSigned(1) == 120, "PMOVSXWD xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDwordsSignedPack("xmm0", 3);
                this.SetAll_WORD_SignedPack("xmm1", 120);
                VM.Inst().Parser(new string[] { "PMOVSXWD xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == 120 && VM.Inst().xmm0.GetDWordSigned(1) == 120, "PMOVSXWD xmm0,xmm1");



                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // The memory case uses 5 and the register case below uses -5, so only the register
                // case shows the sign bit reaching the upper half of each qword.
                this.SetAll_QWORD_SignedPack("xmm0", 0);
                this.SetAllDWORDToMemory(1000, 5);
                VM.Inst().Parser(new string[] { "PMOVSXDQ xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWordSigned(0) == 5 && VM.Inst().xmm0.GetQWordSigned(1) == 5, "PMOVSXDQ xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_QWORD_SignedPack("xmm0", 0);
                this.SetAllDwordsSignedPack("xmm1", -5);
                VM.Inst().Parser(new string[] { "PMOVSXDQ xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWordSigned(0) == -5 && VM.Inst().xmm0.GetQWordSigned(1) == -5, "PMOVSXDQ xmm0,xmm1");





                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Byte 1 sign extends to word 1; the value is positive, so this case checks that
                // xmm0's 5 is overwritten.
                this.SetAll_WORD_SignedPack("xmm0", 5);
                this.SetAllBytesToMemory(1000, 1);
                VM.Inst().Parser(new string[] { "PMOVSXBW xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == 1 && VM.Inst().xmm0.GetWordSigned(1) == 1, "PMOVSXBW xmm0,[1000]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_WORD_SignedPack("xmm0", 5);
                this.SetAllBytesPack("xmm1", 1);
                VM.Inst().Parser(new string[] { "PMOVSXBW xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == 1 && VM.Inst().xmm0.GetWordSigned(1) == 1, "PMOVSXBW xmm0,xmm1");



                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Address 100 is used here instead of 1000; bytes of 1 widen to qwords of 1.
                this.SetAll_QWORD_SignedPack("xmm0", 5);
                this.SetAllBytesToMemory(100, 1);
                VM.Inst().Parser(new string[] { "PMOVSXBQ xmm0,[100]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 1 && VM.Inst().xmm0.GetQWord(1) == 1, "PMOVSXBQ xmm0,[100]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAll_QWORD_SignedPack("xmm0", 5);
                this.SetAllBytesPack("xmm1", 1);
                VM.Inst().Parser(new string[] { "PMOVSXBQ xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 1 && VM.Inst().xmm0.GetQWord(1) == 1, "PMOVSXBQ xmm0,xmm1");



                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Byte to dword from address 100; each dword should change from 5 to 1.
                this.SetAllDwordsSignedPack("xmm0", 5);
                this.SetAllBytesToMemory(100, 1);
                VM.Inst().Parser(new string[] { "PMOVSXBD xmm0,[100]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == 1 && VM.Inst().xmm0.GetDWordSigned(1) == 1, "PMOVSXBD xmm0,[100]");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                this.SetAllDwordsSignedPack("xmm0", 5);
                this.SetAllBytesPack("xmm1", 1);
                VM.Inst().Parser(new string[] { "PMOVSXBD xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == 1 && VM.Inst().xmm0.GetDWordSigned(1) == 1, "PMOVSXBD xmm0,xmm1");
            }

           
            /// <summary>
            /// Covers the blend instructions and MPSADBW; every case passes a third operand that
            /// carries the selection mask or control value, either xmm2 or AX.
            /// </summary>
            public void TestesInstrucoesSSE4AbsDif(AssercaoSuiteClasse assercao) {
                List<string> instrucoes = new List<string>() { };

                //PBLENDW = Blend Packed Words
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // xmm2 supplies the mask, every word of it holding the value parsed from the
                // binary string. xmm0 words start at 3 and the source words are 1, and the check
                // expects words 0 and 1 to come from the source.
                this.SetAll_WORD_UNSIGNEDPack("xmm2",(int) Util.Utils.ConversaoBinarioParaDecimal("0000000000000001"));
                this.SetAll_WORD_UNSIGNEDPack("xmm0", 3);
                this.SetAll_WORD_ToMemory(1000, 1); 
                
                VM.Inst().Parser(new string[] { "PBLENDW xmm0, [1000],xmm2" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 && VM.Inst().xmm0.GetWord(1)==1, "PBLENDW xmm0, [1000], xmm2");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Same mask in xmm2 with a register source of 1s; words 0 and 1 are again expected
                // to read 1.
                this.SetAll_WORD_UNSIGNEDPack("xmm2", (int) Util.Utils.ConversaoBinarioParaDecimal("0000000000000001"));
                this.SetAll_WORD_UNSIGNEDPack("xmm0", 3);
                this.SetAll_WORD_UNSIGNEDPack("xmm1", 1);
                VM.Inst().Parser(new string[] { "PBLENDW xmm0, xmm1,xmm2" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 && VM.Inst().xmm0.GetWord(1) == 1, "PBLENDW xmm0, xmm1, xmm2");




                //PBLENDVB
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Mask bytes of 128 have only their top bit set; PBLENDVB chooses each byte by
                // that bit, so every byte should come from the source, giving 1 in place of 3.
                this.SetAllBytesPack("xmm0", 3);
                this.SetAllBytesToMemory(1000, 1);
                this.SetAllBytesPack("xmm2", 128);
                VM.Inst().Parser(new string[] { "PBLENDVB xmm0, [1000],xmm2" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 1 && VM.Inst().xmm0.GetByte(1) == 1, "PBLENDVB xmm0, [1000], xmm2");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register form of the variable byte blend with the same all-128 mask, expecting 1
                // in bytes 0 and 1.
                this.SetAllBytesPack("xmm0", 3);
                this.SetAllBytesPack("xmm1", 1);
                this.SetAllBytesPack("xmm2", 128);
                VM.Inst().Parser(new string[] { "PBLENDVB xmm0, xmm1,xmm2" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 1 && VM.Inst().xmm0.GetByte(1) == 1, "PBLENDVB xmm0, xmm1, xmm2");




                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // AX = 1 serves as the mask: element 0 is expected from the source, which holds 1,
                // while element 1 keeps xmm0's 3. AX is set before the fills, which is fine since
                // the fills do not touch it.
                VM.Inst().AX.valor = 1;
                this.SetAllFloatsPack("xmm0", 3);
                this.SetAllFloatsToMemory(1000, 1);
                VM.Inst().Parser(new string[] { "BLENDVPS xmm0, [1000], AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1 && VM.Inst().xmm0.GetFloat(1) == 3, "BLENDVPS xmm0, [1000], AX");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Register source with the same mask and expectation.
                VM.Inst().AX.valor = 1;
                this.SetAllFloatsPack("xmm0", 3);
                this.SetAllFloatsPack("xmm1", 1);
                VM.Inst().Parser(new string[] { "BLENDVPS xmm0, xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1 && VM.Inst().xmm0.GetFloat(1) == 3, "BLENDVPS xmm0, xmm1, AX");



                //blend packed double-precision floating-point values from xmm or m128 to XMM register using xmm0 as mask 

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Double version with AX = 1: element 0 should come from the source and element 1
                // should still be 3.
                VM.Inst().AX.valor = 1;
                this.SetAllDOUBLEPack("xmm0", 3);
                this.SetAllDOUBLEToMemory(1000, 1);
                VM.Inst().Parser(new string[] { "BLENDVPD xmm0, [1000], AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 1 && VM.Inst().xmm0.GetDouble(1) == 3, "BLENDVPD xmm0, [1000], AX");


                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                VM.Inst().AX.valor = 1;
                // Register form of the variable double blend, expecting 1 in lane 0 and 3 in lane
                // 1.
                this.SetAllDOUBLEPack("xmm0", 3);
                this.SetAllDOUBLEPack("xmm1", 1);
                VM.Inst().Parser(new string[] { "BLENDVPD xmm0, xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 1 && VM.Inst().xmm0.GetDouble(1) == 3, "BLENDVPD xmm0, xmm1, AX");






                //blend packed single-precision floating-point values from xmm or m128 to xmm
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // BLENDPS takes its mask in AX; with only bit 0 set, element 0 is replaced and
                // element 1 keeps 3.
                VM.Inst().AX.valor = 1;
                this.SetAllFloatsPack("xmm0", 3);
                this.SetAllFloatsToMemory(1000, 1);
                VM.Inst().Parser(new string[] { "BLENDPS xmm0, [1000], AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1 && VM.Inst().xmm0.GetFloat(1) == 3, "BLENDPS xmm0, [1000], AX");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                VM.Inst().AX.valor = 1;
                // Register form of the float blend with AX = 1, giving the same 1 and 3.
                this.SetAllFloatsPack("xmm0", 3);
                this.SetAllFloatsPack("xmm1", 1);
                VM.Inst().Parser(new string[] { "BLENDPS xmm0, xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1 && VM.Inst().xmm0.GetFloat(1) == 3, "BLENDPS xmm0, xmm1, AX");






                //blend packed double-precision floating-point values from xmm or m128 to xmm
                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Double form of the same blend; lane 0 becomes 1 and lane 1 stays 3.
                VM.Inst().AX.valor = 1;
                this.SetAllDOUBLEPack("xmm0", 3);
                this.SetAllDOUBLEToMemory(1000, 1);
                VM.Inst().Parser(new string[] { "BLENDPD xmm0, [1000], AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 1 && VM.Inst().xmm0.GetDouble(1) == 3, "BLENDPD xmm0, [1000], AX");

                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                VM.Inst().AX.valor = 1;
                this.SetAllDOUBLEPack("xmm0", 3);
                this.SetAllDOUBLEPack("xmm1", 1);
                VM.Inst().Parser(new string[] { "BLENDPD xmm0, xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 1 && VM.Inst().xmm0.GetDouble(1) == 3, "BLENDPD xmm0, xmm1, AX");




                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                // Every byte of both operands is equal, so whichever byte blocks the control value
                // in AX selects, each absolute difference is the same and the expected sum does
                // not depend on AX.
                VM.Inst().AX.valor = 1;
                this.SetAllBytesPack("xmm0", 3);
                this.SetAllBytesToMemory(1000, 1 );
                VM.Inst().Parser(new string[] { "MPSADBW xmm0, [1000], AX" });
                VM.Inst().Run();
                // |3 - 1| is 2, and word 0 of the result sums four of them.
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 8 , "MPSADBW xmm0, [1000], AX");




                VM.Inst().InitMaquinaVirtual();
                instrucoes.Clear();
                VM.Inst().AX.valor = 1;
                // Register form with the same uniform bytes, so the expected word 0 stays the same
                // as in the memory case.
                this.SetAllBytesPack("xmm0", 3);
                this.SetAllBytesPack("xmm1", 1);
                VM.Inst().Parser(new string[] { "MPSADBW xmm0, xmm1, AX" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 8 , "MPSADBW xmm0, xmm1, AX");
            }

            ////////////////////////////////////////////////////////////////////////////////////
            private void SetAllDOUBLEPack(string registerName, double valor) {
                // Looks the register up by name and writes valor into each double lane; the count
                // comes from that register's qtdDoublePack, so the loop follows the register's own
                // lane count.
                Register reg = VM.Inst().GetRegisterByName(registerName);

                for (int i = 0; i < reg.qtdDoublePack; i++) {
                    reg.SetDouble(i, valor);
                }
            }

            /// <summary>
            /// Same fill pattern over float lanes; the tests pass uniform values, so any lane read
            /// afterwards holds valor.
            /// </summary>
            private void SetAllFloatsPack(string registerName, float valor) {
                Register reg = VM.Inst().GetRegisterByName(registerName);

                for (int i = 0; i < reg.qtdFloatsPack; i++) {
                    reg.SetFloat(i, valor);
                }
            }

            /// <summary>
            /// Writes valor as a signed dword into each dword lane; negative values such as -5
            /// supply the inputs for the signed min/max and sign-extension tests.
            /// </summary>
            private void SetAllDwordsSignedPack(string regName, int valor) {
                Register register = VM.Inst().GetRegisterByName(regName);

                for (int i = 0; i < register.qtdDWordsPack; i++) {
                    register.SetDWordSigned(i, valor);
                }
            }


            /// <summary>
            /// Signed word fill over qtdWordsPack lanes; the tests pass values from -5 to 120, all
            /// within the signed word range.
            /// </summary>
            private void SetAll_WORD_SignedPack(string regName, int valor) {
                Register register = VM.Inst().GetRegisterByName(regName);

                for (int i = 0; i < register.qtdWordsPack; i++) {
                    register.SetWordSigned(i, valor);
                }
            }


            /// <summary>
            /// valor is an int, so qword lanes can only be filled with values in the int range.
            /// </summary>
            private void SetAll_QWORD_SignedPack(string regName, int valor) {
                Register register = VM.Inst().GetRegisterByName(regName);

                for (int i = 0; i < register.qtdQWordsPack; i++) {
                    register.SetQWordSigned(i, valor);
                }
            }



            /// <summary>
            /// Fills each double quadword lane; the MOVNTDQA test uses it to put 1 in xmm0 and 2 in
            /// xmm1.
            /// </summary>
            private void SetAll_DQWORD_SignedPack(string regName, int valor) {
                Register register = VM.Inst().GetRegisterByName(regName);

                for (int i = 0; i < register.qtdDoubleQuadWordsPack; i++) {
                    register.SetDQword(i, valor);
                }
            }

            /// <summary>
            /// Unsigned word fill, used where the source should carry no sign handling and for the
            /// PBLENDW mask in xmm2.
            /// </summary>
            private void SetAll_WORD_UNSIGNEDPack(string regName, int valor) {
                Register register = VM.Inst().GetRegisterByName(regName);

                for (int i = 0; i < register.qtdWordsPack; i++) {
                    register.SetWord(i, valor);
                }
            }

            /// <summary>
            /// Writes one xmm register's worth of words upward from adress, stepping 2 bytes per
            /// word; the count comes from xmm0, so at 1000 the words go to 1000, 1002 and on for
            /// qtdWordsPack words. adress is a value parameter, so the caller's variable is
            /// unchanged.
            /// </summary>
            private void SetAll_WORD_ToMemory(long adress, int valor) {
                for (int i = 0; i < VM.Inst().xmm0.qtdWordsPack; i++) {
                    VM.Inst().SetMemory(adress, valor, 16);
                    adress = adress + 2;
                }
            }

            /// <summary>
            /// Signed counterpart that writes through Util.Utils.FromWordToMemory; the -5 written
            /// here is what PMOVSXWQ reads back as -5.
            /// </summary>
            private void SetAll_WORD_signed_ToMemory(long adress, int valor) {
                for (int i = 0; i < VM.Inst().xmm0.qtdWordsPack; i++) {
                    Util.Utils.FromWordToMemory(valor, adress);
                    adress = adress + 2;
                }
            }

            /// <summary>
            /// Writes dwords at adress, adress + 4, adress + 8 and so on, qtdDWordsPack of them; if
            /// xmm0 has four dword lanes, a block starting at 500 ends at byte 515.
            /// </summary>
            private void SetAllDWORDToMemory(long adress, int valor) {
                for (int i = 0; i < VM.Inst().xmm0.qtdDWordsPack; i++) {
                    Util.Utils.FromDWordToMemory(valor, adress);
                    adress = adress + 4;
                }
            }


            /// <summary>
            /// Qwords step 8 bytes, one per qword lane of xmm0; valor is an int, as in the register
            /// fill.
            /// </summary>
            private void SetAllQWORDToMemory(long adress, int valor) {
                for (int i = 0; i < VM.Inst().xmm0.qtdQWordsPack; i++) {
                    Util.Utils.FromQwordToMemory(valor, adress);
                    adress = adress + 8;
                }
            }


            /// <summary>
            /// One 16-byte step per double quadword lane of xmm0, each written through
            /// Util.Utils.FromDoubleQWordToMemory.
            /// </summary>
            private void SetAllDQWORDToMemory(long adress, int valor) {
                for (int i = 0; i < VM.Inst().xmm0.qtdDoubleQuadWordsPack; i++) {
                    Util.Utils.FromDoubleQWordToMemory(valor, adress);
                    adress = adress + 16;
                }
            }

            /// <summary>
            /// Doubles step 8 bytes, matching their size, so the block a packed double instruction
            /// reads at adress holds valor in each lane.
            /// </summary>
            private void SetAllDOUBLEToMemory(long adress, double valor) {
                for (int i = 0; i < VM.Inst().xmm0.qtdDoublePack; i++) {
                    Util.Utils.FromNumberDOUBLEToMemory(valor, adress);
                    adress = adress + 8;
                }
            }

            /// <summary>
            /// Floats step 4 bytes, so the block read by a packed single instruction at adress has
            /// valor in each lane.
            /// </summary>
            private void SetAllFloatsToMemory(long adress, float valor) {
                for (int i = 0; i < VM.Inst().xmm0.qtdFloatsPack; i++) {
                    Util.Utils.FromNumberFloatToMemory(valor, adress);
                    adress = adress + 4;
                }
            }
            
            /// <summary>
            /// valor % 256 keeps positive input in byte range, so 300 would become 44; C#'s % keeps
            /// the sign, so a negative valor would stay negative. The tests only pass values from 0
            /// to 128 here.
            /// </summary>
            private void SetAllBytesPack(string registerName, int valor) {
                Register reg = VM.Inst().GetRegisterByName(registerName);

                for (int i = 0; i < reg.qtdBytesPack; i++) {
                    reg.SetByte(i, valor%256);
                }
            }

            /// <summary>
            /// The byte cast keeps the low 8 bits, so -1 is stored as 255; that is how PMINSB gets
            /// a signed -1 from memory. One byte is written per byte lane of xmm0.
            /// </summary>
            private void SetAllBytesToMemory(long adress, int valor) {
                for (int i=0;i< VM.Inst().xmm0.qtdBytesPack; i++) {
                    Util.Utils.FromByteSignedToMemory((byte) valor, adress);
                    adress = adress + 1;
                }
            }


        }


        /// <summary>
        /// Matches nameInstruction exactly, case included, against the SSE4 mnemonics. On a match
        /// it appends one instruction built from the operand registers and returns true; an unknown
        /// name returns false and leaves code unchanged. Two-operand instructions ignore thirdReg,
        /// and names with the _sse4 suffix only match when spelled with it. Add changes the
        /// caller's list in place.
        /// </summary>
        public static bool Parser(ref List<Instrucao> code, string nameInstruction, Register firstReg, Register secondReg, Register thirdReg) {
            // Each case returns right after its Add, so at most one instruction is appended per
            // call.
            switch (nameInstruction) {
                // Three-register group: in the tests the third operand is the control value or
                // mask, either AX or xmm2.
                case "MPSADBW":
                    code.Add(new absolute_difference_SAD.MPSADBW(firstReg, secondReg, thirdReg));
                    return true;

                case "BLENDPD":
                    code.Add(new BLENDPD(firstReg, secondReg, thirdReg));
                    return true;

                case "BLENDPS":
                    code.Add(new BLENDPS(firstReg, secondReg, thirdReg));
                    return true;

                case "BLENDVPD":
                    code.Add(new BLENDVPD(firstReg, secondReg, thirdReg));
                    return true;
                case "BLENDVPS":
                    code.Add(new BLENDVPS(firstReg, secondReg, thirdReg));
                    return true;

                case "PBLENDVB":
                    code.Add(new PBLENDVB(firstReg, secondReg, thirdReg));
                    return true;
                case "PBLENDW":
                    code.Add(new PBLENDW(firstReg, secondReg, thirdReg));
                    return true;



                // The sign-extending and zero-extending moves take only a destination and a
                // source.
                case "PMOVSXBD":
                    code.Add(new conversions.PMOVSXBD(firstReg, secondReg));
                    return true;
                case "PMOVSXBQ":
                    code.Add(new conversions.PMOVSXBQ(firstReg, secondReg));
                    return true;
                case "PMOVSXBW":
                    code.Add(new conversions.PMOVSXBW(firstReg, secondReg));
                    return true;
                case "PMOVSXDQ":
                    code.Add(new conversions.PMOVSXDQ(firstReg, secondReg));
                    return true;
                case "PMOVSXWD":
                    code.Add(new conversions.PMOVSXWD(firstReg, secondReg));
                    return true;
                case "PMOVSXWQ":
                    code.Add(new conversions.PMOVSXWQ(firstReg, secondReg));
                    return true;


                case "PMOVZXBD":
                    code.Add(new conversions.PMOVZXBD(firstReg, secondReg));
                    return true;
                case "PMOVZXBQ":
                    code.Add(new conversions.PMOVZXBQ(firstReg, secondReg));
                    return true;
                case "PMOVZXBW":
                    code.Add(new conversions.PMOVZXBW(firstReg, secondReg));
                    return true;
                case "PMOVZXDQ":
                    code.Add(new conversions.PMOVZXDQ(firstReg, secondReg));
                    return true;
                case "PMOVZXWD":
                    code.Add(new conversions.PMOVZXWD(firstReg, secondReg));
                    return true;
                case "PMOVZXWQ":
                    code.Add(new conversions.PMOVZXWQ(firstReg, secondReg));
                    return true;

                // Compares qword lanes for equality and takes two operands.
                case "PCMPEQQ":
                    code.Add(new equality_comprasions.PCMPEQQ(firstReg, secondReg));
                    return true;

                // The dot products take the mask as a third operand; the rounding cases after them
                // take two, so no rounding-control operand is passed.
                case "DPPD":
                    code.Add(new DPPD(firstReg, secondReg, thirdReg));
                    return true;
                case "DPPS":
                    code.Add(new DPPS(firstReg, secondReg, thirdReg));
                    return true;
                
                case "ROUNDPD":
                    code.Add(new ROUNDPD(firstReg, secondReg));
                    return true;
                case "ROUNDPS":
                    code.Add(new ROUNDPS(firstReg, secondReg));
                    return true;
                case "ROUNDSD":
                    code.Add(new ROUNDSD(firstReg, secondReg));
                    return true;
                case "ROUNDSS":
                    code.Add(new ROUNDSS(firstReg, secondReg));
                    return true;

                // Insert and extract group: the third register is the index or control value, and
                // for the PINSR cases the second register holds the value to insert.
                case "PHMINPOSUW":
                    code.Add(new horizontal_search.PHMINPOSUW(firstReg, secondReg));
                    return true;
                case "EXTRACTPS":
                    code.Add(new insertions_and_extrations.EXTRACTPS(firstReg, secondReg, thirdReg));
                    return true;
                case "INSERTPS":
                    code.Add(new insertions_and_extrations.INSERTPS(firstReg, secondReg, thirdReg));
                    return true;
                case "PEXTRB":
                    code.Add(new insertions_and_extrations.PEXTRB(firstReg, secondReg, thirdReg));
                    return true;
                case "PEXTRD":
                    code.Add(new insertions_and_extrations.PEXTRD(firstReg, secondReg, thirdReg));
                    return true;
                case "PEXTRW_sse4":
                    code.Add(new insertions_and_extrations.PEXTRW_sse4(firstReg, secondReg, thirdReg));
                    return true;
                case "PEXTRQ":
                    code.Add(new insertions_and_extrations.PEXTRQ(firstReg, secondReg, thirdReg));
                    return true;

                case "PINSRB":
                    code.Add(new insertions_and_extrations.PINSRB(firstReg, secondReg, thirdReg));
                    return true;
                case "PINSRD":
                    code.Add(new insertions_and_extrations.PINSRD(firstReg, secondReg, thirdReg));
                    return true;
                case "PINSRQ":
                    code.Add(new insertions_and_extrations.PINSRQ(firstReg, secondReg, thirdReg));
                    return true;


                // Min/max group: PMAXSW, PMAXUB, PMINSW and PMINUB are the names that carry the
                // _sse4 suffix.
                case "PMAXSB":
                    code.Add(new PMAXSB(firstReg, secondReg));
                    return true;
                case "PMAXSD":
                    code.Add(new PMAXSD(firstReg, secondReg));
                    return true;
                case "PMAXSW_sse4":
                    code.Add(new PMAXSW_sse4(firstReg, secondReg));
                    return true;
                case "PMAXUB_sse4":
                    code.Add(new PMAXUB_sse4(firstReg, secondReg));
                    return true;
                case "PMAXUD":
                    code.Add(new PMAXUD(firstReg, secondReg));
                    return true;
                case "PMAXUW":
                    code.Add(new PMAXUW(firstReg, secondReg));
                    return true;
                case "PMINSB":
                    code.Add(new PMINSB(firstReg, secondReg));
                    return true;
                case "PMINSD":
                    code.Add(new PMINSD(firstReg, secondReg));
                    return true;
                case "PMINSW_sse4":
                    code.Add(new PMINSW_sse4(firstReg, secondReg));
                    return true;
                case "PMINUB_sse4":
                    code.Add(new PMINUB_sse4(firstReg, secondReg));
                    return true;
                case "PMINUD":
                    code.Add(new PMINUD(firstReg, secondReg));
                    return true;
                case "PMINUW":
                    code.Add(new PMINUW(firstReg, secondReg));
                    return true;

                // Remaining two-operand instructions: the multiplies, PTEST, the saturating packs
                // and MOVNTDQA.
                case "PMULDQ":
                    code.Add(new PMULDQ(firstReg, secondReg));
                    return true;
                case "PMULLD":
                    code.Add(new PMULLD(firstReg, secondReg));
                    return true;

                // PTEST's result is read from the flags rather than from a register, as the PTEST
                // tests show.
                case "PTEST":
                    code.Add(new pack_test.PTEST(firstReg, secondReg));
                    return true;

                case "PACKSSDW":
                    code.Add(new saturation.PACKSSDW(firstReg, secondReg));
                    return true;
                case "PACKUSDW":
                    code.Add(new saturation.PACKUSDW(firstReg, secondReg));
                    return true;


                case "MOVNTDQA":
                    code.Add(new MOVNTDQA(firstReg, secondReg));
                    return true;
            }
            // Reached only when no case matched; code is not touched on this path.
            return false;
        }
    }
}
