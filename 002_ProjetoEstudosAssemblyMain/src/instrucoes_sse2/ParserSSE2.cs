/*
 * Turns an instruction mnemonic and up to three operand registers into a new instruction object,
 * and appends it to a caller's code list. It also holds a suite that checks that mapping end to
 * end. ParserSSE2.Parser is one string switch: each matching case builds a single object from the
 * arithmetic, logical, data-movement, conversion, integer, shuffle, comparison or extra
 * namespaces, appends it and returns true. An unmatched name returns false and leaves the list
 * alone. The nested Testes class drives each mnemonic through the object from VM.Inst(): every
 * case calls InitMaquinaVirtual, seeds xmm registers, EAX, AH or memory, parses one source line,
 * calls Run and asserts on registers, memory or flags. Private helpers at the end fill every lane
 * of a register, or a register-sized block of memory, with one value.
 */
using ProjetoEstudosAssembly.Main.instrucoes_sse2.conversao;
using ProjetoEstudosAssembly.Main.instrucoes_sse2.movimento_de_dados;
using ProjetoEstudosAssembly.Util;
using System;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_sse2
{
  /// <summary>
  /// Holds only the static mnemonic switch and the nested Testes suite. It keeps no fields, so
  /// calls to Parser do not depend on one another or on their order.
  /// </summary>
  public class ParserSSE2
  {
        /// <summary>
        /// On a hit, appends exactly one new instruction built from the operand registers to code
        /// and returns true. On a miss the list is untouched and false comes back, which tells the
        /// caller this switch does not own the mnemonic. Two-operand forms get firstReg and
        /// secondReg and never see thirdReg. Only SetDoubleSIMD, SetFloatSIMD, the three *_SIMD_SS2
        /// names, PSHUFD, PSHUFHW, PSHUFLW, SHUFPD, CMPPD and CMPSD_SSE pass thirdReg on. Only the
        /// MOVSD case looks at a register for null; every other case hands the registers to the
        /// constructor as given, and the list is only appended to, never reassigned.
        /// </summary>
        public static bool Parser(ref System.Collections.Generic.List<Instrucao> code, string nameInstruction, ProjetoEstudosAssembly.Main.Register firstReg, ProjetoEstudosAssembly.Main.Register secondReg, ProjetoEstudosAssembly.Main.Register thirdReg)
    {
        // A C# switch on a string compares ordinally, so the mnemonic must match a label exactly,
        // case included. For example, "ADDPD" is found, but "addpd" or "AddPd" falls through to
        // default and returns false.
        switch (nameInstruction)
        {
        // ADDPD through SUBSD build the double-precision arithmetic types from the aritmetica
        // namespace. The PD forms work on both lanes and the SD forms on lane 0. For example, the
        // checks expect ADDPD on (1,2) and (3,4) to give (4,6), and ADDSD on 1 and 3 to give 4 in
        // lane 0 only.
        case "ADDPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.ADDPD(firstReg, secondReg));
                    return true; 
        case "ADDSD":
              code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.ADDSD(firstReg, secondReg));
              return true;
        case "DIVPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.DIVPD(firstReg, secondReg));
                    return true;
        case "DIVSD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.DIVSD(firstReg, secondReg));
                    return true;
        // MAXPD/MAXSD and MINPD/MINSD keep the larger or smaller value per lane. With 6 in xmm0
        // and 2 from the source, the checks expect MINPD to leave 2 and MAXPD to leave 6.
        case "MAXPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.MAXPD(firstReg, secondReg));
                    return true;
        case "MAXSD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.MAXSD(firstReg, secondReg));
                    return true;
        case "MINPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.MINPD(firstReg, secondReg));
                    return true;
        case "MINSD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.MINSD(firstReg, secondReg));
                    return true;
        case "MULPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.MULPD(firstReg, secondReg));
                    return true;
        case "MULSD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.MULSD(firstReg, secondReg));
                    return true;
        // Square root is checked with a single operand only: "SQRTPD xmm0" and "SQRTSD xmm0". So
        // the constructors receive whatever the caller supplies for the absent second operand.
        case "SQRTPD":
                    // Without a source, SQRT works in place.
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.SQRTPD(firstReg, secondReg));
                    return true;
        // The scalar form is checked by seeding 4.0 in both lanes and reading back only lane 0,
        // which should become 2.0.
        case "SQRTSD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.SQRTSD(firstReg, secondReg));
                    return true;
        // Subtraction keeps operand order: destination minus source. With 6 and 1 the checks
        // expect 5, not -5.
        case "SUBPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.SUBPD(firstReg, secondReg));
                    return true;
        case "SUBSD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.aritmetica.SUBSD(firstReg, secondReg));
                    return true;
        // The logical types come from the logica namespace. Their checks expect results that match
        // combining each lane's value as an integer: 1 XOR 1 = 0, 4 OR 1 = 5, 3 AND 5 = 1, and
        // (NOT 4) AND 1 = 1.
        case "ANDNPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.logica.ANDNPD(firstReg, secondReg));
                    return true;
        case "ANDPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.logica.ANDPD(firstReg, secondReg));
                    return true;
        case "XORPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.logica.XORPD(firstReg, secondReg));
                    return true;
        case "ORPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.logica.ORPD(firstReg, secondReg));
                    return true;
        // The MOV* names here are written without a namespace and resolve through the using
        // directives at the top. Direction follows operand order in the text: "MOVUPD [100],xmm0"
        // stores to memory and "MOVUPD xmm0,[100]" loads into the register.
        case "MOVAPD":
                    code.Add(new MOVAPD(firstReg, secondReg));
                    return true;        
        // MOVHPD moves lane 1 of the register. The load check reads it back through GetDouble(1).
        case "MOVHPD":
                    code.Add(new MOVHPD(firstReg, secondReg));
                    return true;
        // MOVLPD moves lane 0 of the register. Storing 5.0 is checked at address 1000, and loading
        // 1.0 is checked in GetDouble(0).
        case "MOVLPD":
                    code.Add(new MOVLPD(firstReg, secondReg));
                    return true;
        // In the check the destination is AX. With -1.0 in both lanes of xmm0, the two sign bits
        // form binary 11, so AX is expected to be 3.
        case "MOVMSKPD":
                    code.Add(new MOVMSKPD(firstReg, secondReg));
                    return true;
        // A bare MOVSD is the string instruction, which the data-movement parser takes.
        case "MOVSD" when firstReg != null:
              // If the guard fails, the string still equals "MOVSD", but no later label matches
              // it. Control then reaches default and returns false, leaving code unchanged so the
              // data-movement parser can claim the line.
              code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.movimento_de_dados.MOVSD(firstReg, secondReg));
              return true;
        case "MOVUPD":
                    code.Add(new MOVUPD(firstReg, secondReg));
                return true;
        // SetDoubleSIMD and SetFloatSIMD take all three registers. Because the match is ordinal,
        // they must be written in exactly this mixed case.
        case "SetDoubleSIMD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.SetDoubleSIMD(firstReg, secondReg, thirdReg));
                    return true;
        case "SetFloatSIMD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.SetFloatSIMD(firstReg, secondReg, thirdReg));
                    return true;
        // These three arithmetic forms are built from the instrucoes_Assembly_VM_esclusivas
        // namespace rather than an instrucoes_sse2 one. Each takes all three registers.
        case "ADD_SIMD_SS2":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_Assembly_VM_esclusivas.ADD_SIMD_SS2(firstReg, secondReg, thirdReg));
                    return true;
        case "SUB_SIMD_SS2":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_Assembly_VM_esclusivas.SUB_SIMD_SS2(firstReg, secondReg, thirdReg));
                    return true;
        case "MUL_SIMD_SS2":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_Assembly_VM_esclusivas.MUL_SIMD_SS2(firstReg, secondReg, thirdReg));
                    return true;
        // The CVT* types resolve through the conversao using. Truncating and rounding forms are
        // kept apart by name, so CVTTPS2DQ and CVTPS2DQ reach different constructors.
        case "CVTDQ2PD":
                    code.Add(new CVTDQ2PD(firstReg, secondReg));
                    return true;
        case "CVTDQ2PS":
                    code.Add(new CVTDQ2PS(firstReg, secondReg));
                    return true;
        case "CVTPD2DQ":
                    code.Add(new CVTPD2DQ(firstReg, secondReg));
                    return true;
        case "CVTPD2PI":
                    code.Add(new CVTPD2PI(firstReg, secondReg));
                    return true;
        case "CVTPD2PS":
                    code.Add(new CVTPD2PS(firstReg, secondReg));
                    return true;
        case "CVTPI2PD":
                    code.Add(new CVTPI2PD(firstReg, secondReg));
                    return true;
        case "CVTPS2DQ":
                    code.Add(new CVTPS2DQ(firstReg, secondReg));
                    return true;
        case "CVTPS2PD":
                    code.Add(new CVTPS2PD(firstReg, secondReg));
                    return true;
        // The checks put EAX first here ("CVTSD2SI EAX,xmm1"), so firstReg is not always an xmm
        // register. 5.0 is expected to land in EAX as 5.
        case "CVTSD2SI":
                    code.Add(new CVTSD2SI(firstReg, secondReg));
                    return true;
        case "CVTSD2SS":
                    code.Add(new CVTSD2SS(firstReg, secondReg));
                    return true;
        // The source may be memory or EAX. "CVTSI2SD xmm0,EAX" with 100 is expected to leave 100.0
        // in lane 0.
        case "CVTSI2SD":
                    code.Add(new CVTSI2SD(firstReg, secondReg));
                    return true;
        case "CVTSS2SD":
                    code.Add(new CVTSS2SD(firstReg, secondReg));
                    return true;
        // The extra T means truncation. 1.5f becomes 1, where rounding to nearest even would give
        // 2.
        case "CVTTPS2DQ":
                    code.Add(new CVTTPS2DQ(firstReg, secondReg));
                    return true;

        // The integer types live in the Integer namespace and are named in full. Most take two
        // registers, and only the PSHUF* trio below uses thirdReg.
        case "MOVDQ2Q":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.MOVDQ2Q(firstReg, secondReg));
                    return true;
        case "MOVDQA":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.MOVDQA(firstReg, secondReg));
                    return true;
        case "MOVDQU":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.MOVDQU(firstReg, secondReg));
                    return true;
        case "MOVQ2DQ":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.MOVQ2DQ(firstReg, secondReg));
                    return true;
        case "PADDQ":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.PADDQ(firstReg, secondReg));
                    return true;
        case "PMULUDQ":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.PMULUDQ(firstReg, secondReg));
                    return true;
        // The shuffle control arrives through thirdReg as a register (AH in the checks), not as a
        // literal. With 10 (binary 00 00 10 10), PSHUFD picks source dwords 2, 2, 0, 0, so source
        // 1,2,3,4 becomes 3,3,1,1.
        case "PSHUFD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.PSHUFD(firstReg, secondReg, thirdReg));
                    return true;
        case "PSHUFHW":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.PSHUFHW(firstReg, secondReg, thirdReg));
                    return true;
        case "PSHUFLW":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.PSHUFLW(firstReg, secondReg, thirdReg));
                    return true;
        // Byte shifts take their count from the second operand, not thirdReg. The check writes
        // "PSLLDQ xmm0,AH" with 1 in AH and expects qword 0 to go from 1000 to 2000.
        case "PSLLDQ":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.PSLLDQ(firstReg, secondReg));
                    return true;
        case "PSRLDQ":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.PSRLDQ(firstReg, secondReg));
                    return true;
        case "PSUBQ":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.PSUBQ(firstReg, secondReg));
                    return true;
        // The unpack pair interleaves quadwords. With destination (10,20) and source (35,45), the
        // low form gives (10,35) and the high form gives (20,45).
        case "PUNPCKHQDQ":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.PUNPCKHQDQ(firstReg, secondReg));
                    return true;
        case "PUNPCKLQDQ":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.Integer.PUNPCKLQDQ(firstReg, secondReg));
                    return true;
        // thirdReg carries the lane selector. With 2, bit 0 = 0 takes destination lane 0 and bit 1
        // = 1 takes source lane 1, so destination (2,2) with source (3,3) becomes (2,3).
        case "SHUFPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.shufle.SHUFPD(firstReg, secondReg, thirdReg));
                    return true;
        // The unpack pair here works on doubles. Destination (2,2) with source (3,3) gives (2,3)
        // for both the low and the high form, because the seeded lanes are equal.
        case "UNPCKHPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.shufle.UNPCKHPD(firstReg, secondReg));
                    return true;
        case "UNPCKLPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.shufle.UNPCKLPD(firstReg, secondReg));
                    return true;
        // The comparison predicate comes in through thirdReg. With 0, only lane 1 of (3,2) against
        // (5,2) is equal, and the check expects word 0 of xmm0 to be 2, which has only bit 1 set.
        case "CMPPD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.comparacao.CMPPD(firstReg, secondReg, thirdReg));
                    return true;
        // The label includes the _SSE suffix, so a line written as plain CMPSD never reaches this
        // case.
        case "CMPSD_SSE":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.comparacao.CMPSD_SSE(firstReg, secondReg, thirdReg));
                    return true;
        // COMISD produces no register result in the checks. Its outcome is read back only through
        // the flag bits.
        case "COMISD":
                    code.Add(new ProjetoEstudosAssembly.Main.instrucoes_sse2.comparacao.COMISD(firstReg, secondReg));
                    return true;
        // Unknown mnemonics, and MOVSD whose first register is null, end here. Returning false
        // adds nothing to code.
        default:
                    return false;
        }             
    }

    /// <summary>
    /// Suite of end-to-end checks built on parser.SuiteClasseTestes. All cases share the object
    /// from VM.Inst(), so each one calls InitMaquinaVirtual first and seeds its inputs only after
    /// that call. Each public method taking an AssercaoSuiteClasse covers one group of
    /// instructions.
    /// </summary>
    public class Testes : parser.SuiteClasseTestes
    {
        /// <summary>
        /// Hands the suite's display name to the base class.
        /// </summary>
        public Testes() : base("testes unitarios de instrucoes sse2") { }

        /// <summary>
        /// Checks COMISD through the flag bits, and CMPSD_SSE and CMPPD through xmm0, with the
        /// predicate passed in AH.
        /// </summary>
        public void TestesInstrucoesSS2Comparacao(parser.SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
                    System.Collections.Generic.List<string> code = new System.Collections.Generic.List<string>();

                    code.Clear();
                    // Seeding follows this call, so the values below are the last writes before
                    // the line is parsed.
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 8.0);
                    Main.VM.Inst().xmm1.SetDouble(0, 5.0);

                    // The whole source line, mnemonic plus comma-separated operands, goes to
                    // Parser. Run then executes what was parsed, so Parser must come first.
                    Main.VM.Inst().Parser("COMISD xmm0,xmm1");

                    Main.VM.Inst().Run();

                    // 8.0 against 5.0 is the greater-than outcome, for which COMISD leaves zero,
                    // parity and carry clear. The check also requires the bit named BIT_SIGNAL to
                    // be 0.
                    assercao.IsTrue(Main.FlagsConfig.GetBitFlag(Main.FlagsConfig.BIT_ZERO) == 0 && Main.FlagsConfig.GetBitFlag(Main.FlagsConfig.BIT_PARITY) == 0 && Main.FlagsConfig.GetBitFlag(Main.FlagsConfig.BIT_CARRY) == 0 && Main.FlagsConfig.GetBitFlag(Main.FlagsConfig.BIT_SIGNAL) == 0, "COMISD xmm0,xmm1");


                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 8.0);
            // Writes 5.0 as an 8-byte double at address 1000, which the [1000] operand below reads
            // as the scalar source.
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(5.0, 1000);
                    Int32 operandCMM = 3;
                    // The predicate value 3 is given through AH rather than a literal in the text.
                    // The parser passes it on as thirdReg.
                    Main.VM.Inst().AH.valor = operandCMM;

                    Main.VM.Inst().Parser( "CMPSD_SSE xmm0,[1000],AH");

                    Main.VM.Inst().Run();

                    // Only a nonzero low quadword is required, not a specific mask value.
                    assercao.IsTrue((Main.VM.Inst().xmm0.GetQWord(0) > 0), "CMPSD_SSE xmm0,[1000],AH");


                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 8.0);
                    Main.VM.Inst().xmm1.SetDouble(0, 5.0);
                    operandCMM = 3;
                    Main.VM.Inst().AH.valor = operandCMM;


                    Main.VM.Inst().Parser("CMPSD_SSE xmm0,xmm1,AH");


                    Main.VM.Inst().Run();


                    assercao.IsTrue((Main.VM.Inst().xmm0.GetQWord(0) > 0), "CMPSD_SSE xmm0,xmm1,AH");


                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 3.0);
                    Main.VM.Inst().xmm0.SetDouble(1, 2.0);
            // The two doubles sit 8 bytes apart, at 1000 and 1008, so they fill lanes 0 and 1 of
            // the 16-byte memory operand: (5.0, 2.0).
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(5.0, 1000);
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(2.0, 1008);
                    operandCMM = 0;
                    Main.VM.Inst().AH.valor = operandCMM;


                    Main.VM.Inst().Parser("CMPPD xmm0,[1000],AH");


                    Main.VM.Inst().Run();


                    // Lane 0 compares 3 with 5 (not equal) and lane 1 compares 2 with 2 (equal).
                    // The expected 2 in word 0 has only bit 1 set, matching the lane that compared
                    // equal.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetWord(0) == 0x2, "CMPPD xmm0,[1000],AH");


                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 3.0);
                    Main.VM.Inst().xmm0.SetDouble(1, 2.0);
                    Main.VM.Inst().xmm1.SetDouble(0, 5.0);
                    Main.VM.Inst().xmm1.SetDouble(1, 2.0);
                    operandCMM = 0;
                    Main.VM.Inst().AH.valor = operandCMM;


                    Main.VM.Inst().Parser("CMPPD xmm0,xmm1,AH");


                    Main.VM.Inst().Run();


                    // Same data as the memory form, but with the source in xmm1 instead of [1000].
                    // The expected word 0 is again 2.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetWord(0) == 0x2, "CMPPD xmm0,xmm1,AH");


                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 2.0);
                    Main.VM.Inst().xmm0.SetDouble(1, 5.0);
                    Main.VM.Inst().xmm1.SetDouble(0, 5.0);
                    Main.VM.Inst().xmm1.SetDouble(1, 3.0);
                    // Predicate 1 on (2,5) against (5,3): lane 0 has 2 below 5 and lane 1 has 5
                    // above 3.
                    operandCMM = 1;
                    Main.VM.Inst().AH.valor = operandCMM;


                    Main.VM.Inst().Parser("CMPPD xmm0,xmm1,AH");

                    Main.VM.Inst().Run();


                    // Only lane 0 satisfied the predicate, so word 0 is expected to be 1, with bit
                    // 0 set.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetWord(0) == 0x1, "CMPPD xmm0,xmm1,AH");
        }

        /// <summary>
        /// Checks UNPCKLPD, UNPCKHPD and SHUFPD with each source as memory and as xmm1. Destination
        /// lanes are seeded to 2.0 and source lanes to 3.0, so each result lane shows which operand
        /// it came from.
        /// </summary>
        public void TestesInstrucoesSS2Shurfle(parser.SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
                    System.Collections.Generic.List<string> code = new System.Collections.Generic.List<string>();

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 2.0);
                    Main.VM.Inst().xmm0.SetDouble(1, 2.0);
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(3.0, 1000);
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(3.0, 1008);
                    Main.VM.Inst().AH.valor = 0x2;

                    Main.VM.Inst().Parser("UNPCKLPD  xmm0,[1000]");

                    Main.VM.Inst().Run();

                    // Low unpack takes destination lane 0 (2.0) and source lane 0 (3.0), giving
                    // (2.0, 3.0).
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2.0 && Main.VM.Inst().xmm0.GetDouble(1) == 3.0, "UNPCKLPD  xmm0,xmm1");

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 2.0);
                    Main.VM.Inst().xmm0.SetDouble(1, 2.0);
                    Main.VM.Inst().xmm1.SetDouble(0, 3.0);
                    Main.VM.Inst().xmm1.SetDouble(1, 3.0);
                    Main.VM.Inst().AH.valor = 0x2;

                    Main.VM.Inst().Parser("UNPCKLPD  xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2.0 && Main.VM.Inst().xmm0.GetDouble(1) == 3.0, "UNPCKLPD  xmm0,xmm1");

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 2.0);
                    Main.VM.Inst().xmm0.SetDouble(1, 2.0);
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(3.0, 1000);
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(3.0, 1008);
                    Main.VM.Inst().AH.valor = 0x2;

                    Main.VM.Inst().Parser("UNPCKHPD  xmm0,[1000]");

                    Main.VM.Inst().Run();

                    // High unpack takes destination lane 1 (2.0) and source lane 1 (3.0). Because
                    // lanes were seeded equal, the result matches the low form: (2.0, 3.0).
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2.0 && Main.VM.Inst().xmm0.GetDouble(1) == 3.0, "UNPCKHPD  xmm0,[1000]");

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 2.0);
                    Main.VM.Inst().xmm0.SetDouble(1, 2.0);
                    Main.VM.Inst().xmm1.SetDouble(0, 3.0);
                    Main.VM.Inst().xmm1.SetDouble(1, 3.0);
                    Main.VM.Inst().AH.valor = 0x2;

                    Main.VM.Inst().Parser("UNPCKHPD  xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2.0 && Main.VM.Inst().xmm0.GetDouble(1) == 3.0, "UNPCKHPD  xmm0,xmm1");

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 2.0);
                    Main.VM.Inst().xmm0.SetDouble(1, 2.0);
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(3.0, 1000);
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(3.0, 1008);
                    Main.VM.Inst().AH.valor = 0x2;

                    Main.VM.Inst().Parser("SHUFPD  xmm0,[1000], AH");

                    Main.VM.Inst().Run();

                    // With selector 2 in AH, lane 0 comes from the destination and lane 1 from the
                    // source, so the result is (2.0, 3.0).
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2.0 && Main.VM.Inst().xmm0.GetDouble(1) == 3.0, "SHUFPD  xmm0,xmm1, AH");

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 2.0);
                    Main.VM.Inst().xmm0.SetDouble(1, 2.0);
                    Main.VM.Inst().xmm1.SetDouble(0, 3.0);
                    Main.VM.Inst().xmm1.SetDouble(1, 3.0);
                    Main.VM.Inst().AH.valor = 0x2;

                    Main.VM.Inst().Parser("SHUFPD  xmm0,xmm1, AH");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2.0 && Main.VM.Inst().xmm0.GetDouble(1) == 3.0, "SHUFPD  xmm0,xmm1, AH");
                }

        /// <summary>
        /// Checks the 128-bit integer forms: quadword unpack, subtract, byte shift, word and dword
        /// shuffles, multiply, add and the DQ moves. Each is run from memory and from a register
        /// where the form allows both.
        /// </summary>
        public void TestesInstrucoesSS2Integer(parser.SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
                    System.Collections.Generic.List<string> code = new System.Collections.Generic.List<string>();

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetQWord(0, 10);
                    Main.VM.Inst().xmm0.SetQWord(1, 20);

            // Two quadwords 8 bytes apart, 35 at 1000 and 45 at 1008, make up the 128-bit source:
            // qword 0 = 35 and qword 1 = 45.
            ProjetoEstudosAssembly.Util.Utils.FromQwordToMemory(35, 1000);
            ProjetoEstudosAssembly.Util.Utils.FromQwordToMemory(45, 1008);

                    Main.VM.Inst().Parser("PUNPCKLQDQ  xmm0,[1000]");

                    Main.VM.Inst().Run();

                    // The low interleave keeps destination qword 0 (10) and appends source qword 0
                    // (35).
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetQWord(0) == 10 && Main.VM.Inst().xmm0.GetQWord(1) == 35, "PUNPCKLQDQ  xmm0,xmm1");

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetQWord(0, 10);
                    Main.VM.Inst().xmm0.SetQWord(1, 20);

                    Main.VM.Inst().xmm1.SetQWord(0, 35);
                    Main.VM.Inst().xmm1.SetQWord(1, 45);

                    Main.VM.Inst().Parser("PUNPCKLQDQ  xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetQWord(0) == 10 && Main.VM.Inst().xmm0.GetQWord(1) == 35, "PUNPCKLQDQ  xmm0,xmm1");





                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetQWord(0, 10);
                    Main.VM.Inst().xmm0.SetQWord(1, 20);

            // Same layout as before at a lower base: 35 at 100 and 45 at 108.
            ProjetoEstudosAssembly.Util.Utils.FromQwordToMemory(35, 100);
            ProjetoEstudosAssembly.Util.Utils.FromQwordToMemory(45, 108);

                    Main.VM.Inst().Parser("PUNPCKHQDQ xmm0,[100]");

                    Main.VM.Inst().Run();

                    // The high interleave takes destination qword 1 (20) and source qword 1 (45).
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetQWord(0) == 20 && Main.VM.Inst().xmm0.GetQWord(1) == 45, "PUNPCKHQDQ xmm0,xmm1");

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetQWord(0, 10);
                    Main.VM.Inst().xmm0.SetQWord(1, 20);

                    Main.VM.Inst().xmm1.SetQWord(0, 35);
                    Main.VM.Inst().xmm1.SetQWord(1, 45);

                    Main.VM.Inst().Parser("PUNPCKHQDQ xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetQWord(0) == 20 && Main.VM.Inst().xmm0.GetQWord(1) == 45, "PUNPCKHQDQ xmm0,xmm1");








                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
            // Memory holds (500, 300) and xmm0 holds (1000, 600). Lane by lane, the subtraction
            // leaves (500, 300).
            ProjetoEstudosAssembly.Util.Utils.FromQwordToMemory(500, 100);
            ProjetoEstudosAssembly.Util.Utils.FromQwordToMemory(300, 108);
                    Main.VM.Inst().xmm0.SetQWord(0, 1000);
                    Main.VM.Inst().xmm0.SetQWord(1, 600);

                    Main.VM.Inst().Parser("PSUBQ xmm0,[100]");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetQWord(0) == 500 && Main.VM.Inst().xmm0.GetQWord(1) == 300, "PSUBQ xmm0,xmm1");

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetQWord(0, 1000);
                    Main.VM.Inst().xmm1.SetQWord(0, 500);

                    Main.VM.Inst().xmm0.SetQWord(1, 600);
                    Main.VM.Inst().xmm1.SetQWord(1, 300);

                    Main.VM.Inst().Parser("PSUBQ xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetQWord(0) == 500 && Main.VM.Inst().xmm0.GetQWord(1) == 300, "PSUBQ xmm0,xmm1");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetQWord(0, 1000);
                    // The shift count 1 is supplied through AH.
                    Main.VM.Inst().AH.valor = 1;
                    Main.VM.Inst().Parser("PSLLDQ xmm0,AH");

                    Main.VM.Inst().Run();

                    // The check expects qword 0 to double, from 1000 to 2000.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetQWord(0) == 1000 * 2, "PSLLDQ xmm0,AH");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();

            // Words are 2 bytes apart, so addresses 1000, 1002, 1004 and 1006 become words 0 to 3
            // of the source: 2, 2, 3, 3.
            ProjetoEstudosAssembly.Util.Utils.FromWordToMemory(2, 1000);
            ProjetoEstudosAssembly.Util.Utils.FromWordToMemory(2, 1002);
            ProjetoEstudosAssembly.Util.Utils.FromWordToMemory(3, 1004);
            ProjetoEstudosAssembly.Util.Utils.FromWordToMemory(3, 1006);

                    Main.VM.Inst().AH.valor = 5;
                    // Control 5 is binary 00 00 01 01. Its lowest field, 1, sends source word 1
                    // into word 0.
                    Main.VM.Inst().Parser("PSHUFLW xmm0,[1000], AH");

                    Main.VM.Inst().Run();

                    // Source word 1 is 2, so word 0 of xmm0 is expected to be 2. Only that word is
                    // checked.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetWord(0) == 2, "PSHUFLW xmm0,xmm1, AH");


                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();

                    Main.VM.Inst().xmm1.SetWord(0, 2);
                    Main.VM.Inst().xmm1.SetWord(1, 2);
                    Main.VM.Inst().xmm1.SetWord(2, 3);
                    Main.VM.Inst().xmm1.SetWord(3, 3);

                    Main.VM.Inst().AH.valor = 5;
                    Main.VM.Inst().Parser("PSHUFLW xmm0,xmm1, AH");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetWord(0) == 2, "PSHUFLW xmm0,xmm1, AH");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();

            // Relative to base 100, address 108 is word 4, 110 is word 5 and 112 is word 6. These
            // are the words the high shuffle reads.
            ProjetoEstudosAssembly.Util.Utils.FromWordToMemory(2, 108);
            ProjetoEstudosAssembly.Util.Utils.FromWordToMemory(2, 110);
            ProjetoEstudosAssembly.Util.Utils.FromWordToMemory(3, 112);
            ProjetoEstudosAssembly.Util.Utils.FromWordToMemory(3, 116);

                    Main.VM.Inst().AH.valor = 5;
                    // With control 5 the first two fields are both 1, so words 4 and 5 of the
                    // result both take source word 5.
                    Main.VM.Inst().Parser("PSHUFHW xmm0,[100], AH");

                    Main.VM.Inst().Run();

                    // Source word 5 came from address 110 and holds 2, so both words 4 and 5 are
                    // expected to be 2.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetWord(4) == 2 && Main.VM.Inst().xmm0.GetWord(5) == 2, "PSHUFHW xmm0,[100], AH");


                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();

                    // The register form seeds words 4 to 7 of xmm1 directly with 2, 2, 3, 3, so
                    // source word 5 is again 2.
                    Main.VM.Inst().xmm1.SetWord(4, 2);
                    Main.VM.Inst().xmm1.SetWord(5, 2);
                    Main.VM.Inst().xmm1.SetWord(6, 3);
                    Main.VM.Inst().xmm1.SetWord(7, 3);

                    Main.VM.Inst().AH.valor = 5;
                    Main.VM.Inst().Parser("PSHUFHW xmm0,xmm1, AH");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetWord(4) == 2 && Main.VM.Inst().xmm0.GetWord(5) == 2, "PSHUFHW xmm0,xmm1, AH");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();

            // Dwords 4 bytes apart at 100, 104, 108 and 112 give a source of 1, 2, 3, 4 in dwords
            // 0 to 3.
            ProjetoEstudosAssembly.Util.Utils.FromDWordToMemory(1, 100);
            ProjetoEstudosAssembly.Util.Utils.FromDWordToMemory(2, 104);
            ProjetoEstudosAssembly.Util.Utils.FromDWordToMemory(3, 108);
            ProjetoEstudosAssembly.Util.Utils.FromDWordToMemory(4, 112);

                    Main.VM.Inst().AH.valor = 10;
                    Main.VM.Inst().Parser("PSHUFD xmm0,[100], AH");

                    Main.VM.Inst().Run();

                    // Control 10 selects source dwords 2, 2, 0, 0, which hold 3, 3, 1, 1.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDWord(0) == 3 && Main.VM.Inst().xmm0.GetDWord(1) == 3 && Main.VM.Inst().xmm0.GetDWord(2) == 1 && Main.VM.Inst().xmm0.GetDWord(3) == 1, "PSHUFD xmm0,xmm1, AH");


                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();

                    Main.VM.Inst().xmm1.SetDWord(0, 1);
                    Main.VM.Inst().xmm1.SetDWord(1, 2);
                    Main.VM.Inst().xmm1.SetDWord(2, 3);
                    Main.VM.Inst().xmm1.SetDWord(3, 4);

                    Main.VM.Inst().AH.valor = 10;
                    Main.VM.Inst().Parser("PSHUFD xmm0,xmm1, AH");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDWord(0) == 3 && Main.VM.Inst().xmm0.GetDWord(1) == 3 && Main.VM.Inst().xmm0.GetDWord(2) == 1 && Main.VM.Inst().xmm0.GetDWord(3) == 1, "PSHUFD xmm0,xmm1, AH");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();

                    // Every dword of both registers is 5. The multiply pairs low dwords of each
                    // qword, so qword 0 should hold 5 × 5 = 25.
                    this.SetAllDWord("xmm0", 5);
                    this.SetAllDWord("xmm1", 5);


                    Main.VM.Inst().Parser("PMULUDQ xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetQWord(0) == 25, "PMULUDQ xmm0,xmm1");





                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();

                    // Both qwords hold 200 + 100 = 300 after the add.
                    this.SetAllQword("xmm0", 200);
                    this.SetAllQword("xmm1", 100);


                    Main.VM.Inst().Parser("PADDQ xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetQWord(0) == 300 && Main.VM.Inst().xmm0.GetQWord(1) == 300, "PADDQ xmm0,xmm1");






                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();

                    // Only xmm1 is seeded. The move should copy its qword 0 (300) into qword 0 of
                    // xmm0.
                    this.SetAllQword("xmm1", 300);



                    Main.VM.Inst().Parser("MOVQ2DQ xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetQWord(0) == 300, "MOVDQU xmm0,xmm1");







                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    // Fills xmm0's 128-bit lane with 5. The store is then read back as one 16-byte
                    // value at address 100.
                    this.SetAllDoubleQword("xmm0", 5);

                    Main.VM.Inst().Parser("MOVDQU [100],xmm0");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(ProjetoEstudosAssembly.Util.Utils.FromMemoryToDoubleQuadWord(100) == 5, "MOVDQU [100],xmm0");







                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    // Writes 5000 as one 16-byte value at 100, for as many 128-bit lanes as xmm0
                    // has.
                    this.SetAllDQwordInMemory(100, 5000);


                    Main.VM.Inst().Parser("MOVDQU xmm0,[100]");

                    Main.VM.Inst().Run();

                    // The unaligned load should bring the 16-byte value at 100 into xmm0's first
                    // DQword lane.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDQword(0) == 5000, "MOVDQU xmm0,[100]");






                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDoubleQword("xmm1", 6000);


                    Main.VM.Inst().Parser("MOVDQU xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDQword(0) == 6000, "MOVDQU xmm0,xmm1");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDoubleQword("xmm0", 6000);

                    // Aligned store at 100, read back with FromMemoryToDoubleQuadWord just like
                    // the unaligned case.
                    Main.VM.Inst().Parser("MOVDQA [100],xmm0");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(ProjetoEstudosAssembly.Util.Utils.FromMemoryToDoubleQuadWord(100) == 6000, "MOVDQA [100],xmm0");





                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDQwordInMemory(100, 5000);


                    Main.VM.Inst().Parser("MOVDQA xmm0,[100]");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDQword(0) == 5000, "MOVDQA xmm0,[100]");






                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDoubleQword("xmm1", 6000);


                    Main.VM.Inst().Parser("MOVDQA xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDQword(0) == 6000, "MOVDQ2Q xmm0,xmm1");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllQword("xmm1", 6000);


                    // Only xmm1 is seeded, so qword 0 of xmm0 can hold 6000 only if the move
                    // copied it.
                    Main.VM.Inst().Parser("MOVDQ2Q xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetQWord(0) == 6000, "MOVDQ2Q xmm0,xmm1");
        }

        /// <summary>
        /// Checks every conversion in the CVT* set, each from memory and from a register. Register
        /// forms are always written with xmm1 as the source.
        /// </summary>
        public void TestesInstrucoesConvesaoSSE2(parser.SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
                    System.Collections.Generic.List<string> code = new System.Collections.Generic.List<string>();

                    code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();
            // Writes 1.1f into as many consecutive 4-byte slots as xmm0 holds floats, starting at
            // 1000.
            this.SetAllFloatInMemory(1000, 1.1f);
            Main.VM.Inst().Parser("CVTTPS2DQ xmm0,[1000]");
            Main.VM.Inst().Run();
            // Truncation turns 1.1f into 1 in dword 0.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDWord(0) == 1, "CVTTPS2DQ xmm0,[1000]");

            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();
            this.SetAllFloat("xmm1",1.5f);
            Main.VM.Inst().Parser("CVTTPS2DQ xmm0,xmm1");
            Main.VM.Inst().Run();
            // 1.5f truncates to 1. Rounding to nearest even would give 2, so this case tells the
            // truncating form apart.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDWord(0) == 1, "CVTTPS2DQ xmm0,xmm1");

            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();
            this.SetAllFloatInMemory(1000, 1.5f);
            Main.VM.Inst().Parser("CVTSS2SD xmm0,[1000]");
            Main.VM.Inst().Run();
            // 1.5 is exact in both float and double, so exact equality holds after widening.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 1.5, "CVTSI2SD xmm0,[1000]");

            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();
            this.SetAllFloat("xmm1", 5.0f);
            Main.VM.Inst().Parser("CVTSS2SD xmm0,xmm1");
            Main.VM.Inst().Run();
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 5.0, "CVTSI2SD xmm0,xmm1");


            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();
            // Fills memory at 1000 with dwords of 1. The scalar conversion reads only the first.
            this.SetAllDWordsInMemory(1000, 1);
            Main.VM.Inst().Parser("CVTSI2SD xmm0,[1000]");
            Main.VM.Inst().Run();
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 1.0, "CVTSI2SD xmm0,[1000]");



            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();
            Main.VM.Inst().EAX.valor = 100;
            Main.VM.Inst().Parser("CVTSI2SD xmm0,EAX");
            Main.VM.Inst().Run();
            // 100 from EAX is expected to become 100.0 in lane 0.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 100.0, "CVTSI2SD xmm0,EAX");


            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();
            this.SetAllDoubleInMemory(100, 1.1);
            Main.VM.Inst().Parser("CVTSD2SS xmm0,[100]");
            Main.VM.Inst().Run();
            // Exact float equality: this passes only if narrowing the double 1.1 yields the same
            // float that the literal 1.1f denotes.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetFloat(0) == 1.1f, "CVTSD2SS xmm0,[100]");


            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();
            this.SetAllDouble("xmm1", 5.6);
            Main.VM.Inst().Parser("CVTSD2SS xmm0,xmm1");
            Main.VM.Inst().Run();
            assercao.IsTrue(Main.VM.Inst().xmm0.GetFloat(0) == 5.6f, "CVTSD2SS xmm0,xmm1");




            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();
            this.SetAllDoubleInMemory(300, 1.1);
            Main.VM.Inst().Parser("CVTSD2SI EAX,[300]");

            Main.VM.Inst().Run();

            // 1.1 becomes 1 under both truncation and round-to-nearest, so this case does not
            // depend on the rounding mode.
            assercao.IsTrue(Main.VM.Inst().EAX.valor == 1, "CVTSD2SI EAX,[300]");




            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDouble("xmm1", 5.0);
            Main.VM.Inst().Parser("CVTSD2SI EAX,xmm1");

            Main.VM.Inst().Run();

            // 5.0 converts exactly to 5 in EAX.
            assercao.IsTrue(Main.VM.Inst().EAX.valor == 5, "CVTSD2SI EAX,xmm1");






            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllFloatInMemory(3000, 1.5f);
            Main.VM.Inst().Parser("CVTPS2PD xmm0,[3000]");

            Main.VM.Inst().Run();

            // Both double lanes come from the two low floats. Each 1.5f widens exactly to 1.5.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 1.5 && Main.VM.Inst().xmm0.GetDouble(1) == 1.5, "CVTPS2PD xmm0,[3000]");




            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllFloat("xmm1",2.5f);
            Main.VM.Inst().Parser("CVTPS2PD xmm0,xmm1");

            Main.VM.Inst().Run();

            assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2.5 && Main.VM.Inst().xmm0.GetDouble(1) == 2.5, "CVTPS2PD xmm0,xmm1");





            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllFloatInMemory(600, 2.5f);
            Main.VM.Inst().Parser("CVTPS2DQ xmm0,[600]");

            Main.VM.Inst().Run();

            // 2.5f is a tie. Round-to-nearest-even and truncation both give 2, so this case does
            // not separate the two.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDWord(0) == 2 && Main.VM.Inst().xmm0.GetDWord(1) == 2, "CVTPS2DQ xmm0,[600]");






            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllFloat("xmm1", 2.0f);
            Main.VM.Inst().Parser("CVTPS2DQ xmm0,xmm1");

            Main.VM.Inst().Run();

            // 2.0f converts exactly to 2 in dwords 0 and 1.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDWord(0) == 2 && Main.VM.Inst().xmm0.GetDWord(1) == 2, "CVTPS2DQ xmm0,xmm1");






            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDWordsInMemory(500, 3);
            Main.VM.Inst().Parser("CVTPI2PD xmm0,[500]");

            Main.VM.Inst().Run();

            // Dwords of 3 at 500 widen to 3.0 in both double lanes.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 3.0 && Main.VM.Inst().xmm0.GetDouble(1) == 3.0, "CVTPI2PD xmm0,[500]");








            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDWord("xmm1", 5);
            Main.VM.Inst().Parser("CVTPI2PD xmm0,xmm1");

            Main.VM.Inst().Run();

            assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 5.0 && Main.VM.Inst().xmm0.GetDouble(1) == 5.0, "CVTPI2PD xmm0,xmm1");




            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDoubleInMemory(1000, 3.6);
            Main.VM.Inst().Parser("CVTPD2PS xmm0,[1000]");

            Main.VM.Inst().Run();

            // Both lanes must narrow 3.6 to exactly the float the literal 3.6f denotes.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetFloat(0) == 3.6f && Main.VM.Inst().xmm0.GetFloat(1) == 3.6f, "CVTPD2PS xmm0,[1000]");



            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDouble("xmm1",3.5);
            Main.VM.Inst().Parser("CVTPD2PS xmm0,xmm1");

            Main.VM.Inst().Run();

            // The lane 1 comparison is float against the double literal 3.5. 3.5 is exact in
            // float, so widening keeps the equality.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetFloat(0) == 3.5f && Main.VM.Inst().xmm0.GetFloat(1) == 3.5, "CVTPD2PS xmm0,xmm1");






            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDoubleInMemory(1000, 5);
            Main.VM.Inst().Parser("CVTPD2PI xmm0,[1000]");

            Main.VM.Inst().Run();

            // The check reads the two converted integers as dwords 0 and 1 of xmm0, both 5.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDWord(0) == 5 && Main.VM.Inst().xmm0.GetDWord(1) == 5, "CVTPD2PI xmm0,[1000]");







            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDouble("xmm1", 2);
            Main.VM.Inst().Parser("CVTPD2PI xmm0,xmm1");

            Main.VM.Inst().Run();

            assercao.IsTrue(Main.VM.Inst().xmm0.GetDWord(0) == 2 && Main.VM.Inst().xmm0.GetDWord(1) == 2, "CVTPD2PI xmm0,xmm1");




            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDoubleInMemory(100, 2);
            Main.VM.Inst().Parser("CVTPD2DQ xmm0,[100]");

            Main.VM.Inst().Run();

            // Doubles of 2 at 100 are expected to give dwords 0 and 1 equal to 2.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDWord(0) == 2 && Main.VM.Inst().xmm0.GetDWord(1) == 2, "CVTDQ2PD xmm0,[100]");




            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDouble("xmm1", 5);
            Main.VM.Inst().Parser("CVTPD2DQ xmm0,xmm1");

            Main.VM.Inst().Run();

            assercao.IsTrue(Main.VM.Inst().xmm0.GetDWord(0) == 5 && Main.VM.Inst().xmm0.GetDWord(1) == 5, "CVTDQ2PD xmm0,xmm1");






            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDWordsInMemory(100, 2);
            Main.VM.Inst().Parser("CVTDQ2PS xmm0,[100]");

            Main.VM.Inst().Run();

            // Dwords of 2 become floats 2f. Only float lanes 0 and 1 are checked.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetFloat(0) == 2f && Main.VM.Inst().xmm0.GetFloat(1) == 2f, "CVTDQ2PS xmm0,[100]");




            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDWord("xmm1", 5);
            Main.VM.Inst().Parser("CVTDQ2PS xmm0,xmm1");

            Main.VM.Inst().Run();

            // Float lanes are compared with the int literal 5, which C# widens to float, so 5f is
            // required.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetFloat(0) == 5 && Main.VM.Inst().xmm0.GetFloat(1) == 5, "CVTDQ2PD xmm0,xmm1");





            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            this.SetAllDWordsInMemory(100, 3);
            Main.VM.Inst().Parser("CVTDQ2PD xmm0,[100]");

            Main.VM.Inst().Run();

            // Dwords of 3 become doubles 3.0 in both lanes.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 3 && Main.VM.Inst().xmm0.GetDouble(1) == 3, "CVTDQ2PD xmm0,[100]");





            code.Clear();
            Main.VM.Inst().InitMaquinaVirtual();

            
            this.SetAllDWord("xmm1",1);
            Main.VM.Inst().Parser("CVTDQ2PD xmm0,xmm1");

            Main.VM.Inst().Run();

            // Every dword of xmm1 is 1, and both double lanes are expected to be 1.0.
            assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 1 && Main.VM.Inst().xmm0.GetDouble(1) == 1, "CVTDQ2PD xmm0,xmm1");

        }

        /// <summary>
        /// Checks the double-precision moves to and from memory, plus MOVMSKPD. The register is
        /// seeded to 1 or 5 and memory to 3 or 1, so the surviving value shows which direction ran.
        /// </summary>
        public void TestesInstrucoesMovimentoDeDadosSSE2(parser.SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
                    System.Collections.Generic.List<string> code = new System.Collections.Generic.List<string>();

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0",1);
                    this.SetAllDoubleInMemory(100, 3);
                    Main.VM.Inst().Parser("MOVUPD xmm0,[100]");
                    Main.VM.Inst().Run();
                    // Both lanes must change from 1 to 3, showing the full 16 bytes were loaded.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 3 && Main.VM.Inst().xmm0.GetDouble(1) == 3, "MOVSD xmm0,[100]");


                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 1);
                    this.SetAllDoubleInMemory(100, 3);
                    Main.VM.Inst().Parser("MOVUPD [100],xmm0");
                    Main.VM.Inst().Run();
                    // Both doubles at 100 and 108 must read 1 after the store. Before the store,
                    // both held 3.
                    assercao.IsTrue(ProjetoEstudosAssembly.Util.Utils.FromMemoryToNumberDOUBLE(100) == 1 && ProjetoEstudosAssembly.Util.Utils.FromMemoryToNumberDOUBLE(108) == 1, "MOVSD [100], xmm0");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 1);
                    this.SetAllDoubleInMemory(100, 3);
                    Main.VM.Inst().Parser("MOVSD [100],xmm0");
                    Main.VM.Inst().Run();
                    // MOVSD stores only lane 0, so only the 8 bytes at 100 are checked.
                    assercao.IsTrue(ProjetoEstudosAssembly.Util.Utils.FromMemoryToNumberDOUBLE(100) == 1, "MOVSD [100], xmm0");





                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 1);
                    this.SetAllDoubleInMemory(100, 3);
                    Main.VM.Inst().Parser("MOVSD xmm0,[100]");
                    Main.VM.Inst().Run();
                    // Only lane 0 receives the 3 from memory. Lane 1 is not checked.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 3, "MOVSD xmm0,[100]");






                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", -1);
                    Main.VM.Inst().Parser("MOVMSKPD AX,xmm0");
                    Main.VM.Inst().Run();
                    // Both lanes are -1.0, so both sign bits are set and the mask is binary 11 =
                    // 3.
                    assercao.IsTrue(Main.VM.Inst().AX.valor == 3, "MOVMSKPD AX,xmm0");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
            this.SetAllDoubleInMemory(1000,1);
                    this.SetAllDouble("xmm0", 5);
                    Main.VM.Inst().Parser("MOVLPD [1000],xmm0");
                    Main.VM.Inst().Run();
                    // Only the low double at 1000 is checked. It should now hold lane 0's 5.
                    assercao.IsTrue(ProjetoEstudosAssembly.Util.Utils.FromMemoryToNumberDOUBLE(1000) == 5, "MOVLPD [1000],xmm0");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDoubleInMemory(1000, 1);
                    this.SetAllDouble("xmm0", 5);
                    Main.VM.Inst().Parser("MOVLPD xmm0,[1000]");
                    Main.VM.Inst().Run();
                    // The load should replace lane 0 with the 1 from address 1000.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 1, "MOVLPD xmm0,[1000]");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDoubleInMemory(1000, 1);
                    this.SetAllDouble("xmm0", 5);
                    Main.VM.Inst().Parser("MOVHPD [1000],xmm0");
                    Main.VM.Inst().Run();
                    // The high double goes to the 8 bytes at 1000, so the check reads 1000.
                    assercao.IsTrue(ProjetoEstudosAssembly.Util.Utils.FromMemoryToNumberDOUBLE(1000) == 5, "MOVHPD [1000],xmm0");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDoubleInMemory(1000, 1);
                    this.SetAllDouble("xmm0", 5);
                    Main.VM.Inst().Parser("MOVHPD xmm0,[1000]");
                    Main.VM.Inst().Run();
                    // The load should place the 1 from address 1000 in lane 1, not lane 0.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(1) == 1, "MOVHPD xmm0,[1000]");





                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDoubleInMemory(1000, 1);
                    this.SetAllDouble("xmm0", 5);
                    Main.VM.Inst().Parser("MOVAPD [1000], xmm0");
                    Main.VM.Inst().Run();
                    // Aligned store of both lanes. Only the first double at 1000 is read back.
                    assercao.IsTrue(ProjetoEstudosAssembly.Util.Utils.FromMemoryToNumberDOUBLE(1000) == 5, "MOVAPD [1000], xmm0");





                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDoubleInMemory(1000, 1);
                    this.SetAllDouble("xmm0", 5);
                    Main.VM.Inst().Parser("MOVAPD xmm0,[1000]");
                    Main.VM.Inst().Run();
                    // Aligned load. Only lane 0 is checked for the 1 from memory.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 1, "MOVAPD xmm0,[1000]");
        }

        /// <summary>
        /// Checks XORPD, ORPD, ANDNPD and ANDPD from memory and from xmm1. The expected values line
        /// up with combining each lane's value as an integer.
        /// </summary>
        public void TestesInstrucoesLogicasSSE2(parser.SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
                    System.Collections.Generic.List<string> code = new System.Collections.Generic.List<string>();



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 1);
                    this.SetAllDoubleInMemory(1000, 1);                    
                    Main.VM.Inst().Parser("XORPD xmm0,[1000]");
                    Main.VM.Inst().Run();
                    // 1 XOR 1 gives 0 in both lanes.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 0 && Main.VM.Inst().xmm0.GetDouble(1) == 0, "XORPD xmm0,[1000]");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 1);
                    this.SetAllDouble("xmm1", 1);
                    Main.VM.Inst().Parser("XORPD xmm0,xmm1");
                    Main.VM.Inst().Run();
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 0 && Main.VM.Inst().xmm0.GetDouble(1) == 0, "XORPD xmm0,xmm1");







                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 4);
                    this.SetAllDoubleInMemory(1000, 1);
                    Main.VM.Inst().Parser("ORPD xmm0,[1000]");
                    Main.VM.Inst().Run();
                    // 4 OR 1 gives 5 in both lanes.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 5 && Main.VM.Inst().xmm0.GetDouble(1) == 5, "ORPD xmm0,xmm1");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 4);
                    this.SetAllDouble("xmm1", 1);
                    Main.VM.Inst().Parser("ORPD xmm0,xmm1");
                    Main.VM.Inst().Run();
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 5 && Main.VM.Inst().xmm0.GetDouble(1) == 5, "ORPD xmm0,xmm1");









                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 4);
                    this.SetAllDoubleInMemory(1000, 1);
                    Main.VM.Inst().Parser("ANDNPD xmm0,[1000]");
                    Main.VM.Inst().Run();
                    // ANDNPD inverts the destination first: NOT 4 keeps bit 0 set, and AND 1 then
                    // gives 1.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 1 && Main.VM.Inst().xmm0.GetDouble(1) == 1, "ANDNPD xmm0,xmm1");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 4);
                    this.SetAllDouble("xmm1", 1);
                    Main.VM.Inst().Parser("ANDNPD xmm0,xmm1");
                    Main.VM.Inst().Run();
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 1 && Main.VM.Inst().xmm0.GetDouble(1) == 1, "ANDNPD xmm0,xmm1");









                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 3);
                    this.SetAllDoubleInMemory(1000, 5);
                    Main.VM.Inst().Parser("ANDPD xmm0,[1000]");
                    Main.VM.Inst().Run();
                    // 3 AND 5 share only bit 0, giving 1.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 1 && Main.VM.Inst().xmm0.GetDouble(1) == 1, "ANDPD xmm0,[1000]");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 3);
                    this.SetAllDouble("xmm1", 1);
                    Main.VM.Inst().Parser("ANDPD xmm0,xmm1");
                    Main.VM.Inst().Run();
                    // 3 AND 1 gives 1.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 1 && Main.VM.Inst().xmm0.GetDouble(1) == 1, "ANDPD xmm0,xmm1");
        }

        /// <summary>
        /// Checks scalar and packed double arithmetic. Scalar forms seed only lane 0 or check only
        /// lane 0; packed forms check both lanes.
        /// </summary>
        public void TestesInstrucoesAritmeticas(parser.SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
                  System.Collections.Generic.List<string> code = new System.Collections.Generic.List<string>();

                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 6);
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(1, 100);

                    Main.VM.Inst().Parser("SUBSD xmm0,[100]");

                    Main.VM.Inst().Run();

                    // 6 - 1 leaves 5 in lane 0.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 5, "SUBSD xmm0,[100]");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 6);
                    Main.VM.Inst().xmm1.SetDouble(0, 1);
                    Main.VM.Inst().Parser("SUBSD xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 5, "SUBSD xmm0,xmm1");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDoubleInMemory(1000, 1);
                    Main.VM.Inst().Parser("SUBPD xmm0,[1000]");

                    Main.VM.Inst().Run();

                    // Both lanes compute 6 - 1 = 5.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 5 && Main.VM.Inst().xmm0.GetDouble(1) == 5, "SUBPD xmm0,[1000]");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDouble("xmm1", 1);
                    Main.VM.Inst().Parser("SUBPD xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 5 && Main.VM.Inst().xmm0.GetDouble(1) == 5, "SUBPD xmm0,xmm1");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 4);
                    Main.VM.Inst().Parser("SQRTSD xmm0");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2, "SQRTSD xmm0");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 4);
                    Main.VM.Inst().Parser("SQRTPD xmm0");

                    Main.VM.Inst().Run();

                    // Packed square root of 4 gives 2 in both lanes.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2 && Main.VM.Inst().xmm0.GetDouble(1) == 2, "SQRTPD xmm0");







                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDouble("xmm1", 2);
                    Main.VM.Inst().Parser("MULSD xmm0,xmm1");

                    Main.VM.Inst().Run();

                    // 6 × 2 = 12, checked in lane 0 only.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 12, "MULSD xmm0,xmm1");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDoubleInMemory(1000, 2);
                    Main.VM.Inst().Parser("MULPD xmm0,[1000]");

                    Main.VM.Inst().Run();

                    // 6 × 2 = 12 in each lane.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 12 && Main.VM.Inst().xmm0.GetDouble(1) == 12, "MULPD xmm0,[1000]");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 3);
                    this.SetAllDouble("xmm1", 2);
                    Main.VM.Inst().Parser("MULPD xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 6 && Main.VM.Inst().xmm0.GetDouble(1) == 6, "MULPD xmm0,xmm1");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDoubleInMemory(1000, 2);
                    Main.VM.Inst().Parser("MINPD xmm0,[1000]");

                    Main.VM.Inst().Run();

                    // The minimum of 6 and 2 is 2.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2, "MINSD xmm0,xmm1");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDouble("xmm1", 2);
                    Main.VM.Inst().Parser("MINPD xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2, "MINSD xmm0,xmm1");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDoubleInMemory(1000, 1);
                    Main.VM.Inst().Parser("MINPD xmm0,[1000]");

                    Main.VM.Inst().Run();

                    // The minimum of 6 and 1 is 1.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 1, "MINPD xmm0,[1000]");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDouble("xmm1", 3);
                    Main.VM.Inst().Parser("MINPD xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 3, "MINPD xmm0,xmm1");







                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDoubleInMemory(1000, 1);
                    Main.VM.Inst().Parser("MAXPD xmm0,[1000]");

                    Main.VM.Inst().Run();

                    // The maximum of 6 and 1 keeps 6 in both lanes.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 6 && Main.VM.Inst().xmm0.GetDouble(1) == 6, "MAXPD xmm0,[1000]");



                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDouble("xmm1", 3);
                    Main.VM.Inst().Parser("MAXPD xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 6 && Main.VM.Inst().xmm0.GetDouble(1) == 6, "MAXPD xmm0,xmm1");





                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDoubleInMemory(1000, 3);
                    Main.VM.Inst().Parser("DIVPD xmm0,[1000]");

                    Main.VM.Inst().Run();

                    // 6 / 3 = 2 in both lanes, dividing destination by source.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 2 && Main.VM.Inst().xmm0.GetDouble(1) == 2, "DIVPD xmm0,[1000]");


                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    this.SetAllDouble("xmm0", 6);
                    this.SetAllDouble("xmm1", 2);
                    Main.VM.Inst().Parser("DIVPD xmm0,xmm1");

                    Main.VM.Inst().Run();

                    // 6 / 2 = 3 in both lanes.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 3 && Main.VM.Inst().xmm0.GetDouble(1) == 3, "DIVPD xmm0,xmm1");






                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 1);
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(3, 100);

                    Main.VM.Inst().Parser("ADDSD xmm0,[100]");
                    Main.VM.Inst().Run();

                    // 1 + 3 = 4 in lane 0, with the source read from 100.
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 4, "ADDSD xmm0,[100]");


                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 1);
                    Main.VM.Inst().xmm1.SetDouble(0, 3);
                    Main.VM.Inst().Parser("ADDSD xmm0,xmm1");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 4, "ADDSD xmm0,xmm1");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 1);
                    Main.VM.Inst().xmm0.SetDouble(1, 2);
                    Main.VM.Inst().xmm1.SetDouble(0, 3);
                    Main.VM.Inst().xmm1.SetDouble(1, 4);
                    Main.VM.Inst().Parser("ADDPD xmm0,xmm1");

                    Main.VM.Inst().Run();

                    // Lane-wise, (1,2) + (3,4) gives (4,6).
                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 4 && Main.VM.Inst().xmm0.GetDouble(1) == 6, "ADDPD xmm0,[100]");




                    code.Clear();
                    Main.VM.Inst().InitMaquinaVirtual();
                    Main.VM.Inst().xmm0.SetDouble(0, 1);
                    Main.VM.Inst().xmm0.SetDouble(1, 2);

            // Lane 0 of the source is at 100 and lane 1 at 108, 8 bytes apart.
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(3, 100);
            ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(4, 108);
                    Main.VM.Inst().Parser("ADDPD xmm0,[100]");

                    Main.VM.Inst().Run();

                    assercao.IsTrue(Main.VM.Inst().xmm0.GetDouble(0) == 4 && Main.VM.Inst().xmm0.GetDouble(1) == 6, "ADDPD xmm0,[100]");
        }

        /// <summary>
        /// Writes value into every double lane of the named register. The lane count comes from
        /// that register's qtdDoublePack, not from a fixed 2.
        /// </summary>
        private void SetAllDouble(string regName, double value)
        {
            Register r = Main.VM.Inst().GetRegisterByName(regName);
            for(int c=0; c < r.qtdDoublePack; c++)
            {
                r.SetDouble(c,value);
            }
        }
        /// <summary>
        /// Same as SetAllDouble, but for float lanes, counted by qtdFloatsPack.
        /// </summary>
        private void SetAllFloat(string regName, float value)
        {
            Register r = Main.VM.Inst().GetRegisterByName(regName);
            for (int c = 0; c < r.qtdFloatsPack; c++)
            {
                r.SetFloat(c, value);
            }
        }

        /// <summary>
        /// Same pattern for 32-bit lanes, counted by qtdDWordsPack.
        /// </summary>
        private void SetAllDWord(string regName, Int32 value)
        {
            Register r = Main.VM.Inst().GetRegisterByName(regName);
            for (int c = 0; c < r.qtdDWordsPack; c++)
            {
                r.SetDWord(c, value);
            }
        }

        /// <summary>
        /// Writes value as consecutive 8-byte doubles from adress. The count is xmm0's double lane
        /// count, so the block matches one register. For example, if xmm0 holds 2 doubles, (1000,
        /// 1.1) writes at 1000 and 1008.
        /// </summary>
        private void SetAllDoubleInMemory(int adress, double value)
        {
            for (int c = 0; c < Main.VM.Inst().xmm0.qtdDoublePack; c++)
            {
                ProjetoEstudosAssembly.Util.Utils.FromNumberDOUBLEToMemory(value, adress);
                adress += 8;
            }
        }

        /// <summary>
        /// Writes 4-byte floats. With 4 float lanes, (1000, 1.1f) fills 1000, 1004, 1008 and 1012.
        /// </summary>
        private void SetAllFloatInMemory(int adress, float value)
        {
            for (int c = 0; c < Main.VM.Inst().xmm0.qtdFloatsPack; c++)
            {
                ProjetoEstudosAssembly.Util.Utils.FromNumberFloatToMemory(value, adress);
                adress += 4;
            }
        }

        /// <summary>
        /// Writes 4-byte dwords, one per dword lane of xmm0, stepping adress by 4.
        /// </summary>
        private void SetAllDWordsInMemory(int adress, int value)
        {
            for (int c = 0; c < Main.VM.Inst().xmm0.qtdDWordsPack; c++)
            {
                ProjetoEstudosAssembly.Util.Utils.FromDWordToMemory(value, adress);
                adress += 4;
            }
        }

        /// <summary>
        /// Fills every quadword lane of the named register, counted by qtdQWordsPack.
        /// </summary>
        private void SetAllQword(string nameRegister,Int64 valor)
        {
            Register registro = ProjetoEstudosAssembly.Main.VM.Inst().GetRegisterByName(nameRegister);
            for (int c = 0; c < registro.qtdQWordsPack; c++)
            {
                registro.SetQWord(c, valor);
            }
        }

        /// <summary>
        /// Fills every 128-bit lane of the named register with valor through SetDQword.
        /// </summary>
        private void SetAllDoubleQword(string nameRegister, Int64 valor)
        {
            Register registro = ProjetoEstudosAssembly.Main.VM.Inst().GetRegisterByName(nameRegister);
            for (int c = 0; c < registro.qtdDoubleQuadWordsPack; c++)
            {
                registro.SetDQword(c, valor);
            }
        }

        /// <summary>
        /// Writes quadwords 8 bytes apart through SetMemory64Bits on the VM.Inst() object, not
        /// through Utils. The count comes from xmm0's qword lanes.
        /// </summary>
        private void SetAllQwordInMemory(int adress, Int64 value)
        {
            for (int c = 0; c < Main.VM.Inst().xmm0.qtdQWordsPack; c++)
            {
                ProjetoEstudosAssembly.Main.VM.Inst().SetMemory64Bits(adress, value);
                adress += 8;
            }
        }

        /// <summary>
        /// Writes one 16-byte value per 128-bit lane of xmm0, stepping adress by 16.
        /// </summary>
        private void SetAllDQwordInMemory(int adress, Int64 value)
        {
            for (int c = 0; c < Main.VM.Inst().xmm0.qtdDoubleQuadWordsPack; c++)
            {
                ProjetoEstudosAssembly.Util.Utils.FromDoubleQWordToMemory(value, adress);
                adress += 16;
            }
        }
    }
}
}
