/*
 * Turns string-instruction mnemonics into instruction objects that are added to a program list.
 * The mnemonics are MOVS, LODS, STOS, CMPS and SCAS, each in byte, word and dword form. Two nested
 * test suites drive the shared VM through Parser and Run, then check registers, flags and memory.
 * PUSH and POP share the byte array VM.stack and the SP register. PushData writes bytes least
 * significant first and decrements SP after each write, while POP increments SP before each read,
 * so a pop of the same width rebuilds the pushed value. Every test scenario calls
 * InitMaquinaVirtual first, then sets memory, then parses and runs.
 */
using System.Collections.Generic;
using System.Numerics;
using ProjetoEstudosAssembly.Main.movimentacao_de_dados.movimentacao_condicional;
using ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados.manipulacao_de_cadeia_de_caracteres;
namespace ProjetoEstudosAssembly.Main.movimentacao_de_dados
{
    /// <summary>
    /// Holds no state of its own: one static dispatch method plus the nested test suites for these
    /// instructions.
    /// </summary>
    public class ParseMovimentodeDados
    {

        /// <summary>
        /// Maps a string-instruction mnemonic to its instruction object and appends it to
        /// codeInstr. The prefix is the REP/REPE/REPNZ text and is passed through unchanged.
        /// Returns false for any other mnemonic so the caller can try other parsers. The match is
        /// exact and case-sensitive.
        /// </summary>
        public static bool ParserMovimentacaoDeDados(ref List<Instrucao> codeInstr, string nomeInstrucao,string prefix)
        {
            switch (nomeInstrucao)
            {

                // Each call builds a new object, so a mnemonic that appears twice in a program
                // gives two separate entries in codeInstr, kept in parse order.
                case "MOVSB":MOVSB movsb = new MOVSB(prefix);codeInstr.Add(movsb);return true;
                case "MOVSW":MOVSW movsw = new MOVSW (prefix); codeInstr.Add(movsw); return true;
                case "MOVSD":MOVSD movsd = new MOVSD(prefix);codeInstr.Add(movsd);return true;
                case "LODSB":LODSB lodsb = new LODSB(prefix); codeInstr.Add(lodsb); return true;
                case "LODSW": LODSW lodsw = new LODSW(prefix); codeInstr.Add(lodsw); return true;
                case "LODSD": LODSD lodsd = new LODSD(prefix); codeInstr.Add(lodsd); return true;
                case "STOSB": STOSB stosb = new STOSB(prefix); codeInstr.Add(stosb); return true;
                case "STOSW": STOSW stosw = new STOSW (prefix); codeInstr.Add(stosw); return true;
                case "STOSD": STOSD stosd = new STOSD(prefix);codeInstr.Add(stosd); return true;
                case "CMPSB": CMPSB cmpsb = new CMPSB (prefix); codeInstr.Add(cmpsb); return true;
                case "CMPSW": CMPSW cmpsw = new CMPSW (prefix); codeInstr.Add(cmpsw); return true;
                case "CMPSD": CMPSD cmpsd = new CMPSD(prefix);codeInstr.Add(cmpsd);return true;
                case "SCASB":SCASB scasb=new SCASB(prefix);codeInstr.Add(scasb);return true;
                case "SCASW":SCASW scasw=new SCASW(prefix);codeInstr.Add(scasw);return true;
                case "SCASD":SCASD scasd=new SCASD(prefix);codeInstr.Add(scasd);return true;
            }
            // Reached only when no case matched, and codeInstr is then left unchanged.
            return false;
        }

        /// <summary>
        /// Covers SCAS, CMPS, STOS, MOVS and LODS. Each scenario in a method calls
        /// InitMaquinaVirtual, writes memory, passes the instruction lines to Parser, calls Run and
        /// only then reads results. The VM object and the static memory and stack are shared
        /// between scenarios, so this order has to be kept.
        /// </summary>
        public class TestesInstrucoesMovimentacaoDeDados : parser.SuiteClasseTestes
        {
            public TestesInstrucoesMovimentacaoDeDados() : base("testes de instrucoes de movimentacao de dados, manipulacao de strings")
            {
            }

