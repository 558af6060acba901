/*
 * Turns a branch or loop mnemonic plus a label name into an instruction object appended to the
 * program, and defines the CX-counted LOOP family those mnemonics produce. Parser resolves the
 * label first, then a switch picks the class. The REP and J* classes receive the Label itself,
 * CALL receives its address and name, and the LOOP family receives the IP value at parse time plus
 * the label address. At run time each loop instruction decrements CX and, when its test passes,
 * sets IP and IPCounter to the target minus one. A nested suite runs whole programs through
 * VM.Inst() to check the loops and to print CMP flags.
 */
using parser;
using ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais.Jumpers.Loops;
using ProjetoEstudosAssembly.Main.Jumpers;
using System;
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais.Jumpers
{
    /// <summary>
    /// loop com contador em CX ,salta se CX<>0 e flag zero=1
    /// </summary>
    public class LOOPE : Instrucao
    {
        /// <summary>
        /// This holds the IP value the parser had when it built this instruction. Execute acts only
        /// while IP equals it.
        /// </summary>
        private long addressLOOP;
        /// <summary>
        /// This is the label address to return to. A jump stores it minus one in both IP and
        /// IPCounter.
        /// </summary>
        private long addressBegin;
        public LOOPE(long addressLOOP, long addressBEGIN) :base("LOOPE", "loop com contador em CX ,salta se CX<>0 e flag carry=1")
        {
            addressBegin = addressBEGIN;
            this.addressLOOP = addressLOOP;

        }

        public override void Execute()
        {
            // Unlike the plain LOOP, nothing happens, CX included, when IP differs from
            // addressLOOP at run time.
            if (VM.Inst().IP.valor == addressLOOP)
            {
                VM.Inst().CX.valor -= 1;
                // The test is != 0, not > 0. A CX of 0 on entry becomes -1, and the loop keeps
                // jumping for as long as ZF stays 1.
                if (VM.Inst().CX.valor != 0)
                {
                    // ZF is read only after CX has been decremented, so a pass that fails the ZF
                    // test still costs one count.
                    if(FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO)== 1)
                    {
                        VM.Inst().IP.valor = addressBegin - 1;
                        VM.Inst().IPCounter = addressBegin - 1;
                    }
                }
            }

        }
    }


    /// <summary>
    /// loop com contador em CX ,salta se CX<>0 e flag zero = 0
    /// </summary>
    public class LOOPNE : Instrucao
    {
        private long addressLOOP;
        private long addressBegin;

        public LOOPNE(long addressLOOP, long addressBEGIN) : base("LOOPNE", "loop com contador em CX ,salta se CX<>0 e flag carry=0")
        {
            addressBegin = addressBEGIN;
            this.addressLOOP = addressLOOP;


        }

        public override void Execute()
        {
            // Same addressLOOP gate as LOOPE, but the jump is taken when ZF is 0 instead of 1.
            if (VM.Inst().IP.valor == addressLOOP)
            {
                VM.Inst().CX.valor -= 1;
                // Example: CX 1 before the pass becomes 0 here, so there is no jump whatever ZF
                // holds. That is why the LOOPNE test expects AX 1.
                if (VM.Inst().CX.valor != 0)
                {
                    if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 0)
                    {
                        VM.Inst().IP.valor = addressBegin - 1;
                        VM.Inst().IPCounter = addressBegin - 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// loop com contador em CX ,salta se CX<>0 e flag = 0
    /// </summary>
    public class LOOPNZ : Instrucao
    {
        private long addressLOOP;
        private long addressBegin;


        public LOOPNZ(long addressLOOP, long addressBEGIN) : base("LOOPNZ", "loop com contador em CX ,salta se CX<>0 e flag carry=0")
        {
            addressBegin = addressBEGIN;
            this.addressLOOP = addressLOOP;


        }

        /// <summary>
        /// Same steps as LOOPNE: addressLOOP gate, CX decrement, and a jump when CX is not 0 and ZF
        /// is 0.
        /// </summary>
        public override void Execute()
        {
            if (VM.Inst().IP.valor == addressLOOP)
            {
                VM.Inst().CX.valor -= 1;
                if (VM.Inst().CX.valor != 0)
                {
                    if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 0)
                    {
                        VM.Inst().IP.valor = addressBegin - 1;
                        VM.Inst().IPCounter = addressBegin - 1;
                    }
                }
            }
        }
    }


    /// <summary>
    /// loop com contador em CX ,salta se CX<>0 e flag zero=1
    /// </summary>
    public class LOOPZ : Instrucao
    {
        private long addressLOOP;
        private long addressBegin;
        public LOOPZ(long addressLOOP, long addressBEGIN) : base("LOOPZ", "loop com contador em CX ,salta se CX<>0 e flag carry=1")
        {
            addressBegin = addressBEGIN;
            this.addressLOOP = addressLOOP;

        }

        /// <summary>
        /// Same steps as LOOPE: addressLOOP gate, CX decrement, and a jump when CX is not 0 and ZF
        /// is 1.
        /// </summary>
        public override void Execute()
        {
            if (VM.Inst().IP.valor == addressLOOP)
            {
                VM.Inst().CX.valor -= 1;
                if (VM.Inst().CX.valor != 0)
                {
                    if (FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO) == 1)
                    {
                        VM.Inst().IP.valor = addressBegin - 1;
                        VM.Inst().IPCounter = addressBegin - 1;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Holds no state. Parser only appends to the list it is given.
    /// </summary>
    public class ParserJumpersCondicionais
    {
        /// <summary>
        /// Returns true when one instruction was appended. Returns false otherwise, leaving
        /// codeInstr unchanged. IP is read only by the LOOP, LOOPE/LOOPZ and LOOPNE/LOOPNZ cases.
        /// </summary>
        public static bool Parser(List<Instrucao> codeInstr, string nomeInstrucao, string nomelabel, List<Label> labels, Register IP)
        {
            // FindIndex returns the first label with a matching name, so a duplicate name resolves
            // to the earliest entry. An unknown label fails here even when the mnemonic is valid.
            int index = labels.FindIndex(k => k.name == nomelabel);
            if (index < 0)
            {
                return false;
            }
            // Mnemonics match by exact, case-sensitive string comparison. A name with no case here
            // falls through to the final return false.
            switch (nomeInstrucao)
            {
                //instrucoes de string 
                case "REP":
                    {
                        // The REP cases pass the Label object, and their Execute reads
                        // labelToJump.ipAdress each time it jumps.
                        codeInstr.Add(new REP(labels[index]));
                        return true;
                    }

                
                case "REPE":
                    {
                        codeInstr.Add(new REPE(labels[index]));
                        return true;
                    }

                case "REPNE":
                    {
                        codeInstr.Add(new REPNE(labels[index]));
                        return true;

                    }

                case "REPZ":
                    {
                        codeInstr.Add(new REPZ(labels[index]));

                        return true;
                    }

                case "REPNZ":
                    {
                        codeInstr.Add(new REPNZ(labels[index]));
                        return true;

                    }

                //jumpers
                case "CALL":
                    {
                        // CALL receives the label address as it stands now, plus the label name.
                        codeInstr.Add(new CALL(labels[index].ipAdress,nomelabel));
                        return true;
                    }
                //LOOP INSTRUCTION
                case "LOOP":
                    {
                        // (long)IP.valor captures the IP at parse time as addressLOOP. ipAdress is
                        // passed as a long, so later changes to the label's address do not reach
                        // this instruction.
                        codeInstr.Add(new LOOP((long)IP.valor, labels[index].ipAdress));
                        return true;
                    }


                //jumpers loopers condicionais
                //LOOPE e LOOPZ sao as mesmas funções
                case "LOOPE":
                // Both mnemonics build a LOOPE, which jumps on ZF 1. LOOPNE and LOOPNZ below
                // likewise both build a LOOPNE.
                case "LOOPZ":
                    {
                        codeInstr.Add(new LOOPE((long)IP.valor, labels[index].ipAdress));
                        return true;

                    }

                case "LOOPNE":
                case "LOOPNZ":
                    {
                        codeInstr.Add(new LOOPNE((long)IP.valor, labels[index].ipAdress));
                        return true;

                    }


                // JUMP and every conditional jump case below receive the Label object.
                case "JUMP":
                    {
                        codeInstr.Add(new JUMP(labels[index]));
                        return true;

                    }

                case "JZ":
                    {
                        codeInstr.Add(new JZ(labels[index]));

                        return true;
                    }
                case "JNZ":
                    {
                        codeInstr.Add(new JNZ(labels[index]));

                        return true;
                    }

                //igual a zero
                case "JE":
                    {
                        codeInstr.Add(new JE(labels[index]));

                        return true;
                    }
                case "JG":
                    {
                        codeInstr.Add(new JG(labels[index]));

                        return true;
                    }
                case "JL":
                   {
                       codeInstr.Add(new JL(labels[index]));
                       return true;

                    }

                //Identificar se um número é NEGATIVO
                case "JS":
                    {
                        codeInstr.Add(new JS(labels[index]));
                        return true;

                    }

                //Identificar se um número é POSITIVO
                case "JNS":
                    {
                        codeInstr.Add(new JNS(labels[index]));
                        return true;

                    }

                //há o transbordo 
                //achar carry 
                case "JC":
                    {
                        codeInstr.Add(new JC(labels[index]));

                        return true;

                    }

                //se carry for 0 entao pula
                //não tem transbordo
                case "JNC":
                    {
                        codeInstr.Add(new JNC(labels[index]));

                        return true;
                    }



                // Ocorre um Overflow
                case "JO":
                    {
                        codeInstr.Add(new JO(labels[index]));
                        return true;


                    }

                // Não ocorre Overflow
                case "JNO":
                    {
                        codeInstr.Add(new JNO(labels[index]));

                        return true;

                    }



                case "JP":
                    {
                        codeInstr.Add(new JP(labels[index]));

                        return true;

                    }


                case "JNP":
                    {
                        codeInstr.Add(new JNP(labels[index]));

                        return true;

                    }
                case "JNE":
                    codeInstr.Add(new JNE(labels[index]));
                    return true;
                case "JAE":
                    codeInstr.Add(new JAE(labels[index]));
                    return true;
                case "JB":
                    codeInstr.Add(new JB(labels[index]));
                    return true;
                case "JNAE":
                    codeInstr.Add(new JNAE(labels[index]));
                    return true;
                case "JNB":
                    codeInstr.Add(new JNB(labels[index]));
                    return true;
                case "JLE":
                    codeInstr.Add(new JLE(labels[index]));
                    return true;
                case "JNG":
                    codeInstr.Add(new JNG(labels[index]));
                    return true;
                case "JNGE":
                    codeInstr.Add(new JNGE(labels[index]));
                    return true;
                case "JNLE":
                    codeInstr.Add(new JNLE(labels[index]));
                    return true;
                case "JPE":
                    codeInstr.Add(new JPE(labels[index]));
                    return true;
                case "JPO":
                    codeInstr.Add(new JPO(labels[index]));
                    return true;






            }

            // Reached when the label exists but the mnemonic matches no case.
            return false;
        }
       

        /// <summary>
        /// Every scenario calls InitMaquinaVirtual before seeding memory and parsing, because all
        /// of them drive the shared VM.Inst() instance.
        /// </summary>
        public class Testes : SuiteClasseTestes
        {
            public Testes() : base("testes para instrucoes condicionais, e jumpers condicionais")
            {

            }

            /// <summary>
            /// Each block puts 0 at memory 1000 and 2 at memory 1002 and loads them into AX and CX.
            /// It then expects AX 2, which means exactly one jump back: the INC runs once on the
            /// first pass and once more after that jump, and the second decrement takes CX to 0.
            /// </summary>
            public  void TesteREP_REPE_REPZ_REPNE_REPNZ(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();

                VM.memory[1000] = 0;
                VM.memory[1002] = 2;

                //verificando se o loop eh parado enquanto nao for zero
                VM.Inst().Parser(new string[]{

                    "MOV AX,[1000]",
                    "MOV CX,[1002]",
                    "loopPrint: INC AX",
                    "CLZ",
                    "MOV DX,6",
                    "REPNZ loopPrint"
                });
                // Run executes the parsed program; the assertion then reads AX straight from the
                // VM.
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 2, "REPZ instruction");


                VM.Inst().InitMaquinaVirtual();

                VM.memory[1000] = 0;
                VM.memory[1002] = 2;

                VM.Inst().Parser(new string[]{

                    "MOV AX,[1000]",
                    "MOV CX,[1002]",
                    "loopPrint: INC AX",
                    "STZ",
                    "MOV DX,6",
                    "REPZ loopPrint"
                });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 2, "REPZ instruction");




                VM.Inst().InitMaquinaVirtual();

                VM.memory[1000] = 0;
                VM.memory[1002] = 2;

                VM.Inst().Parser(new string[]{

                    "MOV AX,[1000]",
                    "MOV CX,[1002]",
                    "loopPrint: INC AX",
                    "CLZ",
                    "MOV DX,6",
                    "REPNE loopPrint"
                });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 2, "REPNE instruction");



                VM.Inst().InitMaquinaVirtual();

                VM.memory[1000] = 0;
                VM.memory[1002] = 2;

                VM.Inst().Parser(new string[]{

                    "MOV AX,[1000]",
                    "MOV CX,[1002]",
                    "loopPrint: INC AX",
                    "STZ",
                    "MOV DX,6",
                    "REPE loopPrint"
                });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 2, "REPE instruction");


                VM.Inst().InitMaquinaVirtual();

                VM.memory[1000] = 0;
                VM.memory[1002] = 2;

                VM.Inst().Parser(new string[]{

                    "MOV AX,[1000]",
                    "MOV CX,[1002]",
                    "loopPrint: INC AX",
                    "MOV DX,6",
                    "REP loopPrint"
                });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 2, "REP instruction");


            }





            /// <summary>
            /// LOOP with CX 2 expects AX 2. LOOPNE and LOOPE start with CX 1, which the first
            /// decrement turns to 0, so both expect the body to run once and AX to be 1.
            /// </summary>
            public void TesteLOOPE_LOOPNE_LOOPZ_LOOPNZ(AssercaoSuiteClasse assercao)
            {

                VM.Inst().InitMaquinaVirtual();

                VM.memory[1000] = 0;
                VM.memory[1002] = 2;
                VM.Inst().Parser(new string[]{
                  "MOV AX,[1000]",
                  "MOV CX,[1002]",
                  "loopPrint: INC AX",
                  "MOV DX,6",
                  "LOOP loopPrint"
                });

                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 2, "LOOP INSTRUCAO");




                // These scenarios set AX and CX with immediates instead of seeding memory first.
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[]{

                    "MOV AX,0",
                    "MOV CX,1",
                    "loopPrint: INC AX",
                    "LOOPNE loopPrint"
                });

                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 1, "LOOPNE");


                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[]{

                    "MOV AX,0",
                    "MOV CX,1",
                    "loopPrint: INC AX",
                    "LOOPE loopPrint"
                });
                VM.Inst().Run();
                assercao.IsTrue(VM.Inst().AX.valor == 1, "LOOPE");




            }

            /// <summary>
            /// No assertion is made here. The three programs are only parsed and run, and each
            /// jumps back to the print label when its condition holds.
            /// </summary>
            public void TestesJumpersCondicionais(AssercaoSuiteClasse assercao)
            {
               VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[]{
                    "print: MOV AX,1",
                    "CMP AX,0",
                    "JG print",




                });
                 VM.Inst().Run();


                //jump e overflow com 129
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[]{
                    "print: MOV AH,0",
                    "MOV AL,129",
                    "SUB AH,AL",
                    "JNO print",

                });
                VM.Inst().Run();

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[]{
                    "print: MOV AH,1",
                    "MOV AL,255",
                    "ADD AH,AL",
                    "JNC print",

                });
                VM.Inst().Run();



            }

            /// <summary>
            /// Compares AX 50 with memory at 1000 and then at 1002 and prints the flags after each
            /// run. The results are read from the console and not asserted.
            /// </summary>
            public  void TestesInstrucaoCMP(AssercaoSuiteClasse assercao)
            {


                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 50;
                VM.memory[1002] = 10;
                // AX is set after InitMaquinaVirtual and before Run, so the value set here is what
                // CMP sees.
                VM.Inst().AX.valor = 50;

                VM.Inst().Parser(new string[]{
                    "CMP AX,[1000]",
                });

                VM.Inst().Run();

                FlagsConfig.PrintFlags();


                Console.WriteLine("PRESS ENTER TO END THIS TEST");
                Console.WriteLine("");



                VM.Inst().InitMaquinaVirtual();

                VM.memory[1002] = 10;
                VM.Inst().AX.valor = 50;
                VM.Inst().Parser(new string[]{
                    "CMP AX,[1002]",
                });


                VM.Inst().Run();


                FlagsConfig.PrintFlags();



                Console.WriteLine("PRESS ENTER TO END THIS TEST");
                // Blocks until Enter is typed, so this test needs someone at the console.
                Console.ReadLine();

            }
        }




    }



    /// <summary>
    /// Plain LOOP. Unlike the conditional loop classes above, it ignores addressLOOP and acts on
    /// every execution.
    /// </summary>
    public class LOOP : Instrucao
    {
        private long addressLOOP;
        private long addressBegin;
        public LOOP(long addressLOOP, long addressBEGIN) : base("LOOP", "loop com contador em CX, se CX!=0 salta para o label, se CX=0 termina o loop" )
        {
            addressBegin = addressBEGIN;
            this.addressLOOP = addressLOOP;
            
        }

        public override void Execute()
        {
            VM.Inst().CX.valor = VM.Inst().CX.valor - 1;
            // The test is > 0, so a CX of 0 or below on entry ends the loop after one pass. With
            // CX 2 the body runs twice.
            if (VM.Inst().CX.valor > 0)
            {
                VM.Inst().IP.valor = addressBegin - 1;
                VM.Inst().IPCounter = addressBegin - 1;
            }

        }

        /// <summary>
        /// Shows only the target address, for example "LOOP  12" for addressBegin 12; the two
        /// spaces come from the literal.
        /// </summary>
        public override string ToString()
        {
            string arg = "LOOP  ";

            arg += addressBegin.ToString();
            return arg;
        }
    }
}
