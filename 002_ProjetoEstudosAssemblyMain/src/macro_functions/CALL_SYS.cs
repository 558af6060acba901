/*
 * Parses a CALL_SYS source line into a routine name and a list of operand registers, then at run
 * time passes those registers to a delegate looked up by name in a static table. The table is
 * filled the first time any CALL_SYS is constructed. Each entry fixes how many registers its
 * routine takes, and the constructor checks that count. The definition class pairs each name with
 * its delegate and operand count. A separate static helper class decodes text and numbers from
 * VM.memory at the address a register holds.
 */
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProjetoEstudosAssembly.Main.macro_functions
{
    /// <summary>
    /// One table entry: a routine name matched exactly against the source text, the delegate
    /// CALL_SYS invokes, and the number of registers the source line must supply.
    /// </summary>
    public class FUNCAO_CALLSYS_DEFINITION
    {

        public string name;
        public functionCallSYS def_fnc;

        /// <summary>
        /// Checked only while a CALL_SYS line is parsed; Execute passes whatever registers were
        /// stored without looking at this value.
        /// </summary>
        public int quantityParams = 0;

        public FUNCAO_CALLSYS_DEFINITION(string nome, functionCallSYS defFunction, int numberParameters)
        {
            name = nome;
            def_fnc = defFunction;
            quantityParams = numberParameters;
               
        }

        /// <summary>
        /// Routines receive the operand registers as one array, in the order they appear in the
        /// source line.
        /// </summary>
        public delegate void functionCallSYS(params Register[] regs);
      
        
    }

    /// <summary>
    /// Helpers that treat a register's value as a memory address and decode what is stored there; a
    /// null register gives a neutral result instead of a read.
    /// </summary>
    public class UtilFunctionsAUXtoCall_SYSFunctions
    {
           
        /// <summary>
        /// Reads a string starting at the address held in regText, character by character from
        /// VM.memory.
        /// </summary>
        public static string ExtractTextParameter(Register regText)
        {
            char quote = '"';
            string retorno = "";
            // A null register gives null, while a string that ends at its first byte gives an
            // empty result.
            if (regText == null) return null;
            

            var pos = regText.valor;

            // A leading double quote is skipped so that quoted literals come back without it.
            char c = (char)VM.memory[(long)pos];
            if(c == quote)
            {
                 pos++;
            } 
             
            if (regText != null)
            {
              
                // Copying stops at a 0x00 or 0xFF byte, at the last memory index, or at the first
                // double quote, which is consumed but not appended; example: bytes '"', 'H', 'i',
                // '"' give Hi.
                while(( VM.memory[(long)pos] != 0x00 && VM.memory[(long)pos] != 0xFF) 
                    && (pos < VM.memory.Length-1))
                {
                    c = (char)VM.memory[(long)pos++];
                    if(c == quote)
                    {
                        break;
                    }
                    retorno = retorno + c;
                }
                   
            }
 
            return retorno;

        }
        /// <summary>
        /// Null gives 0; otherwise the bytes at the register's address are decoded by
        /// Utils.FromMemoryToNumberDOUBLE.
        /// </summary>
        public static double ExtractDoubleNumberInMemory(Register reg)
        {
            if (reg == null) return 0;
            return Utils.FromMemoryToNumberDOUBLE((long)reg.valor);    
        }

        /// <summary>
        /// Null gives '\0'; otherwise the value Utils reads at the register's address is cast to
        /// char, so only codes 0 to 255 can come out.
        /// </summary>
        public static char ExtractCharNumberInMemory(Register reg)
        {
            if (reg == null) return '\0';
            return (char)Utils.FromMemoryToByteUNSIGNED((long)reg.valor);
        }

        /// <summary>
        /// Same read as the char helper, returned as a byte; null gives 0.
        /// </summary>
        public static byte ExtractNumber8BtisInMemory(Register reg)
        {
            if (reg == null) return 0;
            return (byte)Utils.FromMemoryToByteUNSIGNED((long)reg.valor);
        }

        /// <summary>
        /// Null gives 0; otherwise the address held in the register goes straight to
        /// Utils.FromMemoryToNumberFloat without the cast to long the other helpers apply.
        /// </summary>
        public static float ExtractFloatNumberInMemory(Register regAdress)
        {
            if (regAdress == null) return 0;
        
            return Utils.FromMemoryToNumberFloat(regAdress.valor);

        }

        /// <summary>
        /// Same read as ExtractNumber8BtisInMemory, but as an instance method it needs an object of
        /// this class to be called.
        /// </summary>
        public byte ExtractByteInMemory(Register regAdress)
        {
            if (regAdress == null) return 0;

            return (byte)Utils.FromMemoryToByteUNSIGNED((long)regAdress.valor);
        }


        public static int ExtractIntegerInMemory(Register regAdress)
        {
            if (regAdress == null) return 0;

            // Reads a double word in two's complement, so the upper half of the range comes back
            // negative.
            return (int)Utils.FromMemoryToDWordSigned((long)regAdress.valor);
        }

        public static short ExtractWordInMemory(Register regAdress)
        {
            if (regAdress == null) return 0;
            // Reads a word in two's complement, so values from 0x8000 upward come back negative.
            return (short)Utils.FromMemoryToWordSigned((long)regAdress.valor);
        }

    }

    /// <summary>
    /// Instruction that binds one predefined routine and its operand registers while the line is
    /// parsed, so that Execute only has to call the delegate.
    /// </summary>
    public class CALL_SYS : Instrucao
    {

        /// <summary>
        /// Operand registers resolved at parse time, in source order; Execute hands them to the
        /// routine as an array.
        /// </summary>
        private List<Register> regs_parms = new List<Register>();
        
        /// <summary>
        /// Shared by every CALL_SYS instance; filled once by BuildFuncionsCall and only read
        /// afterwards.
        /// </summary>
        private static List<FUNCAO_CALLSYS_DEFINITION> FUNCAOs = new List<FUNCAO_CALLSYS_DEFINITION>();


        /// <summary>
        /// Set only after the name is confirmed in the table, so a line that does not start with
        /// CALL_SYS leaves it at its initial value.
        /// </summary>
        private string nomeFuncaoPreDefinida = "";
        public CALL_SYS(string str_instruction) : base("CALL_SYS", "SUB-ROTINAS pre-definidas")
        {
            // Must run before the lookups below, since the table starts empty and is filled here
            // on the first construction.
            BuildFuncionsCall();
            try
            {
                

                // Example: "CALL_SYS writeTextPos(a, b, c)" splits into CALL_SYS, writeTextPos, a,
                // b, c, because empty pieces between separators are dropped.
                string[] words = str_instruction.Split(new string[]{",", " ", "(", ")" },  StringSplitOptions.RemoveEmptyEntries);


                if (words.Length >0 )
                {
                    // A first word other than CALL_SYS makes the constructor return with no
                    // routine name and no operands.
                    if (words[0] == "CALL_SYS")
                    {
                        try
                        {
                            // A line with no name makes words[1] throw, which the inner catch
                            // turns into its own exception.
                            string nomeFuncaoSistema = words[1];
                            if(words.Length > 2)
                            {
                                // Everything after the name is an operand; for the five-word
                                // example, GetRange(2, 3) takes a, b and c.
                                var strRegrs = words.ToList().GetRange(2, words.Length - 2).ToArray();
                                
                                for (int i = 0; i < strRegrs.Length; i++)
                                {
                                    
                                    Register r = VM.Inst().GetRegisterByName(strRegrs[i]);
                                    // An unknown register name aborts parsing; its message is
                                    // replaced by the catch blocks below.
                                    if (r == null)
                                    {
                                        throw new Exception("parameter: " + strRegrs[i] + " is not a register name");
                                    }
                                    regs_parms.Add(r);

                                }
                             
                                
                                // The loop only confirms that the name exists; Find then fetches
                                // the same first matching entry to read its operand count.
                                for (int i = 0; i < FUNCAOs.Count; i++)
                                {
                                    if ( nomeFuncaoSistema.Equals(FUNCAOs[i].name))
                                    {   
                                        nomeFuncaoPreDefinida = nomeFuncaoSistema;
                                           
                                        var fncBuilt = FUNCAOs.Find((FUNCAO_CALLSYS_DEFINITION k) => {
                                            return k.name == nomeFuncaoPreDefinida;
                                        });
                                            
                                        // Example: writeTextPos is registered with 3 operands, so
                                        // a line giving two registers throws here.
                                        if (regs_parms.Count != fncBuilt.quantityParams)
                                        {
                                            throw new Exception("number of parameters, expected:  "
                                                    + fncBuilt.quantityParams.ToString()
                                                    + ",  found in code: " + regs_parms.Count.ToString());
                                        }
                                        // Returning here skips the throw below, which is reached
                                        // by any name not found in the table.
                                        return;
                                    }
                                }
                                    
                                    
                                throw new Exception("call_sys name function not listed");
                             }
                            else
                            {
                                    // With no operands the name must be in the table as a routine
                                    // without parameters, as the operand branch checks.
                                    if (!FUNCAOs.Exists(k => k.name == nomeFuncaoSistema && k.quantityParams == 0))
                                    {
                                        // Example: "CALL_SYS cls" passes, while "CALL_SYS
                                        // writeText" with no operands fails, since writeText
                                        // expects 1.
                                        throw new Exception("call_sys name function not listed without parameters");
                                    }
                                    this.nomeFuncaoPreDefinida = nomeFuncaoSistema;
                            }
                               

                            }
                            catch
                            {
                                // Every exception from the block above, including the specific
                                // messages, ends here and is rethrown with this single message.
                                throw new Exception("instruction CALL_SYS without parameters");
                            }
                    }
                }
                   
             }
             catch
             {
                // The outer catch replaces that message again, so any parse failure after the
                // table is built reaches the caller with this text.
                throw new Exception("invalid parameters for this instruction CALL_SYS");
            }
                              
        }


        /// <summary>
        /// Rebuilds a readable form of the line; example: writeX with registers A and B gives
        /// "CALL_SYS  writeX( A , B )".
        /// </summary>
        public override string ToString()
        {
            if ( this.nomeFuncaoPreDefinida != null)
            {
                var retorno = "CALL_SYS  " +  nomeFuncaoPreDefinida;
                retorno += "(";
                if (this.regs_parms.Count > 0)
                {
                    for (int i = 0; i < this.regs_parms.Count; i++)
                    {
                        if (regs_parms[i] != null)
                        {
                            retorno += " " + regs_parms[i].Name + " ";
                            // Commas go only between names, not after the last one.
                            if(i < this.regs_parms.Count-1)
                            {
                                retorno += ",";
                            }    
                            
                        }
                    }
                }

                retorno += ")";
                return retorno;
            }
            else
            {
                return "CALL_SYS  ";
            }

        }

        /// <summary>
        /// The routine is looked up by name again on every run; if no entry matches, the
        /// instruction does nothing.
        /// </summary>
        public override void Execute()
        {
            var fncBuilt = FUNCAOs.Find((FUNCAO_CALLSYS_DEFINITION k) => {  return k.name == nomeFuncaoPreDefinida;  }) ;

            if(fncBuilt != null)
            {
                // Operands go in source order, so for writeTextPos(a, b, c) the routine sees a, b
                // and c as regs[0], regs[1] and regs[2].
                fncBuilt.def_fnc(regs_parms.ToArray());
            }   
        }


       /// <summary>
       /// Registers each routine name with its delegate and required operand count; the Count check
       /// makes later calls do nothing, so the table is built only once.
       /// </summary>
       public void BuildFuncionsCall()
       {
            if(FUNCAOs.Count == 0)
            {
                // Names are compared exactly and case-sensitively, so source lines must use this
                // spelling, such as call_helloWord.
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION("call_helloWord",
                    libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_HelloWorld, 0));

                ////PARAM 0: NOTHING
                 FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                     "promptEnter",
                     libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptENTERPause, 0));

                ////PARAM 1: PARAM
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                    "writeText",
                    libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintText, 1));

                 //PARAM 3: LOCALIZACAO: X= PARAM1 Y=PARAM2 ETEXTO=PARAM3
                  FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "writeTextPos",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintTextInLocation, 3));

                 //PARAM1: INTEGER
                     FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "writeInteger",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintInteger, 1));

                ////PARAM 1: WORD_INTEGER
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                    "writeWord",
                    libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintWord, 1));

                //PARAM 1: CHAR
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                    "writeChar",
                    libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintChar, 1));

                ////PARAM1: BYTE
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                "writeByte",
                libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintByte, 1));

                ////PARAM1: ADRESS_DOUBLE REGISTER
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                "writeDouble",
                libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintDouble, 1));

                //PARAM1: ADRESS_FLOAT REGISTER
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                "writeFloat",
                libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintFloat, 1));

                //PARAM1: TEXT
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                    "writeTextOneLine",
                    libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_write, 1));

                //PARAM0: NOTHING
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                    "breakline",
                    libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_BreakLine, 0));


                // Registered with zero operands, so lines must call setColor with no registers at
                // all.
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                    "setColor",
                    libraries.macro_functions.library_Call_SYS.functionsLibrary.CAllSYS_SetColor, 0));

                // Also takes no operands; passing any register makes the count check in the
                // constructor throw.
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                "writeRandomChar",
                    libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_WriteRandomChar, 0));

                ////PACK
                ////PARAM1: BYTE
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                "writeBytePack",
                libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintPackByte, 1));

                ////PARAM1: WORD
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "writeWordPack",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintPackWords, 1));

                ////PARAM1: DWORD
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "writeDwordPack",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintPackDWords, 1));

                //////PARAM1: QWORD
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                "writeQwordPack",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintPackQDWords, 1));

                //////PARAM1: FLOAT -> NUMERO INICIAL DO BLOCO DE ENDERECOS PARA IMPRIMIR E LER os valoers 
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "writeFloatPack",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintPackFloat, 1));

                //////PARAM1: DOUBLE
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "writeDoublePack",
                libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_PromptPrintPackDouble, 1));
                
                // random takes two operand registers and randomRange three; the constructor
                // rejects any other count.
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                "random",
                libraries.macro_functions.library_Call_SYS.functionsLibrary.GenerateAInteger, 2));


                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "randomRange",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.GenerateAIntegerBetweenLimits, 3));

                // randomDouble is registered with a single operand register.
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "randomDouble",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.GenerateADouble, 1));

                ////////PARAM1 -> FILENAME (PATH)
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                "openfile",
                libraries.macro_functions.library_Call_SYS.functionsLibrary.OpenFile, 1));

                ////PARAM0
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "closeFile",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.CloseFile, 0));

               ////PARAM2 -> (FileName, Texto para adicionar linha no arquivo)
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "appendFile",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.AppendFile, 2));

                // Each of the read routines below is registered with exactly one operand register.
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "readByte",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.ReadByte, 1));

                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                 "readChar",
                 libraries.macro_functions.library_Call_SYS.functionsLibrary.ReadChar, 1));

                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                    "readLine", 
                    libraries.macro_functions.library_Call_SYS.functionsLibrary.ReadLine, 1));

                FUNCAOs.Add (new FUNCAO_CALLSYS_DEFINITION(
                    "readLineNumber",
                    libraries.macro_functions.library_Call_SYS.functionsLibrary.ReadLineNumber, 1));

                ////PARAM0: nothing param
                FUNCAOs.Add (new FUNCAO_CALLSYS_DEFINITION(
                    "cls", 
                    libraries.macro_functions.library_Call_SYS.functionsLibrary.Cls, 0));

                /////PARAM 1: STRING_NUMBER, PARAM 2: GET_RESULT
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                "parseInt",
                libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_parserInt, 2));

                /////PARAM 1: STRING_NUMBER, PARAM 2: GET_RESULT
                FUNCAOs.Add(new FUNCAO_CALLSYS_DEFINITION(
                "parseInt16",
                libraries.macro_functions.library_Call_SYS.functionsLibrary.CallSYS_parserInt16Bits, 2));


            }
       }


    }
}
