/*
 * Turns an MMX mnemonic and its register operands into an instruction object appended to a program
 * list, and holds a nested suite that runs those instructions end to end. Parser is a plain string
 * dispatch: a matching name adds one object built from the first two registers and returns true,
 * while an unknown name adds nothing and returns false. The nested Testes class writes short
 * assembly listings as strings, passes them to the shared VM.Inst() instance and reads lanes back
 * from the MMX registers. Each test block follows the order InitMaquinaVirtual, Parser, Run, then
 * an assertion, sometimes filling register lanes directly in C# between the first two steps.
 */
using parser;
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX;
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX.delocamento_e_rolagem_de_bits;
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX.empacotamento;
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX.logica;
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.instrucoes_MMX.movimento_de_dados;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.instrucoes_mmx
{
    /// <summary>
    /// Holds no fields; Parser is static and is the only dispatch entry point, and Testes is nested
    /// inside so the scenarios sit beside the mnemonics they exercise.
    /// </summary>
    public class ParserMMXinstructions
    {
        /**
         * Realiza o parser dos códigos de instrução das instruções MMX 
         */
        public static bool Parser(ref List<Instrucao> code, string nameInstruction, Register firstReg, Register secondReg, Register thirdReg)
        {
            // Matching is exact and case-sensitive on the whole string, so "paddb", or "PADDB"
            // with a trailing space, falls through to return false; any trimming or case folding
            // of the mnemonic has to happen before this call.
            switch (nameInstruction)
            {
                // Each case builds a fresh two-element operand array of firstReg then secondReg,
                // so the destination comes first and the source second, the same order as
                // "mm0,mm1" in the test listings; the case returns at once, so one successful call
                // adds exactly one object.
                case ("PADDB"):
                    {
                        code.Add(new PADDB(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PADDD"):
                    {
                        code.Add(new PADDD(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PADDSB"):
                    {
                        code.Add(new PADDSB(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PADDSW"):
                    {
                        code.Add(new PADDSW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PADDUSB"):
                    {
                        code.Add(new PADDUSB(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PADDUSW"):
                    {
                        code.Add(new PADDUSW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PADDW"):
                    {
                        code.Add(new PADDW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PMADDW"):
                    {
                        code.Add(new PMADDW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PMULLW"):
                    {
                        code.Add(new PMULLW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PMULHW"):
                    {
                        code.Add(new PMULHW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSUBB"):
                    {
                        code.Add(new PSUBB(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSUBD"):
                    {
                        code.Add(new PSUBD(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSUBSB"):
                    {
                        // The subtraction classes are written with their namespace path because
                        // the using directives at the top import neither the aritmeticas namespace
                        // nor, for the cases further down, the comparacao namespace.
                        code.Add(new Main.Instrucoes_aritmeticas.aritmeticas.PSUBSB(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSUBSW"):
                    {
                        code.Add(new Main.Instrucoes_aritmeticas.aritmeticas.PSUBSW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSUBUSB"):
                    {
                        code.Add(new Main.Instrucoes_aritmeticas.aritmeticas.PSUBUSB(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSUBUSW"):
                    {
                        code.Add(new Main.Instrucoes_aritmeticas.aritmeticas.PSUBUSW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSUBW"):
                    {
                        code.Add(new Main.Instrucoes_aritmeticas.aritmeticas.PSUBW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PCMPEQB"):
                    {
                        // The comparison classes come from the comparacao namespace by full path,
                        // for the same reason as the subtraction cases above; the equality and
                        // greater-than variants share one operand layout.
                        code.Add(new Main.Instrucoes_aritmeticas.comparacao.PCMPEQB(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PCMPEQD"):
                    {
                        code.Add(new Main.Instrucoes_aritmeticas.comparacao.PCMPEQD(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PCMPEQW"):
                    {
                        code.Add(new Main.Instrucoes_aritmeticas.comparacao.PCMPEQW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PCMPGTB"):
                    {
                        code.Add(new Main.Instrucoes_aritmeticas.comparacao.PCMPGTB(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PCMPGTW"):
                    {
                        code.Add(new Main.Instrucoes_aritmeticas.comparacao.PCMPGTW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PCMPGTD"):
                    {
                        code.Add(new Main.Instrucoes_aritmeticas.comparacao.PCMPGTD(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                // For the shift cases the second operand is the shift count; in the tests it is a
                // general register such as AX loaded by an earlier MOV, and it travels in the same
                // two-register array as an MMX source would.
                case ("PSLLD"):
                    {
                        code.Add(new PSLLD(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSLLQ"):
                    {
                        code.Add(new PSLLQ(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSLLW"):
                    {
                        code.Add(new PSLLW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSRAD"):
                    {
                        code.Add(new PSRAD(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSRAW"):
                    {
                        code.Add(new PSRAW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSRLD"):
                    {
                        code.Add(new PSRLD(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSRLQ"):
                    {
                        code.Add(new PSRLQ(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PSRLW"):
                    {
                        code.Add(new PSRLW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                // The packing and unpacking cases that follow resolve through the imported
                // empacotamento namespace and again pass destination then source.
                case ("PACKSSDW"):
                    {
                        code.Add(new PACKSSDW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PACKSSWB"):
                    {
                        code.Add(new PACKSSWB(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PACKUSWB"):
                    {
                        code.Add(new PACKUSWB(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PUNPCKHBW"):
                    {
                        code.Add(new PUNPCKHBW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PUNPCKHDQ"):
                    {
                        code.Add(new PUNPCKHDQ(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PUNPCKHWD"):
                    {
                        code.Add(new PUNPCKHWD(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PUNPCKLBW"):
                    {
                        code.Add(new PUNPCKLBW(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PUNPCKLDQ"):
                    {
                        code.Add(new PUNPCKLDQ(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PUNPCKLWD"):
                    {
                        code.Add(new PUNPCKLWD(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PAND"):
                    {
                        code.Add(new PAND(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PANDN"):
                    {
                        code.Add(new PANDN(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("POR"):
                    {
                        code.Add(new POR(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("PXOR"):
                    {
                        code.Add(new PXOR(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                // The remaining cases come from the movimento_de_dados namespace, including
                // SETByteMMX, SETWordMMX and SETDwordMMX, which the test listings use to write one
                // lane per executed line.
                case ("MOVD"):
                    {
                        code.Add(new MOVD(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("MOVQ"):
                    {
                        code.Add(new MOVQ(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                // SETByteMMX takes the MMX register first and the general register holding the
                // value second, as in "loop1: SETByteMMX mm0, AH" produced by loadMMXDataBytes.
                case ("SETByteMMX"):
                    {
                        code.Add(new SETByteMMX(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("SETWordMMX"):
                    {
                        code.Add(new SETWordMMX(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("SETDwordMMX"):
                    {
                        code.Add(new SETDwordMMX(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("SETFloatSIMD"):
                    {
                        code.Add(new SETFloatSIMD(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("GETByteMMX"):
                    {
                        code.Add(new GETByteMMX(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("GETWordMMX"):
                    {
                        code.Add(new GETWordMMX(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("GETDwordMMX"):
                    {
                        code.Add(new GETDwordMMX(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                // MOVQ and MOVQ_MMX are separate mnemonics mapped to separate classes, so a
                // listing must spell the one it means; nothing here rewrites one into the other.
                case ("MOVQ_MMX"):
                    {
                        code.Add(new MOVQ_MMX(new Register[] { firstReg, secondReg }));
                        return true;
                    }
                case ("SETFloatSIMDFromChars"):
                    {
                        code.Add(new SETFloatSIMDFromChars(new Register[] { firstReg, secondReg }));
                        return true;
                    }
            }
            // Reached only when no case matched; the list is left untouched, so a false result
            // tells the caller that nothing was consumed and the mnemonic has to be handled
            // elsewhere.
            return false;
        }
        
        /// <summary>
        /// Each public method takes the assertion object and runs several independent blocks
        /// against the one VM returned by VM.Inst(), so blocks rely on calling InitMaquinaVirtual
        /// again rather than on fresh machine objects.
        /// </summary>
        public class Testes : SuiteClasseTestes
        {
            /// <summary>
            /// Passes the suite description text to the base class; no other setup is done here,
            /// because every test prepares the VM itself.
            /// </summary>
            public Testes() : base("cenarios de testes para instrucoes MMX")
            {            
            }

            /// <summary>
            /// Writes quad-word lane 0 of mm0 and mm1 directly, then initializes, parses an empty
            /// listing and runs, and finally checks that both values are still in place.
            /// </summary>
            public void TesteLoadMMXRegister(AssercaoSuiteClasse assercao)
            {
                List<string> listaDeCodigosASM = new List<string>();
                VM.Inst().mm0.SetQWord(0, 1);
                VM.Inst().mm1.SetQWord(0, 2);
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(listaDeCodigosASM.ToArray());
                VM.Inst().Run();
                // The combined condition passes only if both registers hold their values, 1 in mm0
                // and 2 in mm1.
                assercao.IsTrue(VM.Inst().mm0.GetQWord(0) == 1 && VM.Inst().mm1.GetQWord(0) == 2);
            }

            /// <summary>
            /// Every block below builds its listing, reinitializes the VM, parses, runs and asserts
            /// on mm0; the text passed with each condition is the instruction name for that block.
            /// </summary>
            public void TesteMMXInstrucoesAritimeticas(AssercaoSuiteClasse assercao)
            {
                List<string> codigosASM;

                /**
                 * Teste para instrução PSUBD
                 */
                codigosASM = new List<string>();
                // With CX set to 1 inside loadMMXDataDoubleWords the LOOP body runs once with DI
                // at 0, so mm0 gets 3 and mm1 gets 5 in dword lane 0; the labels loop1 and loop2
                // keep the two loops in one listing apart.
                codigosASM.AddRange(loadMMXDataDoubleWords("loop1", 3, "mm0"));
                codigosASM.AddRange(loadMMXDataDoubleWords("loop2", 5, "mm1"));
                codigosASM.Add("PSUBD mm0,mm1");
                // Parser receives the listing as a string array, hence ToArray; the same Init,
                // Parser, Run order repeats in every block of this suite.
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                // Only dword lane 0 is read, which is the single lane the loader wrote.
                assercao.IsTrue(VM.Inst().mm0.GetDWord(0) == 2, "PSUBD");


                /**
                 * Teste de instrucao PSUBW
                */
                codigosASM = new List<string>();
                // loadMMXDataWords fills only word lane 0, here -1 in mm0 and 2 in mm1; the
                // negative value is written into the text as "MOV AX,-1".
                codigosASM.AddRange(loadMMXDataWords("loop1", -1, "mm0"));
                codigosASM.AddRange(loadMMXDataWords("loop2", 2, "mm1"));
                codigosASM.Add("PSUBW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                // ValidateDataWords compares only word index 0, so the expected 3 is checked
                // against that one lane.
                assercao.IsTrue(ValidateDataWords("mm0", 3), "PSUBW");

                /**
                 * Teste de instrucao PSUBUSW
                 */
                codigosASM = new List<string>();
                codigosASM.AddRange(loadMMXDataWords("loop1", 1, "mm0"));
                codigosASM.AddRange(loadMMXDataWords("loop2", 2, "mm1"));
                codigosASM.Add("PSUBUSW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 1), "PSUBUSW");

                /**
                 * Teste de instrucao PSUBUSB
                 */
                codigosASM = new List<string>();
                // loadMMXDataBytes runs its loop eight times with DI from 0 to 7, and
                // validateDataBytes checks all eight bytes of mm0 against the expected 5.
                codigosASM.AddRange(loadMMXDataBytes("loop1", 1, "mm0"));
                codigosASM.AddRange(loadMMXDataBytes("loop2", 6, "mm1"));
                codigosASM.Add("PSUBUSB mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(validateDataBytes("mm0", 5), "PSUBB");

                /**
                * Teste de instrucao PSUBSB
                */
                codigosASM = new List<string>();
                codigosASM.AddRange(loadMMXDataBytes("loop1", 1, "mm0"));
                codigosASM.AddRange(loadMMXDataBytes("loop2", 3, "mm1"));
                codigosASM.Add("PSUBSB mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(validateDataBytes("mm0", 2), "PSUBSB");

                /**
                * Teste de instrucao PMULLW
                */
                codigosASM = new List<string>();
                // Inputs come from the dword loader, 1 and 2 in dword lane 0, while the result is
                // read back as word 0.
                codigosASM.AddRange(loadMMXDataDoubleWords("loop1", 1, "mm0"));
                codigosASM.AddRange(loadMMXDataDoubleWords("loop2", 2, "mm1"));
                codigosASM.Add("PMULLW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().mm0.GetWord(0) == 2, "PMULLW");
                
                /**
                * Teste de instrucao PMULHW
                */
                codigosASM = new List<string>();
                // Here InitMaquinaVirtual runs first and SetWords then fills every word lane of
                // mm0 and mm1 through the register objects, so the listing holds only the PMULHW
                // line; the logic tests use the same order.
                VM.Inst().InitMaquinaVirtual();
                SetWords("mm0", 1);
                SetWords("mm1", 2);
                codigosASM.Add("PMULHW mm0,mm1");
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 2), "PMULHW");

                /**
               * Teste de instrucao PADDD
               */
                codigosASM = new List<string>();
                // Worked: dword lane 0 holds 3 in mm0 and 5 in mm1, and the check expects 3 + 5 =
                // 8 in that lane.
                codigosASM.AddRange(loadMMXDataDoubleWords("loop1", 3, "mm0"));
                codigosASM.AddRange(loadMMXDataDoubleWords("loop2", 5, "mm1"));
                codigosASM.Add("PADDD mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataDoubleWords("mm0", 8), "PAADD");

                /**
               * Teste de instrucao PSUBB
               */
                codigosASM = new List<string>();
                // All eight bytes of mm0 get 3 and all eight of mm1 get 5; the check requires 2 in
                // every byte.
                codigosASM.AddRange(loadMMXDataBytes("loop1", 3, "mm0"));
                codigosASM.AddRange(loadMMXDataBytes("loop2", 5, "mm1"));
                codigosASM.Add("PSUBB mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(validateDataBytes("mm0", 2), "PSUBB");

                /**
                * Teste de instrucao PADDSW
                */
                codigosASM = new List<string>();
                // Word 0 holds 1 in each register, and the saturating add is expected to give 1 +
                // 1 = 2, far from either saturation bound.
                codigosASM.AddRange(loadMMXDataWords("loop1", 1, "mm0"));
                codigosASM.AddRange(loadMMXDataWords("loop2", 1, "mm1"));
                codigosASM.Add("PADDSW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 2), "PADDSW");

                /**
                * Teste para instrução PMADDW
                */
                codigosASM = new List<string>();
                // Word 0 holds 3 and 5; the expected 15 is the product 3 × 5 read from word 0.
                codigosASM.AddRange(loadMMXDataWords("loop1", 3, "mm0"));
                codigosASM.AddRange(loadMMXDataWords("loop2", 5, "mm1"));
                codigosASM.Add("PMADDW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 15), "PMADDW");

                /**
                * Teste de instrucao PADDW
                */
                codigosASM = new List<string>();
                codigosASM.AddRange(loadMMXDataWords("loop1", 1, "mm0"));
                codigosASM.AddRange(loadMMXDataWords("loop2", 1, "mm1"));
                codigosASM.Add("PADDW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 2), "PADDW");

                /**
                * Teste de instrucao PADDUSW
                */
                codigosASM = new List<string>();
                // Word 0 holds 1 and 5, and the unsigned saturating add is expected to give 6.
                codigosASM.AddRange(loadMMXDataWords("loop1", 1, "mm0"));
                codigosASM.AddRange(loadMMXDataWords("loop2", 5, "mm1"));
                codigosASM.Add("PADDUSW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 6), "PADDUSW");

                /**
               * Teste da instrução PADDSB
               */
                codigosASM.Clear();
                // Clear reuses the same list object instead of allocating a new one; either way
                // the previous PADDUSW lines must be gone before new ones are added, or they would
                // be parsed and run again.
                codigosASM.AddRange(loadMMXDataBytes("loop1", -1, "mm0"));
                codigosASM.AddRange(loadMMXDataBytes("loop2", 2, "mm1"));
                codigosASM.Add("PADDSB mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(validateDataBytes("mm0", 1), "PADDSB");

                // A second PADDSB block with two positive inputs, 3 and 2 in every byte, expecting
                // 5, beside the previous one, where -1 and 2 were expected to give 1.
                codigosASM = new List<string>();
                codigosASM.AddRange(loadMMXDataBytes("loop1", 3, "mm0"));
                codigosASM.AddRange(loadMMXDataBytes("loop2", 2, "mm1"));
                codigosASM.Add("PADDSB mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(validateDataBytes("mm0", 5), "PADDSB");

                /**
                 * Teste para instrucao PADDB
                 */
                codigosASM = new List<string>();
                // Every byte holds 1 in mm0 and 2 in mm1, and the check requires 1 + 2 = 3 in all
                // eight bytes.
                codigosASM.AddRange(loadMMXDataBytes("loop1", 1, "mm0"));
                codigosASM.AddRange(loadMMXDataBytes("loop2", 2, "mm1"));
                codigosASM.Add("PADDB mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigosASM.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(validateDataBytes("mm0", 3), "PADDB");
            }

            /// <summary>
            /// Each block loads lane 0 of mm0, puts the shift count in AX with a MOV, and passes AX
            /// as the second operand, so the count reaches the shift through a general register
            /// rather than an MMX one.
            /// </summary>
            public void TestesMMXInstrucoesDeRolamentoDeBits(AssercaoSuiteClasse assercao)
            {
                List<String> codigos;

                /**
                 * Teste PSRLW - Rolamento a Direita logico com palavras
                 */
                codigos = new List<String>();
                // Worked: word 0 holds 4, AX holds 1, and the logical right shift gives 4 >> 1 =
                // 2, the value checked.
                codigos.AddRange(loadMMXDataWords("loop1", 4, "mm0"));
                codigos.Add("MOV AX,1");
                // The MOV into AX comes before the shift in the listing, so AX already holds the
                // count when the shift executes.
                codigos.Add("PSRLW mm0,AX");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 2), "PSRLW");

                /**
                 * Teste PSRAW - Rolamento a Direita aritimetico com palavras
                 */
                codigos = new List<String>();
                // With a positive 8 the arithmetic shift fills in zero sign bits, so 8 >> 1 = 4 as
                // for a logical shift.
                codigos.AddRange(loadMMXDataWords("loop1", 8, "mm0"));
                codigos.Add("MOV AX,1");
                codigos.Add("PSRAW mm0,AX");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 4), "PSRAW");

                /**
                * Teste PSRAD - Rolamento a Direita aritimetico com palavras duplas
                */
                codigos = new List<String>();
                // Dword lane 0 holds 4; shifting right by 1 gives 2 in that lane.
                codigos.AddRange(loadMMXDataDoubleWords("loop1", 4, "mm0"));
                codigos.Add("MOV AX,1");
                codigos.Add("PSRAD mm0,AX");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataDoubleWords("mm0", 2), "PSRAD");

                /**
                 * Teste PSLLW - Rolamento a Esquerda logico com palavras
                 */
                codigos = new List<String>();
                // Word 0 holds 1 and AX holds 2, so the left shift gives 1 << 2 = 4.
                codigos.AddRange(loadMMXDataWords("loop1", 1, "mm0"));
                codigos.Add("MOV AX,2");
                codigos.Add("PSLLW mm0,AX");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 4), "PSLLW");

                /**
                * Teste PSLLD - Rolamento a Esquerda logico com palavras duplas
                */
                codigos = new List<String>();
                // Same count applied to dword lane 0: 1 << 2 = 4.
                codigos.AddRange(loadMMXDataDoubleWords("loop1", 1, "mm0"));
                codigos.Add("MOV AX,2");
                codigos.Add("PSLLD mm0,AX");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataDoubleWords("mm0", 4), "PSLLD");
            }

            /// <summary>
            /// One list is created here and cleared before every block, so each program holds only
            /// its own loads and the instruction under test.
            /// </summary>
            public void TestesMMXInstucoesDeEmpacotamento(AssercaoSuiteClasse assercao)
            {
                List<String> codigos = new List<String>();

                /**
                * Teste PUNPCKHBW - Transforma bytes mais altos em words
                */
                codigos.Clear();
                // Both byte loaders fill all eight lanes, 1 in mm0 and 2 in mm1; the check reads
                // byte 0 and byte 4 of mm0 and expects 1 and 2.
                codigos.AddRange(loadMMXDataBytes("loop1", 1, "mm0"));
                codigos.AddRange(loadMMXDataBytes("loop2", 2, "mm1"));
                codigos.Add("PUNPCKHBW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().mm0.GetByte(0) == 1 && VM.Inst().mm0.GetByte(4) == 2, "PUNPCKHBW");
                
                /**
               * Teste PUNPCKHDQ - Transforma os dwords mais altos em qword
               */
                codigos.Clear();
                // The All variant sets CX to 2, so the SETDwordMMX line runs twice with DI 0 then
                // 1, whereas loadMMXDataDoubleWords runs it once with DI 0.
                codigos.AddRange(loadMMXDataAllDoubleWords("loop1", 1, "mm0"));
                codigos.AddRange(loadMMXDataAllDoubleWords("loop2", 2, "mm1"));
                codigos.Add("PUNPCKHDQ mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                // Expects dword 0 to hold the value from mm0 and dword 1 the value from mm1.
                assercao.IsTrue(VM.Inst().mm0.GetDWord(0) == 1 && VM.Inst().mm0.GetDWord(1) == 2, "PUNPCKHDQ");

                /**
               * Teste PUNPCKHWD - Transforma as palavras mais altas em dwords
               */
                codigos.Clear();
                // loadMMXDataAllWords sets CX to 4, so SETWordMMX runs four times with DI 0 to 3;
                // the check reads word 0 and word 2.
                codigos.AddRange(loadMMXDataAllWords("loop1", 1, "mm0"));
                codigos.AddRange(loadMMXDataAllWords("loop2", 2, "mm1"));
                codigos.Add("PUNPCKHWD mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().mm0.GetWord(0) == 1 && VM.Inst().mm0.GetWord(2) == 2, "PUNPCKHWD");

                /**
               * Teste PUNPCKLWD - Transforma as palavras mais baixas em dwords
               */
                codigos.Clear();
                // Here the single-pass word loader is used, so only word 0 of each register is
                // written before the unpack.
                codigos.AddRange(loadMMXDataWords("loop1", 1, "mm0"));
                codigos.AddRange(loadMMXDataWords("loop2", 2, "mm1"));
                codigos.Add("PUNPCKLWD mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().mm0.GetWord(0) == 1 && VM.Inst().mm0.GetWord(2) == 2, "PUNPCKLWD");

                /**
               * Teste PUNPCKLDQ - Transforma os dwords mais baixos em qword
               */
                codigos.Clear();
                // Only dword lane 0 of each register is written; the check expects 1 in dword 0
                // and 2 in dword 1 of mm0.
                codigos.AddRange(loadMMXDataDoubleWords("loop1", 1, "mm0"));
                codigos.AddRange(loadMMXDataDoubleWords("loop2", 2, "mm1"));
                codigos.Add("PUNPCKLDQ mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().mm0.GetDWord(0) == 1 && VM.Inst().mm0.GetDWord(1) == 2, "PUNPCKLDQ");

                /**
               * Teste PUNPCKLBW - Transforma os bytes mais baixos em words
               */
                codigos.Clear();
                // All eight bytes are filled in both registers; the check reads bytes 0 and 4 as
                // in the high-byte unpack block.
                codigos.AddRange(loadMMXDataBytes("loop1", 1, "mm0"));
                codigos.AddRange(loadMMXDataBytes("loop2", 2, "mm1"));
                codigos.Add("PUNPCKLBW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().mm0.GetByte(0) == 1 && VM.Inst().mm0.GetByte(4) == 2, "PUNPCKLBW");

                /**
               * Teste PACKUSWB - Realiza o pack de valores sem sinal
               */
                codigos.Clear();
                // Word 0 holds 1 in mm0 and 2 in mm1; the check reads bytes 0 and 4 of the packed
                // result.
                codigos.AddRange(loadMMXDataWords("loop1", 1, "mm0"));
                codigos.AddRange(loadMMXDataWords("loop2", 2, "mm1"));
                codigos.Add("PACKUSWB mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().mm0.GetByte(0) == 1 && VM.Inst().mm0.GetByte(4) == 2, "PACKUSWB");

                /**
               * Teste PACKSSWB - Realiza o pack de valores com sinal
               */
                codigos.Clear();
                codigos.AddRange(loadMMXDataWords("loop1", 1, "mm0"));
                codigos.AddRange(loadMMXDataWords("loop2", 2, "mm1"));
                codigos.Add("PACKSSWB mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().mm0.GetByte(0) == 1 && VM.Inst().mm0.GetByte(4) == 2, "PACKSSWB");

                /**
               * Teste PACKSSDW - Realiza o pack de dwords com sinal
               */
                codigos.Clear();
                // Dword 0 holds 1 and 2; the check reads words 0 and 2 of the packed result.
                codigos.AddRange(loadMMXDataDoubleWords("loop1", 1, "mm0"));
                codigos.AddRange(loadMMXDataDoubleWords("loop2", 2, "mm1"));
                codigos.Add("PACKSSDW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().mm0.GetWord(0) == 1 && VM.Inst().mm0.GetWord(2) == 2, "PACKSSDW");
            }

            /// <summary>
            /// The list starts empty, so the first block appends without Clear and every later
            /// block clears it first; each expected comparison result is 255.
            /// </summary>
            public void TestesMMXInstrucoesDeComparacao(AssercaoSuiteClasse assercao)
            {
                List<String> codigos = new List<string>();

                /**
                * Teste PCMPGTW - Comparação de word maior que
                */
                codigos.AddRange(loadMMXDataWords("loop1", 5, "mm0"));
                codigos.AddRange(loadMMXDataWords("loop2", 6, "mm1"));
                codigos.Add("PCMPGTW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 255), "PCMPGTW");

                /**
                * Teste para PCMPGTD - Comparação de dword maior que
                */
                codigos.Clear();
                // Dword lane 0 holds 5 in mm0 and 6 in mm1 before the greater-than comparison.
                codigos.AddRange(loadMMXDataDoubleWords("loop1", 5, "mm0"));
                codigos.AddRange(loadMMXDataDoubleWords("loop2", 6, "mm1"));
                codigos.Add("PCMPGTD mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataDoubleWords("mm0", 255), "PCMPGTD");

                /**
                * Teste para PCMPGTB - Comparação de byte maior que
                */
                codigos.Clear();
                codigos.AddRange(loadMMXDataBytes("loop1", 5, "mm0"));
                codigos.AddRange(loadMMXDataBytes("loop2", 6, "mm1"));
                codigos.Add("PCMPGTB mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 255), "PCMPGTB");

                /**
                * Teste de igualdade de WORD
                */
                codigos.Clear();
                // Equal inputs, 5 and 5 in word 0, so the equality comparison has a matching pair
                // to report.
                codigos.AddRange(loadMMXDataWords("loop1", 5, "mm0"));
                codigos.AddRange(loadMMXDataWords("loop2", 5, "mm1"));
                codigos.Add("PCMPEQW mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataWords("mm0", 255), "PCMPEQD");

                /**
                * Teste para igualdade de  DWORD
                */
                codigos.Clear();
                codigos.AddRange(loadMMXDataDoubleWords("loop1", 5, "mm0"));
                codigos.AddRange(loadMMXDataDoubleWords("loop2", 5, "mm1"));
                codigos.Add("PCMPEQD mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataDoubleWords("mm0", 255), "PCMPEQD");

                /**
               * Teste para PCMPEQD - Comparação de DWORD
               */
                codigos.Clear();
                codigos.AddRange(loadMMXDataDoubleWords("loop1", 5, "mm0"));
                codigos.AddRange(loadMMXDataDoubleWords("loop2", 5, "mm1"));
                codigos.Add("PCMPEQD mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(ValidateDataDoubleWords("mm0", 255), "PCMPEQD");

                /**
               * Teste para PCMPEQB - Comparação de Byte
               */
                codigos.Clear();
                // All eight bytes hold 3 in both registers, and validateDataBytes requires 255 in
                // every one of them.
                codigos.AddRange(loadMMXDataBytes("loop1", 3, "mm0"));
                codigos.AddRange(loadMMXDataBytes("loop2", 3, "mm1"));
                codigos.Add("PCMPEQB mm0,mm1");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(validateDataBytes("mm0", 255), "PCMPEQB");
            }

            /// <summary>
            /// The logic tests fill every byte lane directly with loadAllBytesPack after
            /// InitMaquinaVirtual, so each listing holds only the logic instructions themselves.
            /// </summary>
            public void TestesInstrucoesLogicasMMX(AssercaoSuiteClasse assercao)
            {
                List<String> codigos = new List<string>();

                /**
                * POR - Teste para operação OU
                */
                VM.Inst().InitMaquinaVirtual();
                // Clear on a list that is still empty has no effect; the later blocks allocate new
                // lists instead.
                codigos.Clear();
                // Worked: 1 OR 3 is 0b01 | 0b11 = 3, expected in every byte.
                loadAllBytesPack("mm0", 1);
                loadAllBytesPack("mm1", 3);
                codigos.Add("POR mm0,mm1");
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(validateDataBytes("mm0", 3), "POR");

                codigos = new List<string>();
                /**
                 * PAND - Teste para operação E
                 */
                VM.Inst().InitMaquinaVirtual();
                // 1 AND 3 is 0b01 & 0b11 = 1, expected in every byte.
                loadAllBytesPack("mm0", 1);
                loadAllBytesPack("mm1", 3);
                codigos.Add("PAND mm0,mm1");
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(validateDataBytes("mm0", 1), "PAND");

                /**
                 * PXOR - Teste para operação XOR
                 */
                codigos = new List<string>();
                VM.Inst().InitMaquinaVirtual();
                loadAllBytesPack("mm0", 1);
                loadAllBytesPack("mm1", 1);
                // The listing runs PAND and then PXOR on the same pair: with 1 in every byte of
                // both, PAND leaves 1, then 1 XOR 1 = 0, the value checked.
                codigos.Add("PAND mm0,mm1");
                codigos.Add("PXOR mm0,mm1");
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(validateDataBytes("mm0", 0), "PXOR");

                /**
                 * PANDN - Teste para operação E Negada
                 */
                codigos = new List<string>();
                VM.Inst().InitMaquinaVirtual();
                // Under the x86 PANDN rule, (NOT destination) AND source, a destination of 0 and a
                // source of 1 give 1 in every byte, which the check expects.
                loadAllBytesPack("mm0", 0);
                loadAllBytesPack("mm1", 1);
                codigos.Add("PANDN mm0,mm1");
                VM.Inst().Parser(codigos.ToArray());
                VM.Inst().Run();
                assercao.IsTrue(validateDataBytes("mm0", 1), "PANDN");
            }

            /// <summary>
            /// Looks the register up by name through the VM and returns false at the first dword
            /// that differs; the loop bound of 1 means only dword index 0 is compared.
            /// </summary>
            private bool ValidateDataDoubleWords(string nameRegister, int valueExpected)
            {
                for (int i = 0; i < 1; i++)
                {
                    if (VM.Inst().GetRegisterByName(nameRegister).GetDWord(i) != valueExpected)
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Same pattern for words: only word index 0 is compared, so words 1 to 3 do not affect
            /// the result.
            /// </summary>
            private bool ValidateDataWords(string nameRegister, int valueExpected)
            {
                for (int i = 0; i < 1; i++)
                {
                    if (VM.Inst().GetRegisterByName(nameRegister).GetWord(i) != valueExpected)
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Unlike the word and dword checks, this one walks entries 0 through 7 of the
            /// register's pack array, so every byte lane must hold the expected value.
            /// </summary>
            private bool validateDataBytes(string nameRegister, int valueExpected)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (VM.Inst().GetRegisterByName(nameRegister).pack[i] != valueExpected)
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// DI starts at 0, AX holds the value and CX = 4; the label sits on the SETWordMMX line
            /// itself, so LOOP decrements CX and jumps back to that line while CX is nonzero,
            /// giving four passes with DI 0, 1, 2, 3 and never repeating the MOV setup.
            /// </summary>
            private List<String> loadMMXDataAllWords(string loopName,int valorByteTeste, string nameRegisterMMX)
            {
                List<String> codigosASM = new List<string>()
                {
                    "MOV DI,0",
                    "MOV AX,"+valorByteTeste.ToString(),
                    "MOV CX,4",
                    loopName+": SETWordMMX "+nameRegisterMMX.ToString()+", AX",
                    "INC DI",
                    "LOOP "+loopName,
                };

                return codigosASM;
            }

            /// <summary>
            /// Same loop shape as the all-words loader, with SETDwordMMX and CX = 2, so the body
            /// runs twice with DI 0 then 1.
            /// </summary>
            private List<String> loadMMXDataAllDoubleWords(string loopName, int valorByteTeste, string nameRegisterMMX)
            {
                List<String> codigosASM = new List<string>()
                {
                    "MOV DI,0",
                    "MOV AX,"+valorByteTeste.ToString(),
                    "MOV CX,2",
                    loopName+": SETDwordMMX "+nameRegisterMMX.ToString()+", AX",
                    "INC DI",
                    "LOOP "+loopName,
                };

                return codigosASM;
            }

            /// <summary>
            /// Writes the same byte into every index below qtdBytesPack directly in C#, bypassing
            /// the parser; the byte parameter limits values to 0 through 255.
            /// </summary>
            private void loadAllBytesPack(string nameRegister, byte data)
            {
                Register rMMX = VM.Inst().GetRegisterByName(nameRegister);
                for(int i = 0; i < rMMX.qtdBytesPack; i++)
                {
                    rMMX.SetByte(i, data);
                }
            }

            /// <summary>
            /// Uses AH, the high byte of AX, as the value register and CX = 8 for eight passes with
            /// DI from 0 to 7; the int is written into the text unchanged, so -1 becomes "MOV
            /// AH,-1" and its narrowing is left to the VM's MOV.
            /// </summary>
            private List<String> loadMMXDataBytes(string loopName,int valorByteTeste, string nameRegisterMMX)
            {
                List<String> codigosASM = new List<string>()
                    {
                        "MOV DI,0",
                        "MOV AH,"+valorByteTeste.ToString(),
                        "MOV CX,8",
                        loopName+": SETByteMMX "+nameRegisterMMX.ToString()+", AH",
                        "INC DI",
                        "LOOP "+loopName,
                    };

                return codigosASM;
            }

            /// <summary>
            /// CX = 1 gives a single pass with DI = 0: SETWordMMX runs, INC DI makes DI 1, and LOOP
            /// decrements CX to 0 and falls through.
            /// </summary>
            private List<String> loadMMXDataWords(string loopName, int valorByteTeste, string nameRegisterMMX)
            {
                List<String> codigosASM = new List<string>()
               {
                   "MOV DI,0",
                   "MOV AX,"+valorByteTeste.ToString(),
                   "MOV CX,1",
                   loopName+": SETWordMMX "+nameRegisterMMX.ToString()+", AX",
                   "INC DI",
                   "LOOP "+loopName,
               };

                return codigosASM;
            }

            /// <summary>
            /// Direct C# fill of every dword lane below qtdDWordsPack with the same value, with no
            /// listing involved.
            /// </summary>
            private void SetDwords(string nameRegisterMMX,int valorDwordTest)
            {
                Register r = VM.Inst().GetRegisterByName(nameRegisterMMX);
                for (int i = 0; i < r.qtdDWordsPack; i++)
                {
                    r.SetDWord(i, valorDwordTest);
                }
            }

            /// <summary>
            /// Direct C# fill of every word lane below qtdWordsPack; the PMULHW block uses it to
            /// set both operands.
            /// </summary>
            private void SetWords(string nameRegisterMMX, int valorDwordTest)
            {
                Register r = VM.Inst().GetRegisterByName(nameRegisterMMX);
                for (int i = 0; i < r.qtdWordsPack; i++)
                {
                    r.SetWord(i, valorDwordTest);
                }
            }

            /// <summary>
            /// Single-pass dword loader: CX = 1 and DI = 0, so only dword lane 0 receives the
            /// value, which is carried through AX.
            /// </summary>
            private List<String> loadMMXDataDoubleWords(string loopName, int valorDwordTest, string nameRegisterMMX)
            {
                List<String> codigosASM = new List<string>()
                {
                    "MOV DI,0",
                    "MOV AX,"+valorDwordTest.ToString(),
                    "MOV CX,1",
                    loopName+": SETDwordMMX "+nameRegisterMMX.ToString()+", AX",
                    "INC DI",
                    "LOOP "+loopName,
                };

                return codigosASM;
            }

            /// <summary>
            /// SetMemory runs as soon as this helper is called, before any listing executes; the
            /// returned lines declare two dq data labels, load their addresses into BX and DX with
            /// LEA, and move each qword into mm0 and mm1 with MOVQ.
            /// </summary>
            private List<String> loadRegisterMMXWithMemoryAcess()
            {
                VM.Inst().SetMemory(0, 1, 64);

                List<String> codigosASM = new List<string>()
                {
                    /**
                     * AREA DE DADOS
                     */
                    "operando1: dq 1",
                    "operando2: dq 2",
                    "LEA BX, operando1",
                    "LEA DX, operando2",
                    "MOVQ mm0, qword ptr[BX]",
                    "MOVQ mm1, qword ptr[DX]"
                };

                return codigosASM;
            }

            /// <summary>
            /// Initializes the VM and parses a single MOVQ whose source is a qword memory operand
            /// at address 0.
            /// </summary>
            public void TesteMovimentacaoDeDados(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOVQ mm0, qword ptr[0]" });
            }
        }
    }
}
