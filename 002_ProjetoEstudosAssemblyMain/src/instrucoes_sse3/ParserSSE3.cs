/*
 * Turns SSE3-family mnemonics into instruction objects and tests them against the virtual machine.
 * The static Parser appends one instruction object per recognised mnemonic to a program list. Its
 * boolean result lets a caller fall through to other parsers when a name is not matched. The
 * nested Testes suite works on the shared VM.Inst() singleton. Each case resets the machine, seeds
 * registers or memory, parses one line of assembly text, runs it and asserts on chosen result
 * lanes. Because that state is shared, every case must call InitMaquinaVirtual before seeding, or
 * values left by the previous case would leak into it.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.instrucoes_sse3.aritmetica;
using System.Collections.Generic;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse3
{
    public  class ParserSSE3
    {
        /// <summary>
        /// Matches nameInstruction exactly against each case string, since a C# string switch is
        /// ordinal and case-sensitive. On a match it appends one instruction built from the operand
        /// registers and returns true. On no match it returns false and leaves the list untouched.
        /// The list is only appended to, never reassigned. thirdReg is read only by PALIGNR, so
        /// callers may pass anything there for every other mnemonic.
        /// </summary>
        public static bool Parser(ref List<Instrucao> code, string nameInstruction, Register firstReg, Register secondReg, Register thirdReg)
        {
            switch (nameInstruction)
            {
                case "ADDSUBPD":
                    code.Add(new ADDSUBPD(firstReg, secondReg));
                    return true;
                case "ADDSUBPS":
                    code.Add(new ADDSUBPS(firstReg, secondReg));
                    return true;
                case "HADDPD":
                    code.Add(new HADDPD(firstReg, secondReg));
                    return true;
                case "HADDPS":
                    // HADDPS and the packed-integer cases after it take their operands as an
                    // array, destination first, instead of two separate arguments.
                    code.Add(new HADDPS(new Register[] { firstReg, secondReg }));
                    return true;
                case "HSUBPD":
                    code.Add(new HSUBPD(firstReg, secondReg));
                    return true;
                case "HSUBPS":
                    code.Add(new HSUBPS(new Register[] { firstReg, secondReg }));
                    return true;
                case "PABSB":
                    code.Add(new PABSB(new Register[] { firstReg, secondReg }));
                    return true;
                case "PABSD":
                    code.Add(new PABSD(new Register[] { firstReg, secondReg }));
                    return true;
                case "PABSW":
                    code.Add(new PABSW(new Register[] { firstReg, secondReg }));
                    return true;
                case "PALIGNR":
                    // PALIGNR is the only case that takes three operands; the third register
                    // carries the shift count, which the tests load into AH.
                    code.Add(new PALIGNR(firstReg, secondReg, thirdReg));
                    return true;
                case "PHADDW":
                    code.Add(new PHADDW(new Register[] { firstReg, secondReg }));
                    return true;
                case "PHADDD":
                    code.Add(new PHADDD(new Register[] { firstReg, secondReg }));
                    return true;
                case "PHADDSW":
                    code.Add(new PHADDSW(new Register[] { firstReg, secondReg }));
                    return true;
                case "PHSUBD":
                    code.Add(new PHSUBD(new Register[] { firstReg, secondReg }));
                    return true;
                case "PHSUBSW":
                    code.Add(new PHSUBSW(new Register[] { firstReg, secondReg }));
                    return true;
                case "PHSUBW":
                    code.Add(new PHSUBW(new Register[] { firstReg, secondReg }));
                    return true;
                case "PMADDUBSW":
                    code.Add(new PMADDUBSW(new Register[] { firstReg, secondReg }));
                    return true;
                case "PMULHRSW":
                    code.Add(new PMULHRSW(new Register[] { firstReg, secondReg }));
                    return true;
                case "PSHUFB":
                    code.Add(new PSHUFB(firstReg, secondReg));
                    return true;
                case "PSIGNB":
                    // The three PSIGN variants are reached through the Instrucoes_aritmeticas
                    // qualifier rather than the imported aritmetica namespace.
                    code.Add(new Instrucoes_aritmeticas.PSIGNB(firstReg, secondReg));
                    return true;
                case "PSIGND":
                    code.Add(new Instrucoes_aritmeticas.PSIGND(firstReg, secondReg));
                    return true;
                case "PSIGNW":
                    code.Add(new Instrucoes_aritmeticas.PSIGNW(firstReg, secondReg));
                    return true;
                case "LDDQU":
                    code.Add(new LDDQU(firstReg, secondReg));
                    return true;
                case "MOVDDUP":
                    code.Add(new MOVDDUP(firstReg, secondReg));
                    return true;
                case "MOVSHDUP":
                    code.Add(new MOVSHDUP(firstReg, secondReg));
                    return true;
                case "MOVSLDUP":
                    code.Add(new MOVSLDUP(firstReg, secondReg));
                    return true;
                // Unknown mnemonics, including lower-case spellings of known ones, return false
                // here.
                default:
                    return false;
            }
        }

        /// <summary>
        /// The description string is passed to the base suite, which groups these cases under it.
        /// </summary>
        public class Testes : parser.SuiteClasseTestes
        {
            public Testes() : base("testes unitarios para instrucoes sse3") { }


            /// <summary>
            /// Covers the data-movement instructions: PALIGNR, LDDQU, MOVDDUP, MOVSHDUP and
            /// MOVSLDUP. Each is exercised in a memory-source form and a register-source form. Each
            /// block clears the local list, resets the VM and seeds its inputs before parsing,
            /// because InitMaquinaVirtual would wipe any earlier seeding.
            /// </summary>
            public void TestesInstrucoesMovimentacaoDeDadosSSE3(AssercaoSuiteClasse assercao)
            {
                List<string> code = new List<string>();

                #region PALIGNR
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // The destination's low dqword and the memory source both hold 1. AH supplies the
                // shift operand of 128, and the assertion expects xmm0's low dqword to stay 1.
                VM.Inst().xmm0.SetDQword(0, 1);
                // Argument order is value then address, so 1 is written at address 1000, the
                // location the [1000] operand reads.
                Util.Utils.FromDoubleQWordToMemory(1, 1000);
                VM.Inst().AH.valor = 128;
                VM.Inst().Parser(new string[] { "PALIGNR xmm0,[1000],AH" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDQword(0) == 1, "PALIGNR xmm0,[1000],AH");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().xmm0.SetDQword(0, 1);
                VM.Inst().xmm1.SetDQword(0, 1);
                VM.Inst().AH.valor = 128;
                VM.Inst().Parser(new string[] { "PALIGNR xmm0,xmm1,AH" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDQword(0) == 1, "PALIGNR xmm0,xmm1,AH");
                #endregion

                #region PMULHRSW
                // Every signed word lane of both registers is seeded with 255 * 250 = 63750, and
                // the program is then parsed and run.
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAll_WORD_SignedPack("xmm0", 255 * 250);
                SetAll_WORD_SignedPack("xmm1", 255 * 250);
                VM.Inst().Parser(new string[] { "PMULHRSW xmm0,xmm1" });
                VM.Inst().Run();
                #endregion

                #region LDDQU

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // xmm0 is preset to 500 so that the asserted 1000 can only come from the load, not
                // from the register's earlier contents.
                VM.Inst().xmm0.SetQWord(0, 500);
                // Writes the value 1000 at address 500. The [500] operand then reads 1000, which
                // is what the assertion expects in qword 0.
                Util.Utils.FromQwordToMemory(1000, 500);
                VM.Inst().Parser(new string[] { "LDDQU xmm0,[500]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 1000, "LDDQU xmm0,[500]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().xmm0.SetQWord(0, 500);
                VM.Inst().xmm1.SetQWord(0, 1000);
                VM.Inst().Parser(new string[] { "LDDQU xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetQWord(0) == 1000, "LDDQU xmm0,xmm1");

                #endregion

                #region MOVDDUP
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // The destination starts at 3 in every double lane, so seeing 5 in both lanes
                // afterwards proves both were overwritten by the duplicated source.
                SetAllDOUBLEPack("xmm0", 3);
                SetAllDOUBLEToMemory(1000, 5);
                VM.Inst().Parser(new string[] { "MOVDDUP xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 5 && VM.Inst().xmm0.GetDouble(1) == 5, "MOVDDUP xmm0,[1000]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAllDOUBLEPack("xmm0", 3);
                SetAllDOUBLEPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "MOVDDUP xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 5 && VM.Inst().xmm0.GetDouble(1) == 5, "MOVDDUP xmm0,xmm1");

                #endregion

                #region MOVSHDUP

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // xmm1 is seeded but unused by the memory form. Every float at 1000 is 2.5, so
                // whichever source lanes get duplicated, lanes 0 and 1 must read 2.5.
                SetAllFloatsPack("xmm1", 1.5f);
                SetAllFloatsToMemory(1000, 2.5f);
                VM.Inst().Parser(new string[] { "MOVSHDUP xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 2.5f && VM.Inst().xmm0.GetFloat(1) == 2.5f, "MOVSHDUP xmm0,[1000]");


                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAllFloatsPack("xmm1", 1.5f);
                // xmm0 starts at 3.0 while the source is 1.5 in every lane. The check therefore
                // shows the copy happened, but it cannot tell odd lanes from even ones.
                SetAllFloatsPack("xmm0", 3.0f);
                VM.Inst().Parser(new string[] { "MOVSHDUP xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1.5f && VM.Inst().xmm0.GetFloat(1) == 1.5f, "MOVSHDUP xmm0,xmm1");


                #endregion

                #region MOVSLDUP
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // Every source lane holds 5 in memory, and 1 in xmm1 for the register form. A
                // correct low-lane duplicate gives the same value in lanes 0 and 1.
                SetAllFloatsPack("xmm1", 1f);
                SetAllFloatsToMemory(1000, 5f);
                VM.Inst().Parser(new string[] { "MOVSLDUP xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 5 && VM.Inst().xmm0.GetFloat(1) == 5, "MOVSLDUP xmm0,[1000]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAllFloatsPack("xmm1", 1f);
                SetAllFloatsPack("xmm0", 6f);
                VM.Inst().Parser(new string[] { "MOVSLDUP xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1 && VM.Inst().xmm0.GetFloat(1) == 1, "MOVSLDUP xmm0,xmm1");


                #endregion


            }


            /// <summary>
            /// Covers the arithmetic, horizontal and sign instructions. The cases use uniform
            /// inputs, so most results can be checked at lane 0 and at the middle lane.
            /// </summary>
            public void TesteInstrucoesAritmeticasSSE3(AssercaoSuiteClasse assercao)
            {
                List<string> code = new List<string>();
                // Half of each lane count marks the first lane of a register's upper half. For the
                // horizontal operations the tests expect lane 0 to hold a result from the
                // destination's pairs and the middle lane a result from the source's pairs.
                int meioFloat = VM.Inst().xmm0.qtdFloatsPack / 2, meioDouble = VM.Inst().xmm0.qtdDoublePack / 2,
                    meioWord = VM.Inst().xmm0.qtdWordsPack / 2, meioDWord = VM.Inst().xmm0.qtdDWordsPack / 2;
                #region PHSUBD
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // Every word is 1 in xmm0 and 2 in the source. Each dword is then built from two
                // equal halves, so any pairwise subtraction of equal dwords gives 0 in both
                // halves.
                SetAll_WORD_SignedPack("xmm0", 1);
                SetAll_WORD_ToMemory(100, 2);
                VM.Inst().Parser(new string[] { "PHSUBD xmm0,[100]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 0 && VM.Inst().xmm0.GetDWord(meioDWord) == 0, "PHSUBD xmm0,[100]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAll_WORD_SignedPack("xmm0", 1);
                SetAll_WORD_SignedPack("xmm1", 2);
                VM.Inst().Parser(new string[] { "PHSUBD xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 0 && VM.Inst().xmm0.GetDWord(meioDWord) == 0, "PHSUBD xmm0,xmm1");
                #endregion

                #region PSIGNW
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAll_WORD_SignedPack("xmm1", -1);
                SetAll_WORD_SignedPack("xmm0", 2);
                // The expected value is computed from xmm0 lane 0 before Run, because Run
                // overwrites xmm0. With xmm1 all -1, every lane takes the negative-sign path.
                int retorno = (int)Util.Utils.ConversaoComplementoDe1(VM.Inst().xmm0.GetWordSigned(0));
                VM.Inst().Parser(new string[] { "PSIGNW xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == retorno, "PSIGNW xmm0,xmm1");
                #endregion

                #region PSIGND
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // Same shape as PSIGNW, at dword width: a source of -1 everywhere against a
                // destination of 2 everywhere.
                SetAllDwordsSignedPack("xmm1", -1);
                SetAllDwordsSignedPack("xmm0", 2);
                retorno = (int)Util.Utils.ConversaoComplementoDe1(VM.Inst().xmm0.GetDWordSigned(0));
                VM.Inst().Parser(new string[] { "PSIGND xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == retorno, "PSIGND xmm0,xmm1");
                #endregion

                #region PSIGNB
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAllBytesPack("xmm0", 2);
                SetAllBytesPack("xmm1", -1);
                // The expected value comes from the unsigned byte, while the result is read back
                // signed, so a negated 2 can be compared as a signed value.
                int retornoByte = (int)Util.Utils.ConversaoComplementoDe1(VM.Inst().xmm0.GetByte(0));
                VM.Inst().Parser(new string[] { "PSIGNB xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetByteSigned(0) == retornoByte, "PSIGNB xmm0,xmm1");
                #endregion

                #region PSHUFB
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // Every destination byte is 2 and every shuffle index is 3. Each output byte
                // copies byte 3 of xmm0, which is 2, so the result is 2 in every lane.
                SetAllBytesPack("xmm0", 2);
                SetAllBytesPack("xmm1", 3);
                VM.Inst().Parser(new string[] { "PSHUFB xmm0,xmm1" });
                VM.Inst().Run();
                // The index used is byte 0 of the result, which is 2. The check compares byte 2
                // with byte 0, and this holds because shuffling a uniform register leaves it
                // uniform.
                assercao.IsTrue(VM.Inst().xmm0.GetByte((int)VM.Inst().xmm0.GetByte(0)) == VM.Inst().xmm0.GetByte(0), "PSHUFB xmm0,xmm1");
                #endregion

                #region PMADDUBSW
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // Each byte pair multiplies 2 by 3 and the two products are summed: 2*3 + 2*3 =
                // 12, written as 6 * 2 in the assertion for word 0 and word 1.
                SetAllBytesPack("xmm0", 2);
                SetAllBytesToMemory(100, 3);
                VM.Inst().Parser(new string[] { "PMADDUBSW xmm0,[100]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 6 * 2 && VM.Inst().xmm0.GetWord(1) == 6 * 2, " PMADDUBSW xmm0,[100]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAllBytesPack("xmm0", 2);
                SetAllBytesPack("xmm1", 3);
                VM.Inst().Parser(new string[] { "PMADDUBSW xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 6 * 2 && VM.Inst().xmm0.GetWord(1) == 6 * 2, " PMADDUBSW xmm0,xmm1");
                #endregion

                #region PHSUBW
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // The source words are 8 in memory and 5 in xmm1 against 1 in xmm0. Horizontal
                // subtraction uses pairs within one operand, so equal neighbours give 0 in both
                // halves.
                SetAll_WORD_SignedPack("xmm0", 1);
                SetAll_WORD_ToMemory(100, 8);
                VM.Inst().Parser(new string[] { "PHSUBW xmm0,[100]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == 0 && VM.Inst().xmm0.GetWordSigned(meioWord) == 0, " PHSUBW xmm0,[100]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAll_WORD_SignedPack("xmm0", 1);
                SetAll_WORD_SignedPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PHSUBW xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == 0 && VM.Inst().xmm0.GetWordSigned(meioWord) == 0, " PHSUBW xmm0,xmm1");
                #endregion

                #region PHSUBSW
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // With all-equal words in each operand, every saturating pairwise difference is 0.
                // Any word index checked, including meioDWord, therefore reads 0.
                SetAll_WORD_SignedPack("xmm0", 1);
                SetAll_WORD_ToMemory(100, 5);
                VM.Inst().Parser(new string[] { "PHSUBSW xmm0,[100]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 0 && VM.Inst().xmm0.GetWord(meioDWord) == 0, "PHSUBSW xmm0,xmm1");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAll_WORD_SignedPack("xmm0", 1);
                SetAll_WORD_SignedPack("xmm1", 2);
                VM.Inst().Parser(new string[] { "PHSUBSW xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 0 && VM.Inst().xmm0.GetWord(meioDWord) == 0, "PHSUBSW xmm0,xmm1");
                #endregion

                #region PHADDW

                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                // Destination words are all 1 and source words all 2. Lane 0 gets 1 + 1 = 2 from
                // the destination's first pair, and lane meioWord gets 2 + 2 = 4 from the source's
                // first pair.
                SetAll_WORD_SignedPack("xmm0", 1);
                SetAll_WORD_ToMemory(100, 2);
                VM.Inst().Parser(new string[] { "PHADDW xmm0,[100]" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 * 2 && VM.Inst().xmm0.GetWord(meioWord) == 1 * 4, "PAHDDW xmm0,[100]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAll_WORD_SignedPack("xmm0", 1);
                SetAll_WORD_SignedPack("xmm1", 2);

                VM.Inst().Parser(new string[] { "PHADDW xmm0,xmm1" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 * 2 && VM.Inst().xmm0.GetWord(meioWord) == 1 * 4, "PAHDDW xmm0,xmm1");

                #endregion

                #region PHADDSW

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // Same inputs as PHADDW. Sums of 2 and 4 sit far below the signed word limit, so
                // saturation is not reached and the expected values match the plain add.
                SetAll_WORD_SignedPack("xmm0", 1);
                SetAll_WORD_ToMemory(100, 2);
                VM.Inst().Parser(new string[] { "PHADDSW xmm0,[100]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 * 2 && VM.Inst().xmm0.GetWord(meioWord) == 1 * 4, "PAHDDSW xmm0,xmm1");


                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAll_WORD_SignedPack("xmm0", 1);
                SetAll_WORD_SignedPack("xmm1", 2);
                VM.Inst().Parser(new string[] { "PHADDSW xmm0,xmm1" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetWord(0) == 1 * 2 && VM.Inst().xmm0.GetWord(meioWord) == 1 * 4, "PAHDDSW xmm0,xmm1");


                #endregion

                #region PHADDD
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // Dwords at 100 are seeded with 3 and every xmm0 dword is 3, so dword 0 expects 3
                // + 3 = 6.
                SetAllDWORDToMemory(100, 3);
                SetAllDwordsSignedPack("xmm0", 3);
                VM.Inst().Parser(new string[] { "PHADDD xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 6, "PAHDDD xmm0,xmm1");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // The register form pairs xmm0's dwords of 3, giving 6 in dword 0; the source's 5s
                // land in the upper half, which is not checked.
                SetAllDwordsSignedPack("xmm0", 3);
                SetAllDwordsSignedPack("xmm1", 5);
                VM.Inst().Parser(new string[] { "PHADDD xmm0,xmm1" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWord(0) == 6, "PAHDDD xmm0,xmm1");

                #endregion

                #region PABSW

                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                // Two positive words are written at a 2-byte stride, 3 at 1000 and 2 at 1002.
                // Absolute value leaves positives unchanged, so words 0 and 1 expect 3 and 2.
                Util.Utils.FromWordToMemory(3, 1000);
                Util.Utils.FromWordToMemory(2, 1002);

                VM.Inst().Parser(new string[] { "PABSW xmm0,[1000]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetWordSigned(0) == 3 && VM.Inst().xmm0.GetWordSigned(1) == 2, "PABSW xmm0, xmm1");

                #endregion

                #region PABSD
                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // -3 is written at 100 and 104, a 4-byte stride for the first two dwords. Their
                // absolute values are expected as 3 in dwords 0 and 1.
                Util.Utils.FromDWordToMemory(-3, 100);
                Util.Utils.FromDWordToMemory(-3, 100 + 4);
                VM.Inst().Parser(new string[] { "PABSD xmm0, [100]" });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == 3 && VM.Inst().xmm0.GetDWordSigned(1) == 3, "PABSD xmm0, [100]");


                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // Only dwords 0 and 1 of xmm1 are set to -3, and only those two lanes are
                // asserted.
                VM.Inst().xmm1.SetDWordSigned(0, -3);
                VM.Inst().xmm1.SetDWordSigned(1, -3);

                VM.Inst().Parser(new string[] { "PABSD xmm0, xmm1" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDWordSigned(0) == 3 && VM.Inst().xmm0.GetDWordSigned(1) == 3, "PABSD xmm0, xmm1");

                #endregion

                #region PABSB

                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // The destination is zeroed first, so 6 in the result must come from the absolute
                // value of the -6 source bytes.
                SetAllBytesPack("xmm0", 0);
                SetAllBytesToMemory(1000, -6);

                VM.Inst().Parser(new string[] { "PABSB xmm0,[1000]" });
                VM.Inst().Run();

                // The memory form reads back unsigned bytes and the register form signed ones. 6
                // is the same in both readings.
                assercao.IsTrue(VM.Inst().xmm0.GetByte(0) == 6 && VM.Inst().xmm0.GetByte(1) == 6, "PABSB xmm0,[1000]");



                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                SetAllBytesPack("xmm0", 0);
                SetAllBytesPack("xmm1", -6);
                VM.Inst().Parser(new string[] { "PABSB xmm0,xmm1" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetByteSigned(0) == 6 && VM.Inst().xmm0.GetByteSigned(1) == 6, "PABSB xmm0,xmm1");

                #endregion

                #region HSUBPS


                code.Clear();
                VM.Inst().InitMaquinaVirtual();
                // Only lanes 0 and 1 are set: xmm0 holds [3, 2] and memory holds [2, 2]. Lane 0
                // expects 3 - 2 = 1 and lane meioFloat expects 2 - 2 = 0.
                VM.Inst().xmm0.SetFloat(0, 3);
                VM.Inst().xmm0.SetFloat(1, 2);

                Util.Utils.FromNumberFloatToMemory(2, 100);
                Util.Utils.FromNumberFloatToMemory(2, 100 + 4);

                VM.Inst().Parser(new string[] { "HSUBPS xmm0,[100]" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1 && VM.Inst().xmm0.GetFloat(meioFloat) == 0, "HSUBPS xmm0, [100]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().xmm0.SetFloat(0, 3);
                VM.Inst().xmm0.SetFloat(1, 2);

                // xmm1 holds [2, 3], so the source's first pair gives 2 - 3 = -1 at lane
                // meioFloat, while the destination pair still gives 1 at lane 0.
                VM.Inst().xmm1.SetFloat(0, 2);
                VM.Inst().xmm1.SetFloat(1, 3);

                VM.Inst().Parser(new string[] { "HSUBPS xmm0, xmm1" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 1 && VM.Inst().xmm0.GetFloat(meioFloat) == -1, "HSUBPS xmm0, xmm1");

                #endregion

                #region HSUBPD
                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                // xmm0 holds [2, 3] and the source holds [5, 2] at an 8-byte stride. Lane 0
                // expects 2 - 3 = -1 and lane meioDouble expects 5 - 2 = 3.
                VM.Inst().xmm0.SetDouble(0, 2);
                VM.Inst().xmm0.SetDouble(1, 3);

                Util.Utils.FromNumberDOUBLEToMemory(5, 100);
                Util.Utils.FromNumberDOUBLEToMemory(2, 100 + 8);

                VM.Inst().Parser(new string[] { "HSUBPD xmm0,[100]" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == -1 && VM.Inst().xmm0.GetDouble(meioDouble) == 3, "HADDPD xmm0, [100]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().xmm0.SetDouble(0, 2);
                VM.Inst().xmm0.SetDouble(1, 3);

                VM.Inst().xmm1.SetDouble(0, 5);
                VM.Inst().xmm1.SetDouble(1, 2);

                VM.Inst().Parser(new string[] { "HSUBPD xmm0, xmm1" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == -1 && VM.Inst().xmm0.GetDouble(meioDouble) == 3, "HADDPD xmm0, xmm1");

                #endregion

                #region HADDPD
                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                // Destination doubles [2, 2] sum to 4 in lane 0, and source doubles [3, 3] sum to
                // 6 in lane 1.
                VM.Inst().xmm0.SetDouble(0, 2);
                VM.Inst().xmm0.SetDouble(1, 2);

                VM.Inst().xmm1.SetDouble(0, 3);
                VM.Inst().xmm1.SetDouble(1, 3);

                VM.Inst().Parser(new string[] { "HADDPD xmm0, xmm1" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 2 * 2 && VM.Inst().xmm0.GetDouble(1) == 3 * 2, "HADDPD xmm0, xmm1");


                #endregion

                #region HADDPS
                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().xmm0.SetFloat(0, 2);
                VM.Inst().xmm0.SetFloat(1, 2);

                // This overwrites every float lane with 2, including the two set just above.
                // Memory floats are all 3, so lane 0 expects 4 and lane meioFloat expects 6.
                SetAllFloatsPack("xmm0", 2);

                SetAllFloatsToMemory(1000, 3);

                VM.Inst().Parser(new string[] { "HADDPS xmm0,[1000]" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 2 * 2 && VM.Inst().xmm0.GetFloat(meioFloat) == 3 * 2, "HADDPS xmm0, xmm1");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                // Only lanes 0 and 1 are seeded here. Lane 0 expects 2 + 2 = 4 from the
                // destination, and lane meioFloat expects 3 + 3 = 6 from the source's first pair.
                VM.Inst().xmm0.SetFloat(0, 2);
                VM.Inst().xmm0.SetFloat(1, 2);

                VM.Inst().xmm1.SetFloat(0, 3);
                VM.Inst().xmm1.SetFloat(1, 3);

                VM.Inst().Parser(new string[] { "HADDPS xmm0, xmm1" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == 2 * 2 && VM.Inst().xmm0.GetFloat(meioFloat) == 3 * 2, "HADDPS xmm0, xmm1");


                #endregion

                #region HADDPD

                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().xmm0.SetDouble(0, 2);
                VM.Inst().xmm0.SetDouble(1, 2);

                // Two doubles of 3 are written at an 8-byte stride, matching the register form's
                // xmm1 contents. Both forms share the same expectations.
                Util.Utils.FromNumberDOUBLEToMemory(3, 1000);
                Util.Utils.FromNumberDOUBLEToMemory(3, 1000 + 8);

                VM.Inst().Parser(new string[] { "HADDPD xmm0, [1000]" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 2 * 2 && VM.Inst().xmm0.GetDouble(1) == 3 * 2, "HADDPD xmm0, [1000]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().xmm0.SetDouble(0, 2);
                VM.Inst().xmm0.SetDouble(1, 2);

                VM.Inst().xmm1.SetDouble(0, 3);
                VM.Inst().xmm1.SetDouble(1, 3);

                VM.Inst().Parser(new string[] { "HADDPD xmm0, xmm1" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == 2 * 2 && VM.Inst().xmm0.GetDouble(1) == 3 * 2, "HADDPD xmm0, xmm1");

                #endregion

                #region ADDSUBPS

                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                // Lane 0 subtracts and lane 1 adds: with 2 in the destination and 3 in the source,
                // the expected results are 2 - 3 = -1 and 2 + 3 = 5.
                VM.Inst().xmm0.SetFloat(0, 2);
                VM.Inst().xmm0.SetFloat(1, 2);

                Util.Utils.FromNumberFloatToMemory(3, 1000);
                Util.Utils.FromNumberFloatToMemory(3, 1000 + 4);

                VM.Inst().Parser(new string[] { "ADDSUBPS xmm0, [1000]" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == (2 - 3) && VM.Inst().xmm0.GetFloat(1) == 2 + 3, "ADDSUBPS xmm0, [1000]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().xmm0.SetFloat(0, 2);
                VM.Inst().xmm0.SetFloat(1, 2);

                VM.Inst().xmm1.SetFloat(0, 3);
                VM.Inst().xmm1.SetFloat(1, 3);

                VM.Inst().Parser(new string[] { "ADDSUBPS xmm0, xmm1" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetFloat(0) == (2 - 3) && VM.Inst().xmm0.GetFloat(1) == 2 + 3, "ADDSUBPS xmm0, xmm1");


                #endregion

                #region ADDSUBPD

                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                // The double-precision version of the ADDSUBPS case: lane 0 gets 2 - 3 and lane 1
                // gets 2 + 3, with the memory doubles at an 8-byte stride.
                VM.Inst().xmm0.SetDouble(0, 2);
                VM.Inst().xmm0.SetDouble(1, 2);

                Util.Utils.FromNumberDOUBLEToMemory(3, 1000);
                Util.Utils.FromNumberDOUBLEToMemory(3, 1000 + 8);

                VM.Inst().Parser(new string[] { "ADDSUBPD xmm0, [1000]" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == (2 - 3) && VM.Inst().xmm0.GetDouble(1) == 2 + 3, "ADDSUBPD xmm0, [1000]");

                code.Clear();
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().xmm0.SetDouble(0, 2);
                VM.Inst().xmm0.SetDouble(1, 2);

                VM.Inst().xmm1.SetDouble(0, 3);
                VM.Inst().xmm1.SetDouble(1, 3);

                VM.Inst().Parser(new string[] { "ADDSUBPD xmm0, xmm1" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().xmm0.GetDouble(0) == (2 - 3) && VM.Inst().xmm0.GetDouble(1) == 2 + 3, "ADDSUBPD xmm0, xmm1");

                #endregion
            }


            /// <summary>
            /// Looks up the named register and writes the value into each of its double lanes, one
            /// per index up to qtdDoublePack.
            /// </summary>
            private void SetAllDOUBLEPack(string registerName, double valor)
            {
                Register reg = VM.Inst().GetRegisterByName(registerName);
                for (int i = 0; i < reg.qtdDoublePack; i++)
                {
                    reg.SetDouble(i, valor);
                }
            }

            /// <summary>
            /// Fills every float lane of the named register with the same value, so horizontal and
            /// duplicate results become predictable in any lane.
            /// </summary>
            private void SetAllFloatsPack(string registerName, float valor)
            {
                Register reg = VM.Inst().GetRegisterByName(registerName);
                for (int i = 0; i < reg.qtdFloatsPack; i++)
                {
                    reg.SetFloat(i, valor);
                }
            }

            /// <summary>
            /// Writes the same signed dword into each dword lane of the named register.
            /// </summary>
            private void SetAllDwordsSignedPack(string regName, int valor)
            {
                Register reg = VM.Inst().GetRegisterByName(regName);
                for (int i = 0; i < reg.qtdDWordsPack; i++)
                {
                    reg.SetDWordSigned(i, valor);
                }
            }



            /// <summary>
            /// Writes the same signed word into each word lane. The BigInteger parameter accepts
            /// values such as 63750 without a cast at the call site.
            /// </summary>
            private void SetAll_WORD_SignedPack(string regName, BigInteger valor)
            {
                Register reg = VM.Inst().GetRegisterByName(regName);
                for (int i = 0; i < reg.qtdWordsPack; i++)
                {
                    reg.SetWordSigned(i, valor);
                }
            }

            /// <summary>
            /// The lane count comes from xmm0, so the block written is exactly one xmm register's
            /// worth of words, starting at adress. The width argument 16 is paired with a 2-byte
            /// stride; with 8 lanes, for example, the block covers adress to adress + 15.
            /// </summary>
            private void SetAll_WORD_ToMemory(long adress, int valor)
            {
                for (int i = 0; i < VM.Inst().xmm0.qtdWordsPack; i++)
                {
                    VM.Inst().SetMemory(adress, valor, 16);
                    adress += 2;
                }
            }

            /// <summary>
            /// Writes one value per dword lane of xmm0 at 4-byte steps, using the float writer for
            /// each value.
            /// </summary>
            private void SetAllDWORDToMemory(long adress, int valor)
            {
                for (int i = 0; i < VM.Inst().xmm0.qtdDWordsPack; i++)
                {
                    Util.Utils.FromNumberFloatToMemory(valor, adress);
                    adress += 4;
                }
            }

            /// <summary>
            /// Writes one double per double lane of xmm0 at 8-byte steps, giving a block the size
            /// of one register for [address] operands to read.
            /// </summary>
            private void SetAllDOUBLEToMemory(long adress, double valor)
            {
                for (int i = 0; i < VM.Inst().xmm0.qtdDoublePack; i++)
                {
                    Util.Utils.FromNumberDOUBLEToMemory(valor, adress);
                    adress += 8;
                }
            }


            /// <summary>
            /// Same layout as the dword writer: one float per float lane of xmm0 at a 4-byte
            /// stride, starting at adress.
            /// </summary>
            private void SetAllFloatsToMemory(long adress, float valor)
            {
                for (int i = 0; i < VM.Inst().xmm0.qtdFloatsPack; i++)
                {
                    Util.Utils.FromNumberFloatToMemory(valor, adress);
                    adress += 4;
                }
            }




            /// <summary>
            /// The sign is split off, the magnitude is reduced modulo 256 and the sign is
            /// reapplied. For example, -6 becomes sign -1 and magnitude 6, and SetByte receives -6;
            /// 300 becomes 44 and -300 becomes -44.
            /// </summary>
            private void SetAllBytesPack(string registerName, BigInteger valor)
            {
                int sinal = 1;
                if (valor < 0)
                {
                    sinal = -1;
                    valor = -valor;
                }

                Register reg = VM.Inst().GetRegisterByName(registerName);
                for (int i = 0; i < reg.qtdBytesPack; i++)
                {
                    reg.SetByte(i, sinal * (valor % 256));
                }
            }

            /// <summary>
            /// A negative value is first turned into its ConversaoComplementoDe2 form, so memory
            /// holds the byte pattern rather than a negative number.
            /// </summary>
            private void SetAllBytesToMemory(long adress, int valor)
            {
                if (valor < 0)
                {
                    valor = (int)Util.Utils.ConversaoComplementoDe2(valor);
                }

                for (int i = 0; i < VM.Inst().xmm0.qtdBytesPack; i++)
                {
                    // The post-increment writes at the current address and then advances by one.
                    // Each byte lane of xmm0 gets its own consecutive address, with a width
                    // argument of 8.
                    VM.Inst().SetMemory(adress++, valor, 8);
                }
            }
        }
    }
}