            /// <summary>
            /// Flag bit 6 is read as the zero flag.
            /// </summary>
            public void TesteInstrucoesSCASB_SCASW_SCASD(AssercaoSuiteClasse assercao)
            {
                // AL is 1 and the byte at ES:DI (0 and 1000) is 1, so the comparison is equal and
                // the assertion expects the zero flag set.
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().SetMemory(1000, 1, 8);
                VM.Inst().SetMemory(1001, 1, 8);
                VM.Inst().SetMemory(1002, 0, 8);
                VM.Inst().SetMemory(1003, 0, 8);
                VM.Inst().Parser("MOV AL,1", "MOV ES,0", "MOV DI,1000", "SCASB");
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1, "SCASB");

                // AX is 0 and the word at 1000 is 1, so the values differ and the zero flag is
                // expected to be clear.
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().SetMemory(1000, 1, 16);
                VM.Inst().SetMemory(1002, 1, 16);
                VM.Inst().SetMemory(1004, 0, 16);
                VM.Inst().SetMemory(1006, 0, 16);
                VM.Inst().Parser("MOV AX,0", "MOV ES,0", "MOV DI,1000", "SCASW");
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 0, "SCASW");

                // Same check as SCASW at dword width: EAX is 0 against the dword 1 at 1000, so the
                // zero flag is expected to be clear.
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().SetMemory(1000, 1, 32);
                VM.Inst().SetMemory(1004, 1, 32);
                VM.Inst().SetMemory(1008, 0, 32);
                VM.Inst().SetMemory(1012, 0, 32);
                VM.Inst().Parser("MOV EAX,0", "MOV ES,0", "MOV DI,1000", "SCASD");
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 0, "SCASD");
            }
            public void TesteInstrucoesCMPSB_CMPSW_CMPSD(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().SetMemory(1000, 1, 8);
                VM.Inst().SetMemory(1001, 1, 8);
                VM.Inst().SetMemory(1002, 0, 8);
                VM.Inst().SetMemory(1003, 0, 8);
                // SI=1001 and DI=1000 compare the equal bytes 1 and 1 and then 0 and 1, where
                // REPE stops with CX at 0.
                VM.Inst().Parser("MOV DS,0", "MOV SI,1001","MOV ES,0", "MOV DI,1000", "MOV CX,2", "REPE CMPSB");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().CX.valor == 0, "REPE CMPSB");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().SetMemory(1000, 1, 8);
                VM.Inst().SetMemory(1001, 1, 8);
                VM.Inst().SetMemory(1002, 0, 8);
                VM.Inst().SetMemory(1003, 0, 8);
                // Same memory as the REPE case. The first pair, the bytes at 1001 and 1000, are
                // both 1, so REPNZ stops after that step with the zero flag still set.
                VM.Inst().Parser("MOV DS,0", "MOV SI,1001", "MOV ES,0", "MOV DI,1000", "MOV CX,2", "REPNZ CMPSB");
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1, "REPNZ");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().SetMemory(1000, 1, 8);
                VM.Inst().SetMemory(1001, 1, 8);
                VM.Inst().SetMemory(1002, 1, 8);
                VM.Inst().SetMemory(1003, 1, 8);
                // All four bytes are 1, so both of the CX=2 comparisons are equal, and the zero
                // flag left by the last one is expected to be 1.
                VM.Inst().Parser("MOV DS,0", "MOV SI,1001", "MOV ES,0", "MOV DI,1000", "MOV CX,2", "REP CMPSB");
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1, "REP CMPSB");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().SetMemory(1000, 0, 32);
                VM.Inst().SetMemory(1004, 1, 32);
                // The source dword at DS:1000 is 0, and the destination at ES:1002 overlaps the
                // value 1 written at 1004. The assertion expects the sign flag set, meaning a
                // negative result.
                VM.Inst().Parser("MOV DS,0", "MOV SI,1000", "MOV ES,0", "MOV DI,1002", "CMPSD");
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_SIGNAL) == 1, "CMPSD");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().SetMemory(1000, 0, 16);
                VM.Inst().SetMemory(1002, 1, 16);
                // The word 0 at 1000 is compared with the word 1 at 1002. The result of 0 minus 1
                // is negative, so the sign flag is expected to be 1.
                VM.Inst().Parser("MOV DS,0", "MOV SI,1000", "MOV ES,0", "MOV DI,1002", "CMPSW");
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_SIGNAL) == 1, "CMPSW");
           
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().SetMemory(1000, 1, 8);
                VM.Inst().SetMemory(1004, 1, 8);
                // Unlike the other scenarios, the 1000 is held in ES with DI at 0 rather than the
                // other way round. The assertion expects an equal comparison against the byte 1 at
                // DS:1001.
                VM.Inst().Parser("MOV DS,0", "MOV SI,1001", "MOV ES,1000", "MOV DI,0", "CMPSB");
                VM.Inst().Run();
                assercao.IsTrue(FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1, "CMPSB");

            }
            public void TestesInstrucoesSTOB_STOSW_STOD(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().SetMemory(1000, 0, 32);
                VM.Inst().SetMemory(1004, 257, 32);
                // EAX is loaded with the dword 257 from 1004, and STOSD writes it to ES:DI, which
                // is 1000.
                VM.Inst().Parser("MOV ES,0", "MOV DI,1000", "MOV EAX,[1004]", "STOSD");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().GetMemory(1000, 32) == 257, "STOSD");

                VM.Inst().InitMaquinaVirtual();
                // Bytes go straight into VM.memory here rather than through SetMemory. The word
                // read at 1003 takes bytes 0 and 1, low byte first, so AX is 0 + 1*256 = 256.
                VM.memory[1000] = 0;
                VM.memory[1001] = 0;
                VM.memory[1002] = 0;
                VM.memory[1003] = 0;
                VM.memory[1004] = 1;
                VM.Inst().Parser("MOV ES,0", "MOV DI,1000", "MOV AX,[1003]", "STOSW");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().GetMemory(1000, 16) == 256, "STOOSW");


                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 0;
                VM.memory[1001] = 1;
                VM.memory[1002] = 2;
                VM.memory[1003] = 3;
                VM.memory[1004] = 0;
                // AL takes the single byte 3 from 1003, and STOSB stores it at 1000.
                VM.Inst().Parser("MOV ES,0", "MOV DI,1000", "MOV AL,[1003]", "STOSB");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().GetMemory(1000, 8) == 3, "STOSB");

            }
            public void TesteInstrucaoMovimentacaoDeBytesWordsDwords(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 0;
                VM.memory[1001] = 1;
                VM.memory[1002] = 2;
                VM.memory[1003] = 3;

                VM.memory[1004] = 0;
                VM.memory[1005] = 1;
                VM.memory[1006] = 2;
                VM.memory[1007] = 3;


                // The 8 bytes that CX=2 dwords cover start at the DI address, 1000. The assertion
                // expects them to appear at the SI address, 1020, so these tests treat DI as where
                // data comes from and SI as where it goes.
                VM.Inst().Parser("MOV DS,0", "MOV ES,0", "MOV CX,2", "MOV DI,1000", "MOV SI,1020", "REP MOVSD");
                VM.Inst().Run();
                // The check on 1028 confirms that nothing past the eighth byte was written.
                assercao.IsTrue(VM.memory[1020] == 0 && VM.memory[1021] == 1 && VM.memory[1022] == 2 && VM.memory[1023] == 3
                && VM.memory[1024] == 0 && VM.memory[1025] == 1 && VM.memory[1026] == 2 && VM.memory[1027] == 3 && VM.memory[1028] == 0, "REP MOVSD");


                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 5;
                VM.memory[1001] = 0;

                VM.memory[1002] = 5;
                VM.memory[1003] = 0;

                VM.memory[1004] = 5;
                VM.memory[1005] = 0;

                // Three words, 6 bytes, go from 1000 to 1020. The check on 1026 confirms that the
                // copy stopped after the third word.
                VM.Inst().Parser("MOV DS,0", "MOV ES,0", "MOV CX,3", "MOV DI,1000", "MOV SI,1020", "REP MOVSW");
                VM.Inst().Run();
                assercao.IsTrue(VM.memory[1020] == 5 && VM.memory[1021] == 0 && VM.memory[1022] == 5
                && VM.memory[1023] == 0 && VM.memory[1024] == 5 && VM.memory[1025] == 0 && VM.memory[1026] == 0, "REP MOVSW");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1001] = 200;
                VM.memory[1002] = 0;
                // The ranges overlap and move upward one byte at a time. 200 goes from 1001 to
                // 1002, then that new byte goes from 1002 to 1003, then from 1003 to 1004. The
                // result is three 200s, with 1005 left at 0.
                VM.Inst().Parser("MOV DS,0", "MOV ES,0", "MOV CX,3", "MOV DI,1001", "MOV SI,1002", "REP MOVSB");
                VM.Inst().Run();
                assercao.IsTrue(VM.memory[1002] == 200 && VM.memory[1003] == 200 && VM.memory[1004] == 200 && VM.memory[1005] == 0, "REP MOVSB");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 3;
                VM.memory[1001] = 3;
                VM.memory[1002] = 3;
                VM.memory[1003] = 3;
                VM.memory[1004] = 0;
                VM.memory[1005] = 0;
                VM.memory[1006] = 0;
                VM.memory[1007] = 0;
                // A single MOVSD with no REP copies the four 3s at 1000 to 1004 through 1007.
                VM.Inst().Parser("MOV DS,0", "MOV ES,0", "MOV DI,1000", "MOV SI,1004", "MOVSD");
                VM.Inst().Run();
                assercao.IsTrue(VM.memory[1004] == 3 && VM.memory[1005] == 3 && VM.memory[1006] == 3 && VM.memory[1007] == 3, "MOVSD");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1001] = 200;
                VM.memory[1002] = 0;
                // One byte, 200, goes from 1001 to 1002.
                VM.Inst().Parser("MOV DS,0", "MOV ES,0", "MOV DI,1001", "MOV SI,1002", "MOVSB");
                VM.Inst().Run();
                assercao.IsTrue(VM.memory[1002] == 200, "MOVSB");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 1;
                VM.memory[1001] = 1;
                VM.memory[1002] = 0;
                VM.memory[1003] = 0;
                // Both bytes of the word, 1 and 1, go from 1000 and 1001 to 1002 and 1003.
                VM.Inst().Parser("MOV DS,0", "MOV ES,0", "MOV DI,1000", "MOV SI,1002", "MOVSW");
                VM.Inst().Run();
                assercao.IsTrue(VM.memory[1002] == 1 && VM.memory[1003] == 1, "MOVSW");
            }

            public void TestesInstrucaoMovimentacaoDeBytesWordsDWordsLODS(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 3;
                VM.memory[1001] = 3;
                VM.memory[1002] = 3;
                VM.memory[1003] = 3;
                // AL takes the byte 3 at DS:SI, which is 1000.
                VM.Inst().Parser("MOV DS,0", "MOV SI,1000", "LODSB");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AL.valor == 3, "LODSB");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 0;
                VM.memory[1001] = 1;
                VM.memory[1002] = 0;
                VM.memory[1003] = 0;
                // The bytes 0 and 1 are read low byte first, giving 0 + 1*256 = 256 in AX.
                VM.Inst().Parser("MOV DS,0", "MOV SI,1000", "LODSW");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 256, "LODSW");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 0;
                VM.memory[1001] = 0;
                VM.memory[1002] = 1;
                VM.memory[1003] = 0;
                // The bytes 0, 0, 1 and 0 are read low byte first, so the 1 sits in the third byte
                // and EAX becomes 1*65536 = 65536.
                VM.Inst().Parser("MOV DS,0", "MOV SI,1000", "LODSD");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().EAX.valor == 65536, "LODSD");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 3;
                VM.memory[1001] = 3;
                VM.memory[1002] = 3;
                VM.memory[1003] = 3;
                VM.Inst().Parser("MOV DS,0", "MOV SI,1000", "MOV CX,3" , "REP LODSB");
                VM.Inst().Run();
            }
        }

        /// <summary>
        /// Covers MOV addressing forms, PUSH and POP, CDQ, CBW, 8-bit subregisters and the byte
        /// ptr, word ptr and dword ptr forms, following the same order of init, memory setup,
        /// Parser, Run and checks.
        /// </summary>
        public class TestesInstrucaoMOV : parser.SuiteClasseTestes
        {
            public TestesInstrucaoMOV() : base("classe de testes para MOV instrucao")
            {
            }
            public void TesteMOVParaGuardarMemoriaOValorDeUmRegistrador(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                // With DS 0 and DI 100, AL's 5 is expected at memory index 100.
                VM.Inst().Parser("MOV AL,5", "MOV DS,0" ,"MOV DI,100" ,"MOV [DS:DI],AL");
                VM.Inst().Run();
                assercao.IsTrue(VM.memory[100] == 5, "MOV [DS:DI],AL");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[104] = 5;
                // The effective address is DI+BX+2, which is 100+2+2 = 104, the byte set to 5
                // above.
                VM.Inst().Parser("MOV DS,0", "MOV DI,100", "MOV BX,2", "MOV AX,[DS:DI+BX+2]");
                VM.Inst().Run();
                assercao.IsTrue(VM.memory[104] == 5, "MOV AX,[DS:DI+BX+2]");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser("MOV AL,5", "MOV [100],AL");
                VM.Inst().Run();
                assercao.IsTrue(VM.memory[100] == 5, "MOV [100],AL");

                VM.Inst().InitMaquinaVirtual();
                // BX+SI is 100+2, so AL's 2 is expected at 102.
                VM.Inst().Parser("MOV BX,100", "MOV SI,2", "MOV AL,2", "MOV [BX+SI],AL");
                VM.Inst().Run();
                assercao.IsTrue(VM.memory[102] == 2, "MOV[BX+SI],AL");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser("MOV DI,100");
                VM.Inst().Run();

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser("MOV BX,100", "MOV AL,2", "MOV [BX],AL");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().GetMemory(100, 8) == 2, "MOV [BX],AL");

                VM.Inst().InitMaquinaVirtual();
                // BX+SI+2 is 100+2+2, so the store is expected at 104.
                VM.Inst().Parser("MOV BX,100", "MOV SI,2", "MOV AL,2", "MOV [BX+SI+2],AL");
                VM.Inst().Run();
                assercao.IsTrue(VM.memory[104] == 2, "MOV [BX+SI+2],AL");
            }
            public void TestePushPopInstrucoes(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser("NOP");
                VM.Inst().Run();
                // One source line is expected to give exactly one entry in codeInstr.
                assercao.IsTrue(VM.Inst().codeInstr.Count == 1, "NOP");

                VM.Inst().InitMaquinaVirtual();
                // EAX is 5, which is positive, so CDQ is expected to leave EDX at 0 and EAX at 5.
                VM.Inst().Parser("MOV EDX,0"," MOV EAX,5","CDQ");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().EDX.valor == 0 && VM.Inst().EAX.valor == 5, "CDQ");

                VM.Inst().InitMaquinaVirtual();
                // AL holding -1 is the byte 0xFF. Sign extending it fills AH with 0xFF, so AX is
                // expected to be 0xFFFF, which is 65535.
                VM.Inst().Parser("MOV AL,-1", "CBW");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 65535, "CBW");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[104] = 5;
                VM.Inst().Parser("MOV AX,5", "PUSH AX");
                VM.Inst().Run();
                // PushData writes the low byte first at the starting SP. The assertion looks for 5
                // at index QuantityStack - 1, which is where the test expects SP to start after
                // init.
                assercao.IsTrue(VM.stack[VM.Inst().QuantityStack - 1] == 5, "PUSH AX");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[104] = 5;
                // A 16-bit push followed by a 16-bit pop rebuilds the same value, so BX is
                // expected to receive AX's 5.
                VM.Inst().Parser("MOV AX,5", "PUSH AX","POP BX");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().BX.valor == 5, "POP BX");
            }


            public void TesteMOVEmRegistrosDe8Bits(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                // AH is the high byte of AX, which is the low word of EAX, so writing 1 to it is
                // expected to read back as 256 in both.
                VM.Inst().Parser("MOV AH,1");
                VM.Inst().Run();
                assercao.IsTrue((VM.Inst().AX.valor == 256 && VM.Inst().EAX.valor == 256), "AH=1, AX=256,EAX=256");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser("MOV AL,5");
                VM.Inst().Run();
                assercao.IsTrue((VM.Inst().AX.valor == 5 && VM.Inst().EAX.valor == 5), "AL=5, AX=5,EAX=5");
            }

            public void TesteMOVEMacroBytePtr(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 6;
                VM.memory[1001] = 6;
                VM.memory[1002] = 1;
                VM.Inst().Parser("MOV EBX, 1000");
                VM.Inst().Run();

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 6;
                VM.memory[1001] = 6;
                VM.memory[1002] = 1;
                // The bytes 6, 6, 1, 0 are read low byte first. A byte gives 6, a word gives 6 +
                // 6*256 = 1542, and a dword gives 1542 + 1*65536 = 67078.
                VM.Inst().Parser("MOV EBX, word ptr[1000]","MOV EAX, byte ptr[1000]","MOV ECX, dword ptr[1000]");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().EAX.valor == 6 && VM.Inst().EBX.valor == 1542 && VM.Inst().ECX.valor == 67078, "teste de macro byte ptr[], word ptr[], dword ptr[]");
            }
            public void TesteInitialMOVInstruction(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.memory[100] = 7;
                VM.memory[101] = 0;
                // The bytes 7 and 0 make a word of 7.
                VM.Inst().Parser("MOV BX,[100]");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().BX.valor == 7, "teste de movimentacao de memoria");
            }
            public void TesteMOVInstrucao(AssercaoSuiteClasse assercao)
            {
                byte value = 7, value2 = 75, value3 = 3;
                VM.Inst().InitMaquinaVirtual();
                VM.memory[1001] = value3;
                VM.memory[1005] = value;
                VM.memory[1010] = value2;
                // EBX+DI is 1000+5 = 1005, which holds 7. EBX+DI+5 is 1010, which holds 75. EBX+1
                // is 1001, which holds 3.
                VM.Inst().Parser("MOV EBX,1000" , "MOV DI,5" , "MOV SI,500" , "MOV EDX,[EBX+DI]" , "MOV ECX,[EBX+DI+5]", "MOV EAX,[EBX+1]");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().EDX.valor == 7 && VM.Inst().ECX.valor == 75 && VM.Inst().EAX.valor == 3, "testes acesso indexado, indexado com deslocamento");

                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 100;
                VM.Inst().Parser("MOV EBX,[1000]");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().EBX.valor == 100, "teste acesso imediato instrucao MOV");

            }
            public void TesteMOVAdressDS_DI(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.memory[1001] = 200;
                VM.memory[1002] = 0;
                // DS:DI is 0 and 1001. The bytes 200 and 0 read low byte first give 200 in AX.
                VM.Inst().Parser("MOV DS,0","MOV DI,1001", "MOV AX,[DS:DI]");
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 200, "instrucao MOV AX,[DS:DI]");
            }
        }
    }
    /// <summary>
    /// Removes a value of the target register's width from VM.stack and writes it into that
    /// register.
    /// </summary>
    public class POP:Instrucao
    {
        Register RegisterTo;//receptor do valor da stack
        public POP(Register reg):base("POP","retira da pilha um valor e guarda no registrador parametro")
        {
            RegisterTo = reg;
        }
        /// <summary>
        /// The width switch accepts only 8, 16, 32 and 64 bits. Any other width leaves both SP and
        /// the register unchanged.
        /// </summary>
        public override void Execute()
        {       switch (RegisterTo.qtdBitsDoRegister)
                {
                    // SP is incremented before the read because PushData decrements after its
                    // write, so SP rests one slot below the last byte pushed.
                    case 8: RegisterTo.valor = VM.stack[(long)(++VM.Inst().SP.valor)]; break;
                    case 16:
                        // Example: a push of 0x1234 with SP at S stores 0x34 at S and 0x12 at S-1,
                        // leaving SP at S-2. Here SP goes to S-1 and reads 0x12 as the high byte,
                        // then goes to S and reads 0x34, which rebuilds 0x1234 with SP back at S.
                        int bytealto1 = VM.stack[(long)(++VM.Inst().SP.valor)];
                        int bytebaixo1 = VM.stack[(long)(++VM.Inst().SP.valor)];
                        RegisterTo.valor = bytebaixo1 + 256 * bytealto1;break;
                    case 32:
                        // As in the 16-bit case, the first popped byte is the highest, so
                        // 0x01020304 pushed pops as 0x01020304.
                        long value1=0;
                        // Four reads raise SP by four, which undoes a 32-bit PushData.
                        for (int i = 0; i < 4; i++)
                        {
                            value1 = value1 * 256 + VM.stack[(long)(++VM.Inst().SP.valor)];
                        }
            RegisterTo.valor = value1;
                        break;
                    case 64:
                        // The sum is held in a long, so a top byte of 128 or more gives a
                        // negative value.
                        long valueQWORD1=0;
                        for (int i = 0; i < 8; i++)
                        {
                            valueQWORD1 = valueQWORD1 * 256 + VM.stack[(long)(++VM.Inst().SP.valor)];
                        }
                        RegisterTo.valor = valueQWORD1;break;
                }
        }
    }
    /// <summary>
    /// Pushes the register's value onto VM.stack at the register's own width.
    /// </summary>
    public class PUSH:Instrucao
    {
        /// <summary>
        /// Register is a reference, so Execute pushes whatever value the register holds when the
        /// instruction runs, not the value it had at parse time.
        /// </summary>
        Register registerToPush;
        public PUSH(Register reg):base("PUSH","guarda o valor de registrador parametro, na stack")
        {
            this.registerToPush = reg;
        }
        public override void Execute()
        {
            PushData(registerToPush.valor,registerToPush.qtdBitsDoRegister);
        }
        /// <summary>
        /// Takes a raw value and a width instead of a register. It writes bytes least significant
        /// first at falling indices, so the most significant byte lands at the lowest index, which
        /// is the first one POP reads. Widths other than 8, 16, 32 and 64 write nothing and leave
        /// SP unchanged.
        /// </summary>
        public static void PushData(BigInteger valor,int qtdBitsRegister)
        {
            switch (qtdBitsRegister)
            {
                // The loop runs once and needs no shift, because only the low byte is stored.
                case 8:
                    for (int i = 0; i < 1; i++)
                    {
                        // The post-decrement writes at the current SP and then moves SP down,
                        // leaving it on the next free slot.
                        VM.stack[(long)(VM.Inst().SP.valor--)] = (byte)(valor & 0xFF);
                    }
                    break;
                case 16:
                    for (int i = 0; i < 2; i++)
                    {
                        VM.stack[(long)(VM.Inst().SP.valor--)] = (byte)(valor & 0xFF);
                        // The arithmetic shift brings the next byte down and keeps a negative
                        // value's two's complement bytes.
                        valor = valor >> 8;
                    }
                    break;
                case 32:
                    for (int i = 0; i < 4; i++)
                    {
                        VM.stack[(long)(VM.Inst().SP.valor--)] = (byte)(valor & 0xFF);
                        valor = valor >> 8;
                    }
                    break;
                case 64:
                    for (int i = 0; i < 8; i++)
                    {
                        VM.stack[(long)(VM.Inst().SP.valor--)] = (byte)(valor & 0xFF);
                        valor = valor >> 8;
                    }
                    break;
            }
        }
    }
}
