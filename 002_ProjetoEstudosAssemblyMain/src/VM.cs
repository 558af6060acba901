/*
 * Turns lines of assembly-like text into a list of instruction objects and runs that list on one
 * shared machine state: named registers kept in lookup lists, plus static memory, stack, 8087
 * stack and flags. Inst hands out the single VM, and the steps go in order: InitMaquinaVirtual
 * clears program, labels, memory and registers; Parser compiles; Run executes. Parser takes out
 * macro blocks, trims the lines, lets GetAllLabels lay data into memory and strip labels, and
 * notes the lines with size keywords. It then compiles each remaining line: it picks an operand
 * width, resolves up to three operands through GetRegisterAndMemoryAcessMode, and offers the line
 * to label instructions, conditional jumps, a chain of instruction-family parsers, the
 * data-movement parser and a final switch. Run walks the compiled list with IP as the index, and
 * nested test suites drive the same singleton through these steps.
 */
using parser;
using ProjetoEstudosAssembly.libraries.macro_functions;
using ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais;
using ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais.Jumpers;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas;
using ProjetoEstudosAssembly.Main.Instrucoes_logicas;
using ProjetoEstudosAssembly.Main.Instrucoes_manipulacao_de_dados;
using ProjetoEstudosAssembly.Main.instrucoes_mmx;
using ProjetoEstudosAssembly.Main.instrucoes_sse1;
using ProjetoEstudosAssembly.Main.instrucoes_sse2;
using ProjetoEstudosAssembly.Main.instrucoes_sse4;
using ProjetoEstudosAssembly.Main.movimentacao_de_dados;
using ProjetoEstudosAssembly.Main.movimentacao_de_dados.movimentacao_condicional;
using ProjetoEstudosAssembly.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ProjetoEstudosAssembly.Main.instrucoes_com_flags;
using System.Media;
using ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes;


using ProjetoEstudosAssembly.Main.instrucoes_sse3;
using ProjetoEstudosAssembly.Main.instrucoes_8087;
using ExtendedNumerics;

namespace ProjetoEstudosAssembly.Main
{
    public class VM
    {
        /// <summary>
        /// Gives each temporary register made for a MOV immediate a unique name, "tmp0", "tmp1" and
        /// so on. It is static and InitMaquinaVirtual does not reset it, so the numbering keeps
        /// growing across compiled programs.
        /// </summary>
        public static int countRegistersAnonimo = 0;

        /// <summary>
        /// The one flags register, shared through the static field. It is also added to
        /// regsControle, so GetRegisterByName finds it under the name "flag", and
        /// InitMaquinaVirtual zeroes it.
        /// </summary>
        public static Register flags = new Register("flag", 16);
        /// <summary>
        /// The size here only holds until the VM is built. The constructor and InitMaquinaVirtual
        /// replace the array with QuantityMemory bytes. Data definitions are laid from address
        /// sectionDataAdress, which is 0.
        /// </summary>
        public static byte[] memory = new byte[10000];

        /// <summary>
        /// The constructor and InitMaquinaVirtual replace this with QuantityStack bytes, and they
        /// set SP to the last index of it.
        /// </summary>
        public static byte[] stack = new byte[10000];
        /// <summary>
        /// Replaced with QuantityStack8087 slots by the constructor and by InitMaquinaVirtual.
        /// </summary>
        public static Stack8087 stack8087 = new Stack8087(1000);

        /// <summary>
        /// The four 32-bit registers are handed to the 16- and 8-bit registers as parents when the
        /// constructor builds them. How a part reads or writes its parent's bits is left to
        /// Register.
        /// </summary>
        public Register EAX;
        public Register EBX;
        public Register ECX;
        public Register EDX;
        public Register AX;
        public Register BX;
        public Register CX;
        public Register DX;
        public Register AH;
        public Register BH;
        public Register CH;
        public Register DH;
        public Register AL;
        public Register BL;
        public Register CL;
        public Register DL;

        /// <summary>
        /// Index registers of 16 bits, with no parent register.
        /// </summary>
        public Register DI;
        public Register SI;

        /// <summary>
        /// During Run this is the index into codeInstr. During Parser it is set to the index that
        /// the line being compiled will get, which CALL and the LOOP forms record.
        /// </summary>
        public Register IP;
        /// <summary>
        /// Starts at QuantityStack - 1, which is 1999 for 2000 bytes, in both the constructor and
        /// InitMaquinaVirtual.
        /// </summary>
        public Register SP;

        /// <summary>
        /// Segment registers. They are read in the "[DS:SI]" and "[DS:SI+BX+4]" memory forms, where
        /// the first name is stored as regSegment.
        /// </summary>
        public Register CS;
        public Register DS;

        public Register ES;

        /// <summary>
        /// 64-bit registers, found by name through regsDeUsoGeral.
        /// </summary>
        public Register mm0;
        public Register mm1;
        public Register mm2;
        public Register mm3;
        public Register mm4;
        public Register mm5;
        public Register mm6;
        public Register mm7;


        /// <summary>
        /// 128-bit registers, found by name through regsDeUsoGeral.
        /// </summary>
        public Register xmm0;
        public Register xmm1;
        public Register xmm2;
        public Register xmm3;

        public Register xmm4;
        public Register xmm5;
        public Register xmm6;
        public Register xmm7;
        public Register xmm8;
        public Register xmm9;
        public Register xmm10;
        public Register xmm11;
        public Register xmm12;
        public Register xmm13;
        public Register xmm14;
        public Register xmm15;


        /// <summary>
        /// 256-bit registers. They are put in no list, so GetRegisterByName does not return them
        /// and InitMaquinaVirtual does not reset them.
        /// </summary>
        public Register ymm0;
        public Register ymm1;
        public Register ymm2;
        public Register ymm3;

        public Register ymm4;
        public Register ymm5;
        public Register ymm6;
        public Register ymm7;

        /// <summary>
        /// 80-bit registers named "ST(0)" to "ST(7)". They are added to regsDeUsoGeral, so an
        /// operand must be written with the parentheses to match.
        /// </summary>
        public Register8087 ST0;
        public Register8087 ST1;
        public Register8087 ST2;
        public Register8087 ST3;
        public Register8087 ST4;
        public Register8087 ST5;
        public Register8087 ST6;
        public Register8087 ST7;


        /// <summary>
        /// 100 registers of 32 bits, named "vars0" to "vars99". GetRegisterByName searches them
        /// after the parameters.
        /// </summary>
        public List<Register> regsVariaveisLocais = new List<Register>();
        /// <summary>
        /// 15 registers of 32 bits, named "params0" to "params14". GetRegisterByName searches them
        /// after the general list.
        /// </summary>
        public List<Register> regsParametros = new List<Register>();


        /// <summary>
        /// Holds the named machine registers and 100 extra 32-bit registers "geral0" to "geral99".
        /// It is searched first by name, and it is the only list whose widths InitMaquinaVirtual
        /// restores.
        /// </summary>
        public List<Register> regsDeUsoGeral = new List<Register>();
        /// <summary>
        /// Holds IP, SP, CS, DS, ES and flags, and is searched last by name.
        /// </summary>
        public List<Register> regsControle = new List<Register>();
        public List<Register> regsMemoria = new List<Register>();

        /// <summary>
        /// Code labels. Each address is the index that the labelled line gets in codeInstr. A data
        /// name written without a colon is put here as well as in dataLabels.
        /// </summary>
        public List<Label> labels = new List<Label>();
        /// <summary>
        /// Data labels. Each address is sectionDataAdress plus the offset where GetLabelDATA began
        /// writing that item.
        /// </summary>
        public List<Label> dataLabels = new List<Label>();

        public instrucoes_comparacao_e_jumps_condicionais.insfraestrutura.StackSubRotines pilhaChamadasSubRotinas = new instrucoes_comparacao_e_jumps_condicionais.insfraestrutura.StackSubRotines();

        public int qtdBitsAllMemoryAsRegister = 128;


        /// <summary>
        /// Counts lines in GetAllLabels and in Parser's main loop. Parser's error message reports
        /// it.
        /// </summary>
        public long IPCounter = 0;

        /// <summary>
        /// These three sizes are read by the constructor and InitMaquinaVirtual when they allocate
        /// memory, the stack and the 8087 stack.
        /// </summary>
        public int QuantityMemory = 20000;
        public int QuantityStack = 2000;
        public int QuantityStack8087 = 1000;

        /// <summary>
        /// Holds one width in bits for each compiled line, in the same order as the lines, so an
        /// index into it matches an IP value only while each line adds one instruction.
        /// </summary>
        public List<int> capacityBitsInstrucions = new List<int>();

        /// <summary>
        /// Always 0 here, so a data label's address is its byte offset from memory[0]. The tests
        /// read the first data item at memory[0].
        /// </summary>
        private int sectionDataAdress = 0;

        /// <summary>
        /// A parser for one family of instructions. It gets the instruction list by ref, the
        /// mnemonic and up to three resolved operands (null where the line has fewer), and returns
        /// true only when it took the line.
        /// </summary>
        public delegate bool ParserInstructions(ref List<Instrucao> code,
                                               string nomeInstrucaoCurr,
                                               Register firstRegister,
                                               Register secondRegister,
                                               Register thirRegister);

        /// <summary>
        /// Filled at the start of Parser. The chain tries the parsers in list order, and the first
        /// that returns true ends the chain.
        /// </summary>
        private List<ParserInstructions> parsersInstructions = new List<ParserInstructions>();



        /// <summary>
        /// The compiled program. Run executes it by index, and labels hold indexes into it.
        /// </summary>
        public List<Instrucao> codeInstr = new List<Instrucao>();


        /*
            Unusual behavior of singleton,
            this class will have attributes and instance of code
                */

        private static VM singletonMaquinaVirtual;

        /// <summary>
        /// Private, so the one instance comes from Inst. The steps are ordered: the static arrays
        /// are sized, the registers are built (parents before parts), and then the lookup lists are
        /// filled.
        /// </summary>
        private VM()   // SINGLETON CLASS!
        {
            // The instance fields QuantityMemory and QuantityStack are already set by their
            // initializers, so these sizes are 20000 and 2000.
            VM.memory = new byte[this.QuantityMemory];
            VM.stack = new byte[this.QuantityStack];

            VM.stack8087 = new Stack8087(this.QuantityStack8087);

            this.EAX = new Register("EAX", 32);
            this.EBX = new Register("EBX", 32);
            this.ECX = new Register("ECX", 32);
            this.EDX = new Register("EDX", 32);
            // Each 16-bit register takes its 32-bit parent, so the parent must be built first.
            this.AX = new Register("AX", 16, EAX);
            this.BX = new Register("BX", 16, EBX);
            this.CX = new Register("CX", 16, ECX);
            this.DX = new Register("DX", 16, EDX);
            // The 8-bit registers take both the 32-bit and the 16-bit parent. AH and AL are built
            // with the same pair.
            this.AH = new Register("AH", 8, EAX, AX);
            this.BH = new Register("BH", 8, EBX, BX);
            this.CH = new Register("CH", 8, ECX, CX);
            this.DH = new Register("DH", 8, EDX, DX);
            this.AL = new Register("AL", 8, EAX, AX);
            this.BL = new Register("BL", 8, EBX, BX);
            this.CL = new Register("CL", 8, ECX, CX);
            this.DL = new Register("DL", 8, EDX, DX);
            this.DI = new Register("DI", 16);
            this.SI = new Register("SI", 16);
            // IP is 32 bits wide while SP and the segment registers are 16 bits.
            this.IP = new Register("IP", 32);
            this.SP = new Register("SP", 16);
            this.CS = new Register("CS", 16);
            this.DS = new Register("DS", 16);
            this.ES = new Register("ES", 16);


            this.mm0 = new Register("mm0", 64);
            this.mm1 = new Register("mm1", 64);
            this.mm2 = new Register("mm2", 64);
            this.mm3 = new Register("mm3", 64);
            this.mm4 = new Register("mm4", 64);
            this.mm5 = new Register("mm5", 64);
            this.mm6 = new Register("mm6", 64);
            this.mm7 = new Register("mm7", 64);


            this.xmm0 = new Register("xmm0", 128);
            this.xmm1 = new Register("xmm1", 128);
            this.xmm2 = new Register("xmm2", 128);
            this.xmm3 = new Register("xmm3", 128);
            this.xmm4 = new Register("xmm4", 128);
            this.xmm5 = new Register("xmm5", 128);
            this.xmm6 = new Register("xmm6", 128);
            this.xmm7 = new Register("xmm7", 128);
            this.xmm8 = new Register("xmm8", 128);
            this.xmm9 = new Register("xmm9", 128);
            this.xmm10 = new Register("xmm10", 128);
            this.xmm11 = new Register("xmm11", 128);
            this.xmm12 = new Register("xmm12", 128);
            this.xmm13 = new Register("xmm13", 128);
            this.xmm14 = new Register("xmm14", 128);
            this.xmm15 = new Register("xmm15", 128);


            this.ymm0 = new Register("ymm0", 256);
            this.ymm1 = new Register("ymm1", 256);
            this.ymm2 = new Register("ymm2", 256);
            this.ymm3 = new Register("ymm3", 256);
            this.ymm4 = new Register("ymm4", 256);
            this.ymm5 = new Register("ymm5", 256);
            this.ymm6 = new Register("ymm6", 256);
            this.ymm7 = new Register("ymm7", 256);


            this.ST0 = new Register8087("ST(0)", 80);
            this.ST1 = new Register8087("ST(1)", 80);
            this.ST2 = new Register8087("ST(2)", 80);
            this.ST3 = new Register8087("ST(3)", 80);
            this.ST4 = new Register8087("ST(4)", 80);
            this.ST5 = new Register8087("ST(5)", 80);
            this.ST6 = new Register8087("ST(6)", 80);
            this.ST7 = new Register8087("ST(7)", 80);


            // This points SP at the last byte of the stack array.
            this.SP.valor = QuantityStack - 1;


            // Only registers placed in one of these lists can be found by name. GetRegisterByName
            // returns the first match, and the names are distinct.
            this.regsDeUsoGeral.Add(this.EAX);
            this.regsDeUsoGeral.Add(this.EBX);
            this.regsDeUsoGeral.Add(this.ECX);
            this.regsDeUsoGeral.Add(this.EDX);
            this.regsDeUsoGeral.Add(this.AX);
            this.regsDeUsoGeral.Add(this.BX);
            this.regsDeUsoGeral.Add(this.CX);
            this.regsDeUsoGeral.Add(this.DX);
            this.regsDeUsoGeral.Add(this.AH);
            this.regsDeUsoGeral.Add(this.BH);
            this.regsDeUsoGeral.Add(this.CH);
            this.regsDeUsoGeral.Add(this.DH);
            this.regsDeUsoGeral.Add(this.AL);
            this.regsDeUsoGeral.Add(this.BL);
            this.regsDeUsoGeral.Add(this.CL);
            this.regsDeUsoGeral.Add(this.DL);
            this.regsDeUsoGeral.Add(this.DI);
            this.regsDeUsoGeral.Add(this.SI);

            this.regsDeUsoGeral.Add(this.mm0);
            this.regsDeUsoGeral.Add(this.mm1);
            this.regsDeUsoGeral.Add(this.mm2);
            this.regsDeUsoGeral.Add(this.mm3);
            this.regsDeUsoGeral.Add(this.mm4);
            this.regsDeUsoGeral.Add(this.mm5);
            this.regsDeUsoGeral.Add(this.mm6);
            this.regsDeUsoGeral.Add(this.mm7);


            this.regsDeUsoGeral.Add(this.xmm0);
            this.regsDeUsoGeral.Add(this.xmm1);
            this.regsDeUsoGeral.Add(this.xmm2);
            this.regsDeUsoGeral.Add(this.xmm3);
            this.regsDeUsoGeral.Add(this.xmm4);
            this.regsDeUsoGeral.Add(this.xmm5);
            this.regsDeUsoGeral.Add(this.xmm6);
            this.regsDeUsoGeral.Add(this.xmm7);
            this.regsDeUsoGeral.Add(this.xmm8);
            this.regsDeUsoGeral.Add(this.xmm9);
            this.regsDeUsoGeral.Add(this.xmm10);
            this.regsDeUsoGeral.Add(this.xmm11);
            this.regsDeUsoGeral.Add(this.xmm12);
            this.regsDeUsoGeral.Add(this.xmm13);
            this.regsDeUsoGeral.Add(this.xmm14);
            this.regsDeUsoGeral.Add(this.xmm15);


            this.regsDeUsoGeral.Add(this.ST0);
            this.regsDeUsoGeral.Add(this.ST1);
            this.regsDeUsoGeral.Add(this.ST2);
            this.regsDeUsoGeral.Add(this.ST3);
            this.regsDeUsoGeral.Add(this.ST4);
            this.regsDeUsoGeral.Add(this.ST5);
            this.regsDeUsoGeral.Add(this.ST6);
            this.regsDeUsoGeral.Add(this.ST7);


            // flags is the static register, so this list holds the same object that every instance
            // would share.
            this.regsControle.Add(this.IP);
            this.regsControle.Add(this.SP);
            this.regsControle.Add(this.CS);
            this.regsControle.Add(this.DS);
            this.regsControle.Add(this.ES);
            this.regsControle.Add(flags);


            // These registers are searched before the parameters and locals, since they sit in the
            // general list.
            for (int i = 0; i < 100; i++)
            {
                this.regsDeUsoGeral.Add(new Register("geral" + i, 32));
            }

            for (int i = 0; i < 100; i++)
            {
                this.regsVariaveisLocais.Add(new Register("vars" + i, 32));
            }


            for (int i = 0; i < 15; i++)
            {
                this.regsParametros.Add(new Register("params" + i, 32));
            }
        }




        /// <summary>
        /// The first call builds the VM and later calls return the same object. Every test works on
        /// it, so state carries over unless InitMaquinaVirtual runs first.
        /// </summary>
        public static VM Inst()
        {

            if (VM.singletonMaquinaVirtual == null)
            {
                VM.singletonMaquinaVirtual = new VM();
            }
            return VM.singletonMaquinaVirtual;
        }



        /// <summary>
        /// Starts at index 0 and executes instructions until IP reaches or passes the instruction
        /// count. An exception ends the process after a report.
        /// </summary>
        public void Run()
        {

            try
            {
                // Run always starts from the first instruction, whatever Parser left in IP.
                this.IP.valor = 0;

                // An empty program runs nothing. A program of 3 instructions ends after index 2
                // executes, because IP becomes 3.
                while (this.IP.valor < this.codeInstr.Count)
                {
                    codeInstr[(int)IP.valor].Execute();
                    // The step comes after Execute. An instruction that sets IP to the count or
                    // beyond ends the loop with no increment, and any other value of IP is
                    // increased by 1 before the next pass.
                    if (IP.valor < this.codeInstr.Count)
                        IP.valor++;

                }
            }
            catch (Exception e)
            {
                // The message and the instruction at IP are printed.
                Console.WriteLine("error run-time: {0}", e.Message);
                Console.Write("error stop the program: last line: {0}: {1}", IP.valor, this.codeInstr[(int)IP.valor].ToString());

                // The whole program is listed with indexes only when it has fewer than 50
                // instructions.
                if (codeInstr.Count < 50)
                {
                    for (int i = 0; i < codeInstr.Count; i++)
                    {
                        Console.WriteLine("{0}: {1}", i, codeInstr[i].ToString());
                    }
                }


                // The process waits for Enter and then exits with code 0, so nothing after Run
                // executes once an instruction throws.
                Console.WriteLine("PRESS ENTER to end the VM Assembly program");
                Console.ReadLine();
                Environment.Exit(0);
            }

        }

        /// <summary>
        /// Tabs, the spaces around a line, blank lines and lines of two or more characters starting
        /// with a backslash are removed. The array is replaced, so the caller's reference is
        /// updated through ref.
        /// </summary>
        private void FormataCode(ref string[] instrucoes)
        {

            // A null or empty array is left as it is.
            if (instrucoes == null || instrucoes.Length == 0)
                return;

            for (int i = 0; i < instrucoes.Length; i++)
            {

                // Every tab is removed, not only those at the ends, so "MOV\tAX,1" becomes
                // "MOVAX,1".
                if (instrucoes[i].Contains("\t"))
                {
                    instrucoes[i] = instrucoes[i].Replace("\t", "");
                }
                // Leading and trailing spaces go too, so a label on an indented line is found.
                instrucoes[i] = instrucoes[i].Trim();

                // The array is rebuilt without the blank line, and i is stepped back so the line
                // that moved into slot i is checked too. For example, {"\tMOV AX,1", "", "\\
                // note"} ends as {"MOV AX,1"}.
                if (instrucoes[i].Trim() == "")
                {
                    List<string> liInstrucoes = instrucoes.ToList();

                    liInstrucoes.RemoveAt(i);

                    instrucoes = liInstrucoes.ToArray();
                    i--;
                    continue;
                }

                // A lone "\" is one character long, so it stays as a line.
                if (instrucoes[i].Length > 1 && instrucoes[i][0] == '\\')
                {

                    List<string> liInstrucoes = instrucoes.ToList();

                    liInstrucoes.RemoveAt(i);

                    instrucoes = liInstrucoes.ToArray();

                    // There is no continue here, but the loop body ends anyway, and i-- lets the
                    // next line be checked at the same slot.
                    i--;
                }
            }



        }


        /// <summary>
        /// Compiles the given lines into codeInstr and lays their data into memory. A compile error
        /// ends the process with code 1, so a caller only returns from this when the whole program
        /// compiled.
        /// </summary>
        public void Parser(params string[] instructions)
        {


            // The chain tries these parsers in this order, so when two parsers accept the same
            // mnemonic, the earlier one wins.
            this.parsersInstructions.Add(ParserAritmeticas8086.Parser);
            this.parsersInstructions.Add(ParsserOperacoesFlag8086.Parser);
            this.parsersInstructions.Add(ParserInstrucoesLogica8086.Parser);
            this.parsersInstructions.Add(ParserMMXinstructions.Parser);
            this.parsersInstructions.Add(ParserBitAndBytesInstrucions.Parser);
            this.parsersInstructions.Add(ParserSS1.Parser);
            this.parsersInstructions.Add(ParserSSE2.Parser);
            this.parsersInstructions.Add(ParserSSE3.Parser);
            this.parsersInstructions.Add(ParserSSE4.Parser);
            this.parsersInstructions.Add(ProjetoEstudosAssembly.Main.instrucoes_8087.Parser8087.Parser);




            // Each list holds the indexes of the lines, counted after GetAllLabels, that carry one
            // size keyword. GetProcessingPointers fills them.
            List<int> IP_pattern_bytePtr = new List<int>();

            List<int> IP_pattern_wordPtr = new List<int>();

            List<int> IPS_pattern_dwordPtr = new List<int>();

            List<int> IPS_pattern_qwordPtr = new List<int>();

            List<int> IPS_pattern_tenByptePtr = new List<int>();
            // The fourth entry holds both keywords in one string, so its split words are "qword",
            // "ptr,", "tbyte" and "ptr". GetCapacitByMacrosPointer removes that one word set for
            // both 64-bit and 80-bit lines.
            List<string> patternsKeywordsPointers = new List<string>() {
                "byte ptr",
                "word ptr",
                "dword ptr",
                "qword ptr, tbyte ptr"
            };



            // Index 0 holds the words of byte, 1 of word, 2 of dword and 3 of the qword and tbyte
            // pair. GetCapacitByMacrosPointer relies on this order.
            List<string[]> changedPointers = new List<string[]>();
            for (int i = 0; i < patternsKeywordsPointers.Count; i++)
            {
                changedPointers.Add(patternsKeywordsPointers[i].Split(' '));
            }





            // Each "defnc name(...)=>(...)" ... "end defnc" block becomes a macro that exec runs.
            // Compiling it calls Parser, so the blocks are taken out before the main program's
            // labels and data are laid.
            List<string> linhasDoPrograma = instructions.ToList();
            for (int i = 0; i < linhasDoPrograma.Count; i++)
            {
                if (FncMacro.InicioDeBloco(linhasDoPrograma[i]))
                {
                    // The search for the end line starts at the block's first line. With no end
                    // line, the block runs to the end of the program.
                    int fim = linhasDoPrograma.FindIndex(i, FncMacro.FimDeBloco);
                    int quantidade = (fim == -1 ? linhasDoPrograma.Count : fim + 1) - i;
                    // The macro object is built from its lines and is not kept in this method.
                    new FncMacro(linhasDoPrograma.GetRange(i, quantidade), 0);
                    linhasDoPrograma.RemoveRange(i, quantidade);
                    // Stepping back lets the line that moved into slot i be checked, so two blocks
                    // in a row are both taken out.
                    i--;
                }
            }
            instructions = linhasDoPrograma.ToArray();

            // IP is reset here, and GetAllLabels resets IPCounter again.
            this.IPCounter = 0;
            this.IP.valor = 0;
            string linhaEmCompilacao = "";

            try
            {
                // Lines are trimmed before the label pass, so a label on an indented line is still
                // its first word.
                this.FormataCode(ref instructions);

                // processa labels, remove-a da instrução original
                instructions = this.GetAllLabels(instructions.ToList(), ref linhaEmCompilacao);

                // The indexes are taken from the list after data lines and lone labels are gone,
                // so they match index_IP in the loop below.
                this.GetProcessingPointers(instructions.ToList(), ref IP_pattern_bytePtr,
                                                                  ref IP_pattern_wordPtr,
                                                                  ref IPS_pattern_dwordPtr,
                                                                  ref IPS_pattern_qwordPtr, ref IPS_pattern_tenByptePtr);




                // Set to the first comma of each line and passed to GetCapacitByMacrosPointer.
                int index_charRemovedReplaceMacro = -1;




                // index_IP is a source line index. IPCounter counts every line, also those that
                // leave the loop body early with continue, and IP is kept in step with it so the
                // CALL and LOOP instructions record the index they will occupy.
                for (int index_IP = 0; index_IP < instructions.Length; index_IP++, this.IP.valor = ++IPCounter)
                {
                    // Kept so the catch can print the line that failed.
                    linhaEmCompilacao = instructions[index_IP];
                    // Spaces and commas both split, with empty entries dropped, so "MOV AX, [BX]"
                    // gives MOV, AX and [BX]. An operand written with spaces, such as "[BX + 2]",
                    // splits into three tokens.
                    string[] partes = instructions[index_IP].Split(new string[] { " ", "," }, StringSplitOptions.RemoveEmptyEntries);

                    // Split never returns null. A line of only commas and spaces gives no tokens
                    // and adds no instruction.
                    if (partes == null || partes.Length == 0)
                        continue;


                    // Macro calls are tried first, with the whole line, before any operand is
                    // resolved.
                    if (ParserFunctionsMacros.Parser(ref this.codeInstr, partes[0], instructions[index_IP]))
                    {
                        // Flags read the width of the instruction at IP, so every line owns one entry.
                        this.capacityBitsInstrucions.Add(32);
                        continue;
                    }



                    // executar até que algum parser encontre
                    // fi definida o valor da variável
                    Label lblActual = null;
                    // A line of two tokens, such as "CALL x", looks up no label here.
                    if (partes.Length > 2)
                    {
                        // The third token without a colon is looked up as a data label first, so
                        // a data name defined without a colon, which is a code label too, gives
                        // its address. Then it is tried as a code label, such as in "LOOP x" forms
                        // with an extra operand. Last, the first token is tried as a data label.
                        var nomeLabelCorrect = partes[2].Replace(":", "");
                        lblActual = this.dataLabels.Find(k => k.name == nomeLabelCorrect);

                        if (lblActual == null)
                        {
                            lblActual = this.labels.Find(k => k.name == partes[2]);


                            if (lblActual == null)
                            {
                                var nomeLabelCorrect2 = partes[0].Replace(":", "");
                                lblActual = this.dataLabels.Find(k => k.name == nomeLabelCorrect2);
                            }
                        }
                    }



                    // The prefix comes off the line before widths and operands are read, so "REP
                    // MOVSB" is compiled as MOVSB with "REP" passed on to the data-movement
                    // parser.
                    string prefixUseInstructions = this.FunctionalityGetPrefixInstructions(ref instructions[index_IP], lblActual);


                    // The comma position is taken after the prefix is removed and before any size
                    // keyword is removed.
                    index_charRemovedReplaceMacro = instructions[index_IP].IndexOf(',');

                    // Set to true by GetCapacitByMacrosPointer when the line is in one of the
                    // size-keyword lists.
                    bool hasMacro = false;

                    // This flag is passed by value, so the settings made inside
                    // GetCapacitByMacrosPointer do not come back here.
                    bool instrucaoePrimeiroOperando = false;

                    int capacidadeEmBits = 32;
                    // When the line holds a size keyword, its words are removed from the line and
                    // the keyword's width is returned. Otherwise the result is 32 and the line is
                    // unchanged.
                    capacidadeEmBits = this.GetCapacitByMacrosPointer(ref instructions[index_IP], index_IP, IP_pattern_bytePtr, IPS_pattern_dwordPtr, IP_pattern_wordPtr, IPS_pattern_qwordPtr, IPS_pattern_tenByptePtr, changedPointers, instrucaoePrimeiroOperando, ref hasMacro, index_charRemovedReplaceMacro);

                    // The line is split again because the prefix and keyword removals may have
                    // changed it.
                    partes = instructions[index_IP].Split(new string[] { " ", "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (!hasMacro)
                    {
                        // Without a size keyword, the width comes from the first register named in
                        // the line, the destination before the source. For example, "MOV AX,BL"
                        // gives 16, and a line with no register gives 32.
                        capacidadeEmBits = GetCapacityBytesByRegistersInInstruction(partes);
                    }

                    // The width is added here, before any parser runs.
                    this.capacityBitsInstrucions.Add(capacidadeEmBits);


                    string nomeInstrucao = partes[0];



                    // Each operand stays null when the line has no token for it.
                    Register reg0 = null;
                    Register reg1 = null;
                    Register reg2 = null;

                    if (partes.Length > 1)
                    {
                        // The first operand is resolved at the line's width, so a memory operand
                        // or immediate made for it takes that width.
                        reg0 = this.GetRegisterAndMemoryAcessMode(instructions[index_IP], partes[1], capacidadeEmBits);

                        if (reg0 != null)
                        {
                            // Named registers are shared objects and keep their own width; only
                            // memory operands and immediates, built for this line, take its width.
                            if (reg0.qtdBytesPack < 8 && this.GetRegisterByName(reg0.Name) != reg0)
                            {
                                reg0.qtdBitsDoRegister = capacidadeEmBits;
                            }


                            // An operand whose qtdBytesPack is 8 or more and that is wider than
                            // the line raises the line's width, so later operands are resolved at
                            // that width.
                            if (capacidadeEmBits < reg0.qtdBitsDoRegister && reg0.qtdBytesPack >= 8)
                            {
                                capacidadeEmBits = reg0.qtdBitsDoRegister;
                            }
                        }
                    }

                    // The second operand is resolved at the width, which the first operand may
                    // have raised.
                    if (partes.Length > 2)
                    {
                        reg1 = this.GetRegisterAndMemoryAcessMode(instructions[index_IP], partes[2], capacidadeEmBits);

                        if (reg1 != null)
                        {
                            if (reg1.qtdBytesPack < 8 && this.GetRegisterByName(reg1.Name) != reg1)
                            {
                                reg1.qtdBitsDoRegister = capacidadeEmBits;
                            }
                            else
                            {

                                // When the second operand is a named register, or has qtdBytesPack
                                // of 8 or more, the first operand is rebuilt at that operand's
                                // width and the line takes it. For "MOV [1000],AX", [1000] is
                                // rebuilt at 16 bits. If the first operand cannot be resolved,
                                // reading its width throws and the catch ends compilation.
                                reg0 = this.GetRegisterAndMemoryAcessMode(instructions[index_IP], partes[1], reg1.qtdBitsDoRegister);
                                capacidadeEmBits = reg0.qtdBitsDoRegister;
                            }
                        }



                    }

                    // A third operand is read only with exactly two commas, as in "PSHUFD
                    // xmm0,xmm1,3", whose fourth token is the third operand.
                    if (this.countChars(',', instructions[index_IP]) == 2)
                    {
                        reg2 = this.GetRegisterAndMemoryAcessMode(instructions[index_IP], partes[3], capacidadeEmBits);

                        if (reg2 != null)
                        {
                            if (reg2.qtdBytesPack < 8 && this.GetRegisterByName(reg2.Name) != reg2)
                            {
                                reg2.qtdBitsDoRegister = capacidadeEmBits;
                            }
                        }
                    }



                    // Label instructions go first, so a found label decides the line before the
                    // jumps and the chain.
                    if (lblActual != null)
                    {

                        // A false result, for a mnemonic such as MOV that names a data label, lets
                        // the line go on to the other parsers.
                        if (this.ParserInsttructionsWithLabel(nomeInstrucao, lblActual, reg0))
                        {
                            continue;
                        }

                    }

                    if (partes.Length > 1)
                    {
                        // The conditional-jump parser gets the second token as written, along with
                        // the code labels and IP, so it can set the jump target.
                        if (ParserJumpersCondicionais.Parser(this.codeInstr, nomeInstrucao, partes[1], this.labels, this.IP))
                        {
                            continue;
                        }
                    }




                    // The first parser that accepts the line ends this chain. Only a line that no
                    // parser of the chain took goes on to the data-movement parser and the switch
                    // below.
                    bool aceitaPelaCadeia = false;
                    for (int iParsers = 0; iParsers < this.parsersInstructions.Count; iParsers++)
                    {
                        if (parsersInstructions[iParsers](ref this.codeInstr, nomeInstrucao, reg0, reg1, reg2))
                        {
                            aceitaPelaCadeia = true;
                            break;
                        }
                    }




                    // The data-movement parser also gets the repeat prefix taken off the line
                    // earlier.
                    if (!aceitaPelaCadeia && ParseMovimentodeDados.ParserMovimentacaoDeDados(ref this.codeInstr, nomeInstrucao, prefixUseInstructions))
                    {
                        continue;
                    }




                    // Names are matched case-sensitively and in upper case, except "exec". An
                    // unknown name adds a NOP, so the instruction indexes stay in step with the
                    // lines and the labels after it.
                    if (!aceitaPelaCadeia)
                    switch (nomeInstrucao)
                    {
                        // The default case is first, but the switch still matches the named cases
                        // below it.
                        default:
                            this.codeInstr.Add(new NOP());
                            break;

                        // exec gets the whole line, so the macro name and its arguments are read
                        // from the text.
                        case "exec":
                            this.codeInstr.Add(new ExecFunction(instructions[index_IP]));
                            break;


                        case "NOP":
                            this.codeInstr.Add(new NOP());
                            break;

                        case "CBW":
                            this.codeInstr.Add(new CBW());
                            break;

                        case "CWD":
                            this.codeInstr.Add(new CWD());
                            break;

                        case "CDQ":
                            this.codeInstr.Add(new CDQ());
                            break;

                        // PUSH and POP use only the first operand.
                        case "PUSH":
                            this.codeInstr.Add(new PUSH(reg0));
                            break;

                        case "POP":
                            this.codeInstr.Add(new POP(reg0));
                            break;

                        // LES and LDS take the destination and the memory operand, as in "LDS
                        // SI,[DX]".
                        case "LES":
                            this.codeInstr.Add(new LES(reg0, reg1));
                            break;
                        case "LDS":
                            this.codeInstr.Add(new LDS(reg0, reg1));
                            break;




                        // A MOV that the chain and the data-movement parser left reaches here with
                        // operands resolved at the line's width.
                        case "MOV":
                            this.codeInstr.Add(new MOV(reg0, reg1));
                            break;
                        case "CMOV":
                            this.codeInstr.Add(new CMOV(reg0, reg1));
                            break;
                        case "CMOVA":
                            this.codeInstr.Add(new CMOVA(reg0, reg1));
                            break;
                        case "CMOVAE":
                            this.codeInstr.Add(new CMOVAE(reg0, reg1));
                            break;
                        case "CMOVB":
                            this.codeInstr.Add(new CMOVB(reg0, reg1));
                            break;
                        case "CMOVBE":
                            this.codeInstr.Add(new CMOVBE(reg0, reg1));
                            break;
                        case "CMOVE":
                            this.codeInstr.Add(new CMOVE(reg0, reg1));
                            break;
                        case "CMOVNA":
                            this.codeInstr.Add(new CMOVNA(reg0, reg1));
                            break;
                        case "CMOVNAE":
                            this.codeInstr.Add(new CMOVNAE(reg0, reg1));
                            break;
                        case "CMOVNB":
                            this.codeInstr.Add(new CMOVNB(reg0, reg1));
                            break;
                        case "CMOVNBE":
                            this.codeInstr.Add(new CMOVNBE(reg0, reg1));
                            break;
                        case "CMOVNC":
                            this.codeInstr.Add(new CMOVNC(reg0, reg1));
                            break;
                        case "CMOVNE":
                            this.codeInstr.Add(new CMOVNE(reg0, reg1));
                            break;
                        case "CMOVNP":
                            this.codeInstr.Add(new CMOVNP(reg0, reg1));
                            break;
                        case "CMOVNZ":
                            this.codeInstr.Add(new CMOVNZ(reg0, reg1));
                            break;
                        case "CMOVP":
                            this.codeInstr.Add(new CMOVP(reg0, reg1));
                            break;
                        case "CMOVPE":
                            this.codeInstr.Add(new CMOVPE(reg0, reg1));
                            break;
                        case "CMOVPO":
                            this.codeInstr.Add(new CMOVPO(reg0, reg1));
                            break;
                        case "CMOVZ":
                            this.codeInstr.Add(new CMOVZ(reg0, reg1));
                            break;


                        case "CMP":
                            this.codeInstr.Add(new CMP(reg0, reg1));
                            break;


                        case "XCHG":
                            this.codeInstr.Add(new XCHG(reg0, reg1));
                            break;


                        case "RET":
                            this.codeInstr.Add(new RET());
                            break;



                    }



                }

            }
            catch (Exception e)
            {

                // IPCounter counts every line taken by the loop, so after a label-pass error it is
                // 0, since GetAllLabels ends by resetting it.
                Console.WriteLine("error in instruction counter: " +
                                  this.IPCounter + ", error type: " + e.Message);

                // The line that failed, also while data and labels are laid.
                Console.WriteLine("instrucao:  " + linhaEmCompilacao);


                Console.WriteLine("press ENTER to terminate the compilation");
                Console.ReadLine();
                // Nothing of a program that does not compile runs.
                Environment.Exit(1);
            }

        }

        /// <summary>
        /// Returns true after adding one instruction for CALL, LEA, LOOP, LOOPE or LOOPNE, and
        /// false for any other mnemonic so Parser goes on. The label may be a data or a code label,
        /// depending on which lookup found it.
        /// </summary>
        private bool ParserInsttructionsWithLabel(string nomeInstrucao, Label lblInstruction, Register reg0)
        {

            switch (nomeInstrucao)
            {
                case "CALL":
                    // CALL stores the target index and the label's name.
                    this.codeInstr.Add(new CALL(lblInstruction.ipAdress, lblInstruction.name));
                    return true;


                case "LEA":
                    // LEA gets the label's address. Data labels are looked up first, so the test
                    // below expects "LEA AX,dado1" to load 2 when dado2 dw 10 takes bytes 0 and 1
                    // ahead of it.
                    this.codeInstr.Add(new LEA(lblInstruction.ipAdress, reg0));
                    return true;

                case "LOOP":
                    // IP holds the index this LOOP will have, since Parser keeps IP in step with
                    // IPCounter.
                    this.codeInstr.Add(new LOOP((long)IP.valor, lblInstruction.ipAdress));
                    return true;

                case "LOOPE": this.codeInstr.Add(new LOOPE((long)IP.valor, lblInstruction.ipAdress));
                    return true;

                case "LOOPNE":
                    this.codeInstr.Add(new LOOPNE((long)IP.valor, lblInstruction.ipAdress));
                    return true;

            }



            // Any other mnemonic is left for the other parsers.
            return false;
        }

        /// <summary>
        /// This returns the repeat prefix when the line starts with one, such as "REP MOVSB" giving
        /// "REP", and null otherwise. Unless a label follows it, the prefix is taken off the line, so
        /// "REP MOVSB" goes on as "MOVSB".
        /// </summary>
        private string FunctionalityGetPrefixInstructions(ref string nomeInstrucao, Label lblActual)
        {

            // The prefixes match whole first tokens with case-sensitive Equals, so "rep" is not a
            // prefix and the list order does not matter.
            List<string> availablePrefixs = new List<string>() { "REPNZ", "REPZ", "REPE", "REPNE", "REP" };

            string[] partesInst = nomeInstrucao.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);


            // A prefix followed by the found label's name is returned, and the line is kept as
            // written, for example "REPE loop1".
            if (partesInst != null && partesInst.Length > 1 && availablePrefixs.FindIndex(k => k.Equals(partesInst[0])) != -1 &&
               lblActual != null && partesInst[1] == lblActual.name)
            {
                return partesInst[0];
            }
            else if (partesInst != null && partesInst.Length > 0 && availablePrefixs.FindIndex(k => k.Equals(partesInst[0])) != -1)
            {
                // The prefix is removed only when the next token is not a code label. A lone "REP"
                // is kept as the line and still returned.
                if (partesInst.Length > 1 && this.labels.FindIndex(k => k.name == partesInst[1]) == -1)
                    nomeInstrucao = nomeInstrucao.Substring(nomeInstrucao.IndexOf(partesInst[0]) + partesInst[0].Length).Trim();
                return partesInst[0];
            }
            else
                return null;

        }

        /// <summary>
        /// Reads an immediate by its suffix and always returns true. Text that Convert cannot read
        /// throws, and Parser's catch reports the error.
        /// </summary>
        private bool GetData(ref long data, string partes)
        {
            // A "?" anywhere gives 0.
            if (partes.Contains("?"))
            {
                data = 0;
                return true;
            }
            // tem h      L = smallcase  U = bigcase
            else if (partes.ToLower().Contains("h") && partes.ToLower().IndexOf("h") == partes.Length - 1)
            {
                // Only text whose single 'h' is the last character is read as hex, so "ff00H"
                // gives 65280 and "FFFFh" gives 65535.
                data = Convert.ToInt64(partes.Replace("h", "").Replace("H", ""), 16);
                return true;
            }
            else if (partes.ToLower().Contains("b") && partes.ToLower().IndexOf("b") == partes.Length - 1)
            {
                // A trailing 'b' means binary, so "1010b" gives 10. "1Bh" ends with 'h' and was
                // read as hex already.
                data = Convert.ToInt64(partes.Replace("b", "").Replace("B", ""), 2);
                return true;
            }
            else if (partes.ToLower().Contains("d"))
            {
                // Any 'd' in the text means decimal with every 'd' removed, so "12d" gives 12.
                data = Convert.ToInt64(partes.Replace("d", "").Replace("D", ""), 10);
                return true;
            }
            else if (partes.ToLower().Contains("o"))
            {
                // Any 'o' means octal, so "17o" gives 15.
                data = Convert.ToInt64(partes.Replace("o", "").Replace("O", ""), 8);
                return true;
            }
            else
            {
                // With no suffix the text is decimal, and a leading minus works, as in "-5".
                data = Convert.ToInt64(partes, 10);
                return true;
            }
        }

        /// <summary>
        /// Lays each data definition into memory through ProcessingSectionDATA, records its
        /// dataLabel and removes its line. Code labels are recorded at the index their line will
        /// get, and the label text is stripped. The remaining lines are returned and Parser
        /// compiles them. For {"loop1: MOV EAX,1", "endLoop1: MOV EAX,3"}, loop1 gets 0 and
        /// endLoop1 gets 1.
        /// </summary>
        private string[] GetAllLabels(List<string> instrucoesComDados, ref string linhaAtual)
        {
            try
            {
                // The offset where the next data item is written. GetLabelDATA moves it forward
                // through ref.
                var targetMemoryAddress = 0;

                string asPlicas = "'";
                string asAspas = '"'.ToString();

                // Code labels are rebuilt from scratch, while dataLabels are only appended to
                // here.
                this.labels.Clear(); // ira reconstruir novamente

                // IPCounter counts only lines that stay as code, so data lines do not take an
                // index.
                this.IPCounter = 0;
                for (int index_IP = 0; index_IP < instrucoesComDados.Count; index_IP++)
                {
                    linhaAtual = instrucoesComDados[index_IP];
                    // "name db ..." without a colon takes the path of "name: db ...", and its name
                    // is a label as well.
                    string[] palavras = instrucoesComDados[index_IP].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    // The name is also added as a code label at the current count. This is why the
                    // tests expect labels.Count to be 1 after "dado1 db 20".
                    if (!instrucoesComDados[index_IP].Contains(":") && palavras.Length > 2 && (palavras[1] == "db" || palavras[1] == "dw" || palavras[1] == "dd" || palavras[1] == "dq" || palavras[1] == ".float" || palavras[1] == ".double"))
                    {
                        this.labels.Add(new Label(IPCounter, palavras[0]));
                        // "dado1 db 20" becomes "dado1: db 20", so the colon branch below lays it
                        // as data.
                        instrucoesComDados[index_IP] = palavras[0] + ":" + instrucoesComDados[index_IP].Substring(instrucoesComDados[index_IP].IndexOf(palavras[0]) + palavras[0].Length);
                    }

                    // Every line with a colon comes here, including those with a segment operand
                    // such as "[DS:SI]".
                    if (instrucoesComDados[index_IP].Contains(":"))
                    {
                        string[] partesInstrucao = instrucoesComDados[index_IP].Split(' ');

                        // A colon that is not in the first word, as in "MOV AX,[DS:SI]", means
                        // there is no label. The line is left alone, and counted as an instruction.
                        if (partesInstrucao.Length != 0 && partesInstrucao[0].Contains(":") == false)
                        {
                            // The count is raised here because continue skips the increment at the
                            // end of the loop.
                            IPCounter++;
                            continue;
                        }
                        else if (partesInstrucao.Length == 1 && index_IP + 1 < instrucoesComDados.Count)
                        {
                            // A label alone on its line is checked against the next line, so
                            // "dado1:" followed by "db 5" is one data definition.
                            partesInstrucao = instrucoesComDados[index_IP + 1].Split(' ');

                            // The next line is split on single spaces, so it must start with the
                            // directive itself.
                            if (partesInstrucao[0] == "db" || partesInstrucao[0] == "dw" || partesInstrucao[0] == "dd" || partesInstrucao[0] == "dq" || partesInstrucao[0] == ".float" || partesInstrucao[0] == ".double")
                            {
                                // The address where this item starts. The data label is set to it,
                                // not to the end address that GetLabelDATA leaves.
                                var backupIndexMemoryBeforeAppendData = targetMemoryAddress;
                                string[] partesDaInstrucaoLabel = instrucoesComDados[index_IP].Split(':');



                                index_IP++;


                                // The last argument is true for the two-line form, where the line
                                // given holds only the directive and values.
                                ProcessingSectionDATA.Instance().GetLabelDATA(instrucoesComDados[index_IP], ref targetMemoryAddress, sectionDataAdress, partesDaInstrucaoLabel[0], true);
                                dataLabels.Add(new Label(sectionDataAdress + backupIndexMemoryBeforeAppendData, partesDaInstrucaoLabel[0]));



                                // index_IP was increased to the data line, so removing at it drops
                                // the data line; the label line before it is dropped too, and the
                                // next pass reads the line that follows them.
                                instrucoesComDados.RemoveAt(index_IP);
                                instrucoesComDados.RemoveAt(--index_IP);

                                backupIndexMemoryBeforeAppendData = targetMemoryAddress;
                                // IPCounter is left as it is, since neither removed line becomes
                                // an instruction.
                                index_IP--;
                                continue;
                            }
                        }



                        partesInstrucao = instrucoesComDados[index_IP].Split(' ');

                        // The directive must be the second space-separated word, as in "dado1: db
                        // 5". In "dado1:db 5" the first word is "dado1:db" and does not match.
                        if (partesInstrucao.Length > 1 && (partesInstrucao[1] == "db" || partesInstrucao[1] == "dw" || partesInstrucao[1] == "dd" || partesInstrucao[1] == "dq" || partesInstrucao[1] == ".float" || partesInstrucao[1] == ".double"))
                        {
                            var backupIndexMemoryBeforeAppendData = targetMemoryAddress;
                            string[] partesDaInstrucaoLabel = instrucoesComDados[index_IP].Split(':');

                            // The one-line form passes false, since the line still starts with
                            // "name:".
                            ProcessingSectionDATA.Instance().GetLabelDATA(instrucoesComDados[index_IP], ref targetMemoryAddress, sectionDataAdress, partesDaInstrucaoLabel[0], false);
                            dataLabels.Add(new Label(sectionDataAdress + backupIndexMemoryBeforeAppendData, partesDaInstrucaoLabel[0]));

                            // elimina primeira posicao


                            instrucoesComDados.RemoveAt(index_IP);

                            backupIndexMemoryBeforeAppendData = targetMemoryAddress;
                            // Stepping back lets the line that moved up be read at the same index.
                            index_IP--;
                            continue;
                        }

                        else if (instrucoesComDados[index_IP].Contains(asAspas) || instrucoesComDados[index_IP].Contains(asPlicas) ||
                            (partesInstrucao.Length > 1 && (partesInstrucao[1] == "db" || partesInstrucao[1] == "dw" || partesInstrucao[1] == "dd" || partesInstrucao[1] == "dq" || partesInstrucao[1] == ".float" || partesInstrucao[1] == ".double")))
                        {
                            // This branch is reached only when the directive test above failed, so
                            // a quote character in the line is what sends it here to be laid as
                            // data.
                            var backupIndexMemoryBeforeAppendData = targetMemoryAddress;
                            string[] partesDaInstrucaoLabel = instrucoesComDados[index_IP].Split(':');
                            ProcessingSectionDATA.Instance().GetLabelDATA(instrucoesComDados[index_IP], ref targetMemoryAddress, sectionDataAdress, partesDaInstrucaoLabel[0], false);
                            dataLabels.Add(new Label(sectionDataAdress + backupIndexMemoryBeforeAppendData, partesDaInstrucaoLabel[0]));

                            instrucoesComDados.RemoveAt(index_IP);

                            backupIndexMemoryBeforeAppendData = targetMemoryAddress;
                            index_IP--;
                            continue;
                        }



                        else if (partesInstrucao != null && partesInstrucao.Length > 0 && partesInstrucao[0] == "MOV")
                        {
                            continue;
                        }

                        // The label name is the text before the first colon.
                        var partesDaInstrucaoLabel2 = instrucoesComDados[index_IP].Split(':'); // label:

                        // IPCounter is the index this line will have in codeInstr, because data
                        // lines and lone labels did not raise it.
                        this.labels.Add(new Label(IPCounter, partesDaInstrucaoLabel2[0]));


                        if (partesInstrucao.Length > 1)
                        {
                            // The label and its colon are removed, leaving a leading space that
                            // Parser's split drops, as in " MOV EAX,1".
                            instrucoesComDados[index_IP] = instrucoesComDados[index_IP].Remove(0, instrucoesComDados[index_IP].IndexOf(':') + 1);
                            // Extra colons are stripped too, so "a::MOV AX,1" becomes "MOV AX,1".
                            instrucoesComDados[index_IP] = instrucoesComDados[index_IP].TrimStart(':');
                        }
                        else if (partesInstrucao.Length == 1)
                        {

                            // A lone label line is removed, so it takes no instruction index.
                            instrucoesComDados.RemoveAt(index_IP);
                            index_IP--;
                            // This cancels the increment below, so the label keeps the index of
                            // the line that follows it. For {"a:", "MOV AX,1"}, label a gets 0.
                            IPCounter--;
                        }


                    }

                    IPCounter++;
                }

                // Reset so Parser's loop counts from 0.
                IPCounter = 0;
                return instrucoesComDados.ToArray();
            }
            catch (Exception e)
            {
                // The message is prefixed, and Parser's catch prints it with the failing line.
                throw new Exception("Error in processing a label, bad sintaxe:  " + e.Message);
            }
        }

        /// <summary>
        /// This returns the width of the first token that names a register, or 32 when no token
        /// does.
        /// </summary>
        private int GetCapacityBytesByRegistersInInstruction(string[] partes)
        {
            int capacidadeEmBits = 32;
            for (int i = 0; i < partes.Length; i++)
            {
                // The mnemonic token is checked too. Names are case-sensitive, and "[BX]" is not a
                // register name, so "MOV [BX],AL" gives 8 from AL.
                Register reg = this.GetRegisterByName(partes[i]);

                if (reg == null)
                {
                    continue;
                }

                // The first register found decides the width, so in "MOV AX,BL" the width comes
                // from AX and later tokens are not read.
                return reg.qtdBitsDoRegister;

            }

            return capacidadeEmBits;
        }

        /// <summary>
        /// Checks the line index against the byte, word, dword, qword and tbyte lists in that
        /// order, so a line in several lists takes the first match. It removes that size's words
        /// from the line and sets hasMacro, and it returns 8, 16, 32, 64 or 80. A line in no list
        /// gives 32 and is unchanged.
        /// </summary>
        private int GetCapacitByMacrosPointer(ref string instruction, int index_IP,
                                              List<int> lstAdressMacroBYTE_PTR,
                                              List<int> lstAdressMacroDWORD_PTR,
                                              List<int> lstAdressMacroWORD_PTR,
                                              List<int> lstAdressMacroQWORD_PTR,
                                              List<int> lstAdressMacroTEN_BYTE_PTR,
                                              List<string[]> wordsPatternMacrosPointer,
                                              bool isFirstOpernad, ref bool hasMacro,
                                              int indexSeparatorInstruction)
        {
            if (lstAdressMacroBYTE_PTR.FindIndex(k => k.Equals(index_IP)) != -1)
            {
                // elimina a macro, para sobrar so o registrador e ou numero
                for (int i = 0; i < wordsPatternMacrosPointer[0].Length; i++)
                {
                    // Replace removes every occurrence of each word, even inside other tokens. For
                    // example, "MOV byte ptr [BX],AL" becomes "MOV   [BX],AL" and the later split
                    // drops the extra spaces.
                    instruction = instruction.Replace(wordsPatternMacrosPointer[0][i], "");
                }

                if (instruction.IndexOf("ptr") < indexSeparatorInstruction)
                {
                    isFirstOpernad = true;
                }
                else
                {
                    isFirstOpernad = false;
                }

                hasMacro = true;
                // The keyword's width wins over any register in the line, since Parser then skips
                // GetCapacityBytesByRegistersInInstruction.
                return 8;
            }
            else if (lstAdressMacroWORD_PTR.FindIndex(k => k.Equals(index_IP)) != -1)
            {
                // "MOV word ptr [BX],5" becomes "MOV   [BX],5" and gives 16.
                for (int i = 0; i < wordsPatternMacrosPointer[1].Length; i++)
                {
                    instruction = instruction.Replace(wordsPatternMacrosPointer[1][i], "");
                }

                if (instruction.IndexOf("ptr") < indexSeparatorInstruction)
                {
                    isFirstOpernad = true;
                }
                else
                {
                    isFirstOpernad = false;
                }

                hasMacro = true;
                return 16;
            }
            else if (lstAdressMacroDWORD_PTR.FindIndex(k => k.Equals(index_IP)) != -1)
            {
                for (int i = 0; i < wordsPatternMacrosPointer[2].Length; i++)
                {
                    instruction = instruction.Replace(wordsPatternMacrosPointer[2][i], "");
                }

                if (instruction.IndexOf("ptr") < indexSeparatorInstruction)
                {
                    isFirstOpernad = true;
                }
                else
                {
                    isFirstOpernad = false;
                }

                hasMacro = true;
                return 32;
            }
            else if (lstAdressMacroQWORD_PTR.FindIndex(k => k.Equals(index_IP)) != -1)
            {
                for (int i = 0; i < wordsPatternMacrosPointer[3].Length; i++)
                {
                    instruction = instruction.Replace(wordsPatternMacrosPointer[3][i], "");
                }

                if (instruction.IndexOf("ptr") < indexSeparatorInstruction)
                {
                    isFirstOpernad = true;
                }
                else
                {
                    isFirstOpernad = false;
                }

                hasMacro = true;

                return 64;
            }
            else if (lstAdressMacroTEN_BYTE_PTR.FindIndex(k => k.Equals(index_IP)) != -1)
            {
                // The tbyte case removes the same combined word set as the qword case, index 3.
                for (int i = 0; i < wordsPatternMacrosPointer[3].Length; i++)
                {
                    instruction = instruction.Replace(wordsPatternMacrosPointer[3][i], "");
                }

                if (instruction.IndexOf("ptr") < indexSeparatorInstruction)
                {
                    isFirstOpernad = true;
                }
                else
                {
                    isFirstOpernad = false;
                }

                hasMacro = true;

                return 80;
            }

            // A line in no list keeps the default width, and hasMacro stays false.
            return 32;
        }

        /// <summary>
        /// Turns one operand token into a Register. A named register comes back as the shared
        /// object. A bracket form becomes a new MemoryAsRegister with a type constant and its
        /// parts. An immediate becomes a new Register holding its value. Anything else goes to a
        /// name lookup, which returns null when nothing matches. New objects take the given width.
        /// </summary>
        private Register GetRegisterAndMemoryAcessMode(string instruction, string parte, int qtdBitsRegistador)
        {

            // Named registers are tried first, so "AX" is never read as an immediate or a memory
            // form.
            Register reg = this.GetRegisterByName(parte);



            if (reg != null)
            {
                return reg;
            }

            // tratamento de labels de indireção a memoria,

            if (parte.Contains("[") && parte.Contains("]"))
            {

                // The inner tokens are split out, so "[dado2]" gives the single token "dado2".
                string[] partesIntruction = parte.Split(new string[] { " ", "[", "]", ", " }, StringSplitOptions.RemoveEmptyEntries);


                if (partesIntruction != null && partesIntruction.Length > 0)
                {
                    // verify you are a label

                    if (this.dataLabels != null && this.dataLabels.Count > 0)
                    {
                        // A data label in brackets becomes a constant address. With dado1 db 5 at
                        // 0, "[dado2]" gets number 1 if dado2 follows it.
                        Label lblVar = this.dataLabels.Find(k => k.name == partesIntruction[0]);

                        if (lblVar != null) // caso sej, talvez não caia em nenhum dos abaixo,
                        {                     // pois são 10 padroes de declaracao

                            MemoryAsRegister addrIndirected = new MemoryAsRegister(parte, qtdBitsRegistador, MemoryAsRegister.TYPE_NUMBER_CONTANT);

                            addrIndirected.number = (int)lblVar.ipAdress;

                            return addrIndirected;
                        }
                    }
                }



                // verificar parte 3 de acesso a memoria
                if (partesIntruction.Length > 2 && this.isNumber(partesIntruction[2]))
                {
                    // With three or more inner tokens and a third one without letters, that third
                    // token alone is the address.
                    MemoryAsRegister addrIndirected = new MemoryAsRegister(parte, qtdBitsRegistador, MemoryAsRegister.TYPE_NUMBER_CONTANT);

                    addrIndirected.number = int.Parse(partesIntruction[2]);

                    return addrIndirected;
                }
                else if (this.countChars('+', parte) == 2 && parte.Contains(":"))
                {

                    // For "[DS:SI+BX+4]" the parts are DS, SI, BX and 4, which become the segment,
                    // the offset register, the base and the number offset.
                    string[] partesAcessoSegmentado = parte.Split(new string[] { "[", "]", ":", "+" }, StringSplitOptions.RemoveEmptyEntries);

                    MemoryAsRegister addrIndirected = new MemoryAsRegister(parte, qtdBitsRegistador, MemoryAsRegister.TYPE_20bits_PLUS_BASE_SEGMENT_PLUS_NUMEBER_OFFSET);



                    addrIndirected.regSegment = this.GetRegisterByName(partesAcessoSegmentado[0]);
                    addrIndirected.regOffset = this.GetRegisterByName(partesAcessoSegmentado[1]);

                    addrIndirected.Base1 = this.GetRegisterByName(partesAcessoSegmentado[2]);

                    addrIndirected.offset = int.Parse(partesAcessoSegmentado[3]);

                    return addrIndirected;
                }
                else if (!parte.Contains("+") && !parte.Contains(":"))
                {
                    string[] partes5 = parte.Split(new string[] { "[", "]" }, StringSplitOptions.RemoveEmptyEntries);

                    // "[1000]" becomes constant address 1000. isNumber only checks that there are
                    // no letters.
                    if (this.isNumber(partes5[0]))
                    {
                        MemoryAsRegister addrIndirected = new MemoryAsRegister(parte, qtdBitsRegistador, MemoryAsRegister.TYPE_NUMBER_CONTANT);

                        addrIndirected.number = int.Parse(partes5[0]);


                        return addrIndirected;
                    }


                    // "[BX]" becomes a base-register address. Base1 is null when the name is not a
                    // register.
                    MemoryAsRegister addrIndirected2 = new MemoryAsRegister(parte, qtdBitsRegistador, MemoryAsRegister.TYPE_REGISTER_BASE);

                    addrIndirected2.Base1 = this.GetRegisterByName(partes5[0]);


                    return addrIndirected2;

                }
                else if (parte.Contains(":"))
                {
                    // "[DS:SI]" keeps the segment and offset registers, and no '+' part is read.
                    string[] partes6 = parte.Split(new string[] { "[", "]", ":" }, StringSplitOptions.RemoveEmptyEntries);

                    Register r1 = this.GetRegisterByName(partes6[0]);
                    Register r2 = this.GetRegisterByName(partes6[1]);

                    MemoryAsRegister addrIndirected = new MemoryAsRegister(parte, qtdBitsRegistador, MemoryAsRegister.TYPE_MEMORY_20BITS);
                    addrIndirected.regSegment = r1;
                    addrIndirected.regOffset = r2;

                    return addrIndirected;
                }
                else if (!parte.Contains("+"))
                {
                    string[] partes4 = parte.Split(new string[] { "[", "]", "+" }, StringSplitOptions.RemoveEmptyEntries);

                    if (partes4 != null && partes4.Length != 0)
                    {
                        if (this.isNumber(partes4[0]))
                        {
                            MemoryAsRegister addrIndirected = new MemoryAsRegister(parte, qtdBitsRegistador, MemoryAsRegister.TYPE_NUMBER_CONTANT);
                            addrIndirected.number = int.Parse(partes4[0]);


                            return addrIndirected;
                        }
                        else if (!this.isNumber(partes4[0]))
                        {
                            return this.GetRegisterByName(partes4[0]);
                        }
                    }
                }
                else if (parte.Contains("+"))
                {
                    // The '+' forms are "[BX+4]" for base plus number, "[BX+SI]" for two bases and
                    // "[BX+SI+4]" for two bases plus a number. When the names do not resolve, the
                    // operand falls through to the tests below.
                    string[] partes5 = parte.Split(new string[] { "[", "]", "+" }, StringSplitOptions.RemoveEmptyEntries);

                    if (this.countChars('+', parte) == 1 && partes5.Length < 3 && this.isNumber(partes5[1]))
                    {
                        partes5 = parte.Split(new string[] { "[", "]", "+" }, StringSplitOptions.RemoveEmptyEntries);

                        Register r1 = this.GetRegisterByName(partes5[0]);

                        if (r1 != null && this.isNumber(partes5[1]))
                        {
                            // For "[BX+4]", Base1 is BX and offset is 4.
                            MemoryAsRegister addrIndirect = new MemoryAsRegister(parte, qtdBitsRegistador, MemoryAsRegister.TYPE_REGISTER_BASE_PLUS_NUMBER);
                            addrIndirect.Base1 = r1;
                            addrIndirect.offset = int.Parse(partes5[1]);

                            return addrIndirect;
                        }
                    }
                    else if (this.countChars('+', parte) == 1 && partes5.Length < 3 && !this.isNumber(partes5[1]))
                    {
                        Register r1 = this.GetRegisterByName(partes5[0]);
                        Register r2 = this.GetRegisterByName(partes5[1]);

                        if (r1 != null && r2 != null)
                        {
                            // For "[BX+SI]", the two registers are stored as Base1 and Base2.
                            MemoryAsRegister addrIndirect2 = new MemoryAsRegister(parte, qtdBitsRegistador, MemoryAsRegister.TYPE_TWO_REGISTERS_BASE);

                            addrIndirect2.Base1 = r1;
                            addrIndirect2.Base2 = r2;

                            return addrIndirect2;
                        }
                    }
                    else if (this.countChars('+', parte) == 2)
                    {
                        partes5 = parte.Split(new string[] { "[", "]", "+" }, StringSplitOptions.RemoveEmptyEntries);

                        Register r1 = this.GetRegisterByName(partes5[0]);
                        Register r2 = this.GetRegisterByName(partes5[1]);

                        if (r1 != null && r2 != null && this.isNumber(partes5[2]))
                        {
                            // For "[BX+SI+4]", Base1 is BX, Base2 is SI and offset is 4.
                            MemoryAsRegister indirectAddrs = new MemoryAsRegister(parte, qtdBitsRegistador, MemoryAsRegister.TYPE_TWO_REGISTERS_BASE_PLUS_NUMBER);

                            indirectAddrs.Base1 = r1;
                            indirectAddrs.Base2 = r2;
                            indirectAddrs.offset = int.Parse(partes5[2]);



                            return indirectAddrs;
                        }
                    }
                }
            }



            // verifica se é MOV E, AX então colocar criar memory as Register , segment: onde é eax



            string[] currentInst = instruction.Split(new string[] { ",", " " }, StringSplitOptions.RemoveEmptyEntries);


            // In "MOV x,n", the value comes from the third token of the whole line, not from
            // parte. Each such operand gets a new uniquely named temporary register.
            // A literal may carry a suffix, such as "1Fh" or "101b", which GetData reads.
            long imediato = 0;
            // In "MOV AX,5", AX was already returned as a register, so this makes "tmp0" holding 5
            // for the source. In "MOV x,3", where x is unknown, the first operand also comes back
            // as a temporary holding 3.
            if (currentInst.Length > 2 && this.isImediato(currentInst[2]) && currentInst[0] == "MOV")
            {
                Register regResult = new Register("tmp" + countRegistersAnonimo++.ToString(), qtdBitsRegistador);
                this.GetData(ref imediato, currentInst[2]);
                regResult.valor = imediato;
                return regResult;
            }
            else if (this.isImediato(parte) && currentInst[0] == "MOV")
            {
                // A MOV whose third token is not an immediate but whose operand is gets a register
                // named by the literal text itself.
                Register regResult = new Register(parte, qtdBitsRegistador);
                this.GetData(ref imediato, parte);
                regResult.valor = imediato;
                return regResult;
            }
            else if (this.isImediato(parte))
            {
                // For other instructions, "ADD AX,3" gives a register named "3" holding 3. It is
                // in no list, so Parser sets its width to the line's.
                Register regResult = new Register(parte, qtdBitsRegistador);
                this.GetData(ref imediato, parte);
                regResult.valor = imediato;
                return regResult;
            }


            // The last try is a name lookup, which gives null for an unknown token.
            return this.GetRegisterByName(parte);
        }

        public bool isNumber(string str)
        {
            // True for any text with no cased letters, so "1000", "-5" and "1.0" pass and "1Fh"
            // does not.
            return str.ToLower() == str.ToUpper();
        }

        /// <summary>
        /// This is true for a literal: a plain number, or one that starts with a digit and carries
        /// a suffix, such as "1Fh" or "101b".
        /// </summary>
        private bool isImediato(string str)
        {
            // str[0] is read, so an empty string throws. Tokens from Parser's split are never
            // empty.
            return this.isNumber(str) || char.IsDigit(str[0]);
        }

        private int countChars(char c, string str)
        {
            // Parser uses '+' counts to pick memory forms and comma counts to find a third
            // operand.
            int counter = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == c)
                {
                    counter++;
                    continue;
                }
            }

            return counter;
        }

        public int GetMemory(long adress, int qtdBitsRegistrador)
        {
            // Reads qtdBitsRegistrador / 8 bytes from adress, low byte first, with no sign
            // extension. One byte FF at 8 bits gives 255. At 32 bits, four FF bytes go past int's
            // range and in the default unchecked context give -1. A width of 0 gives 0.
            int valorResultado = 0;
            int m = 1; ;
            for (int pos = 0; pos < qtdBitsRegistrador / 8; pos++)
            {
                // An address past the end of memory throws IndexOutOfRangeException.
                valorResultado = valorResultado + (VM.memory[adress + pos] * m);
                m = m * 256;
            }
            return valorResultado;
        }

        public long GetMemory64Bits(long adress, int qtdBitsRegistrador)
        {
            // Same as GetMemory but summed in long. Eight FF bytes at 64 bits give -1, and the
            // final value of m is never used.
            long m = 1; ;
            long valorResultado = 0;

            for (int pos = 0; pos < qtdBitsRegistrador / 8; pos++)
            {
                valorResultado = valorResultado + (VM.memory[adress + pos] * m);

                m = m * 256;
            }
            return valorResultado;
        }

        /// <summary>
        /// This writes little-endian, low byte first, in two's complement. For example, 0xFF00 at
        /// 16 bits stores 00 then FF, and -1 stores FF FF. Widths other than 8, 16 and 32 write
        /// nothing.
        /// </summary>
        public void SetMemory(long adress, long valor, int qtdBitsRegister)
        {
            // The shifts are arithmetic, so a negative value writes its two's-complement bytes.
            switch (qtdBitsRegister)
            {
                case 8:
                    VM.memory[adress] = (byte)(valor & 0xFF);
                    break;
                case 16:
                    VM.memory[adress] = (byte)(valor & 0xFF);
                    valor = valor >> 8;
                    VM.memory[adress + 1] = (byte)(valor & 0xFF);
                    break;
                case 32:
                    VM.memory[adress] = (byte)(valor & 0xFF);
                    valor = valor >> 8;
                    VM.memory[adress + 1] = (byte)(valor & 0xFF);
                    valor = valor >> 8;
                    VM.memory[adress + 2] = (byte)(valor & 0xFF);
                    valor = valor >> 8;
                    VM.memory[adress + 3] = (byte)(valor & 0xFF);
                    break;
            }
        }

        /// <summary>
        /// This always writes 8 bytes, low byte first, in two's complement, starting at adress.
        /// </summary>
        public void SetMemory64Bits(long adress, long valor)
        {
            // An address within 7 bytes of the end of memory throws partway, after the earlier
            // bytes are written.
            for (int i = 0; i < 8; i++)
            {
                VM.memory[adress + i] = (byte)(valor & 0xFF);
                valor = valor >> 8;
            }
        }

        public Register GetRegisterByName(string name)
        {

            // The lists are searched in order (general, parameters, locals, control) with a
            // case-sensitive exact match, so "ax" is not found and the first match wins.
            for (int i = 0; i < this.regsDeUsoGeral.Count; i++)
            {
                if (this.regsDeUsoGeral[i].Name == name)
                    return this.regsDeUsoGeral[i];
            }

            for (int i = 0; i < this.regsParametros.Count; i++)
            {
                if (this.regsParametros[i].Name == name)
                    return this.regsParametros[i];
            }



            for (int i = 0; i < this.regsVariaveisLocais.Count; i++)
            {
                if (this.regsVariaveisLocais[i].Name == name)
                    return this.regsVariaveisLocais[i];
            }

            for (int i = 0; i < this.regsControle.Count; i++)
            {
                if (this.regsControle[i].Name == name)
                    return this.regsControle[i];
            }

            // Unknown names give null. The ymm registers are in no list, so their names give null
            // too.
            return null;
        }




        private void GetProcessingPointers(List<string> codeRAW,
                                           ref List<int> IPs_patern_bytePtr,
                                           ref List<int> IPs_patern_wordPtr,
                                           ref List<int> IPs_pattern_dwordPtr,
                                           ref List<int> IPs_pattern_qwordPtr,
                                           ref List<int> IPs_pattern_dtTenBytePtr)
        {
            // Only three of the five lists are replaced here. The qword and tbyte lists are
            // appended to, and Parser creates them fresh on each call.
            IPs_patern_bytePtr = new List<int>();
            IPs_patern_wordPtr = new List<int>();
            IPs_pattern_dwordPtr = new List<int>();

            string pattern_ptr_8bits = "byte ptr";
            string pattern_ptr_16bits = "word ptr";
            string pattern_ptr_32bits = "dword ptr";
            string pattern_ptr_64bits = "qword ptr";
            string pattern_ptr_10bytes = "tbyte ptr";

            // A line is added to every list whose keyword pair SearchWords finds in it, using
            // space, brackets and comma as separators.
            for (int iLinha = 0; iLinha < codeRAW.Count; iLinha++)
            {
                if (Utils.SearchWords(codeRAW[iLinha], pattern_ptr_8bits.Split(' '), new char[] { ' ', '[', ']', ',' }))
                {
                    IPs_patern_bytePtr.Add(iLinha);
                }

                if (Utils.SearchWords(codeRAW[iLinha], pattern_ptr_16bits.Split(' '), new char[] { ' ', '[', ']', ',' }))
                {
                    IPs_patern_wordPtr.Add(iLinha);
                }

                if (Utils.SearchWords(codeRAW[iLinha], pattern_ptr_32bits.Split(' '), new char[] { ' ', '[', ']', ',' }))
                {
                    IPs_pattern_dwordPtr.Add(iLinha);
                }

                if (Utils.SearchWords(codeRAW[iLinha], pattern_ptr_64bits.Split(' '), new char[] { ' ', '[', ']', ',' }))
                {
                    IPs_pattern_qwordPtr.Add(iLinha);
                }

                if (Utils.SearchWords(codeRAW[iLinha], pattern_ptr_10bytes.Split(' '), new char[] { ' ', '[', ']', ',' }))
                {
                    IPs_pattern_dtTenBytePtr.Add(iLinha);
                }
            }
        }

        public void InitMaquinaVirtual()
        {
            // Clears the compiled program and both label lists, so the next Parser starts from
            // empty lists.
            this.codeInstr.Clear();
            this.labels.Clear();
            this.dataLabels.Clear();




            // New arrays start as zeros, so data laid by the next Parser lands on clean memory.
            VM.stack = new byte[this.QuantityStack];

            VM.stack8087 = new Stack8087(this.QuantityStack8087);

            for (int i = 0; i < this.QuantityStack8087; i++)
            {
                VM.stack8087.stack[i] = 0;
            }


            this.capacityBitsInstrucions.Clear();

            // memory is replaced here, while Parser leaves it alone, so bytes that a test writes
            // after this call survive compilation.
            VM.memory = new byte[this.QuantityMemory];

            // Flags are cleared both as a value and through FlagsConfig.
            VM.flags.valor = 0;
            FlagsConfig.ResetsRegisterFlags();


            // General registers also get their original width back, undoing widths set while they
            // were used as operands.
            for (int i = 0; i < this.regsDeUsoGeral.Count; i++)
            {

                this.regsDeUsoGeral[i].qtdBitsDoRegister = this.regsDeUsoGeral[i].qtdBitsDoRegisterOriginal;
                this.regsDeUsoGeral[i].valor = 0;

                if (this.regsDeUsoGeral[i].pack != null)
                {
                    for (int j = 0; j < this.regsDeUsoGeral[i].pack.Length; j++)
                    {
                        this.regsDeUsoGeral[i].pack[j] = 0;
                    }
                }
            }


            // Locals, parameters and control registers are zeroed but keep their current width.
            for (int i = 0; i < this.regsVariaveisLocais.Count; i++)
            {

                this.regsVariaveisLocais[i].valor = 0;

                if (this.regsVariaveisLocais[i].pack != null)
                {
                    for (int j = 0; j < this.regsVariaveisLocais[i].pack.Length; j++)
                    {
                        this.regsVariaveisLocais[i].pack[j] = 0;
                    }
                }
            }


            for (int i = 0; i < this.regsParametros.Count; i++)
            {

                this.regsParametros[i].valor = 0;

                if (this.regsParametros[i].pack != null)
                {
                    for (int j = 0; j < this.regsParametros[i].pack.Length; j++)
                    {
                        this.regsParametros[i].pack[j] = 0;
                    }
                }
            }




            // SP is in this list, so it is zeroed here and set again below.
            for (int i = 0; i < this.regsControle.Count; i++)
            {

                this.regsControle[i].valor = 0;

                if (this.regsControle[i].pack != null)
                {
                    for (int j = 0; j < this.regsControle[i].pack.Length; j++)
                    {
                        this.regsControle[i].pack[j] = 0;
                    }
                }
            }


            // SP is reset after the loop that zeroed it, so the stack starts at its top again.
            this.SP.valor = this.QuantityStack - 1;

        }

        /// <summary>
        /// Each test calls InitMaquinaVirtual first because every test shares the singleton.
        /// </summary>
        public class TestesInstrucaoCALLeRET : SuiteClasseTestes
        {
            public TestesInstrucaoCALLeRET() : base("testes de instrucao call, ret")
            {
            }
            public void TesteAcessoAMemoria(AssercaoSuiteClasse assercao)


            {
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().Parser(
                    "dado1: dw 25", // labels
                    "dado2: db 1",
                    "MOV BX,[dado2]"
                    );



                // The two data lines are removed during the label pass, so only the MOV becomes an
                // instruction.
                assercao.IsTrue(VM.Inst().codeInstr.Count == 1);

            }


            public void TesteInicializacaoDeDados(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().Parser(
                    "dado1: dw 25", // labels
                    "dado2: .double 1.0",
                    "dado3: .float 1.1",
                    "LEA DX, dado3",
                    "LEA BX, dado2",
                    "LEA CX, dado1"
                    );



                // The assertion passes with a constant true, so the test fails only if Parser ends
                // the process on a compile error.
                assercao.IsTrue(true, "dado1: dw 25, dado2: .double 1.0, dado3: .float 1.1, LEA DX, dado3, LEA BX, dado2, LEA CX, dado1");

            }


            public void TesteChamadaSubRotina(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().Parser(
                    "CALL fncPrint",
                    "JUMP quit",
                    "fncPrint: MOV AX,1",
                    "RET",
                    "quit: MOV BX,1"
                    );

                // The program runs after compiling, and the test expects both the subroutine's MOV
                // and the MOV at quit to have run.
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().AX.valor == 1 && VM.Inst().BX.valor == 1, "testes de chamada de sub-rotina");
            }
        }

        public class TestesInstrucoesDefinicoesDeDados : SuiteClasseTestes
        {
            /// <summary>
            /// A double-quote character used to build string literals in the lines.
            /// </summary>
            char aspas = '"';
            public TestesInstrucoesDefinicoesDeDados() : base("testes de instrucoes de entrada e definicao de dados")
            {

            }

            public void TestesOperadorNaoInicializacao(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                // The byte is set after reset, so a 0 afterwards shows that "?" wrote over it.
                VM.memory[0] = 1;

                VM.Inst().Parser("dado1 db ?");

                assercao.IsTrue(VM.memory[0] == 0, "operador ?");


            }
            public void TestesInstrucoesArrays(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                // The comma-separated values are expected at consecutive bytes from address 0.
                VM.Inst().Parser("dado1 db 20,30,50,60,70,80");

                assercao.IsTrue(VM.memory[0] == 20 && VM.memory[1] == 30 &&
                                VM.memory[2] == 50 && VM.memory[3] == 60 &&
                                VM.memory[4] == 70 && VM.memory[5] == 80, "inicializacao de dados array");

            }


            public void TestesInstrucoesDBDWDD(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().Parser("dado1 db " + aspas + "hello World" + aspas + ",0");

                // The expected bytes are the ASCII codes of the text followed by the 0. One code
                // label is expected because the name has no colon.
                assercao.IsTrue(VM.memory[0] == 104 && VM.memory[1] == 101 &&
                                VM.memory[2] == 108 && VM.memory[3] == 108 &&
                                VM.memory[4] == 111 && VM.memory[5] == 32 &&
                                VM.memory[6] == 87 && VM.memory[7] == 111 &&
                                VM.memory[8] == 114 && VM.memory[9] == 108 &&
                                VM.memory[10] == 100 && VM.memory[11] == 0 && VM.Inst().labels.Count == 1, "instrucao definicao de texto");




                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser("dado1 dw 1010b");
                // "1010b" is 10, written as a word whose low byte is at address 0.
                assercao.IsTrue(VM.memory[0] == 10 && VM.Inst().labels.Count == 1, "dado1 db 1010b");

                VM.Inst().InitMaquinaVirtual(); // dw FFFF
                VM.Inst().Parser("dado1 dw FFFFh", "dado2 dw ff00H");
                // FFFFh gives FF FF at 0 and 1, and ff00H gives 00 FF at 2 and 3, low byte first.
                assercao.IsTrue(VM.memory[0] == 255 && VM.memory[1] == 255 && VM.memory[2] == 0 && VM.memory[3] == 255 && VM.Inst().labels.Count == 2, "dw dado1 ffffh");



                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser("dado1 db 20");

                assercao.IsTrue(VM.memory[0] == 20 && VM.Inst().labels.Count == 1, "db dado1 20");


            }

        }

        public class TestesInstrucoesComLabel : SuiteClasseTestes
        {

            public TestesInstrucoesComLabel() : base("testes de instrucoes que utilizam label")
            {

            }
            public void TesteInstrucoesLEA_LDS_LES(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                // Set after reset and before compiling, so the byte is still there when LDS runs.
                VM.memory[1000] = 8; // byte
                VM.Inst().Parser(
                    "MOV DS,1",
                    "MOV DX,1000",
                    "LDS SI,[DX]"
                    );
                VM.Inst().Run();


                assercao.IsTrue(VM.Inst().SI.valor == 8 && VM.Inst().ES.valor == 0, "LDS SI,[DX]");


                VM.Inst().InitMaquinaVirtual();

                VM.memory[1000] = 5;
                VM.Inst().Parser(
                    "MOV ES,1",
                    "MOV BX,1000",
                    "LES SI,[BX]"
                    );
                VM.Inst().Run();


                assercao.IsTrue(VM.Inst().SI.valor == 5 && VM.Inst().ES.valor == 0, "LES SI,[BX]");




                VM.Inst().InitMaquinaVirtual();
                VM.memory[1000] = 5;
                VM.Inst().Parser(
                    "dado2: dw 10",
                    "dado1: db 5",
                    "LEA AX,dado1"
                    );
                VM.Inst().Run();

                // dado2 takes two bytes from 0, so dado1's address is expected to be 2.
                assercao.IsTrue(VM.Inst().AX.valor == 2, "LEA AX,dado1");
            }

        }

        public class TestesInstrucoesEmGeral : SuiteClasseTestes
        {
            public TestesInstrucoesEmGeral() : base("testes de parser")
            {

            }

            /// <summary>
            /// These tests assert nothing, so they pass unless compilation ends the process.
            /// </summary>
            public void TestesParser(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();

                VM.Inst().Parser("ADD EAX,EBX");

            }


            public void TesteLABELS(AssercaoSuiteClasse assercao)
            {

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser("loop1: MOV EAX,1", "endLoop1: MOV EAX,3");
            }

        }

        public class TestesInstanciacaoRegistradores : SuiteClasseTestes
        {
            public TestesInstanciacaoRegistradores() : base("cenarios de teste de instanciacao e manuseio de registradores")
            {

            }

            public void TesteLabelsInAcessMemory(AssercaoSuiteClasse assercao)
            {
                List<string> instrucoes = new List<string>();

                instrucoes.Add("dado1: db 5");
                instrucoes.Add("dado2: db 11");
                instrucoes.Add("MOV AH,[dado2]");

                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(instrucoes.ToArray());

                // Two data labels and one instruction are expected, since data lines are removed
                // from the code.
                assercao.IsTrue(VM.Inst().dataLabels.Count == 2 && VM.Inst().codeInstr.Count == 1, "MOV AH,[dado2]");
            }

            public void TesteObterRegistradoresLOW_HIGH(AssercaoSuiteClasse assercao)
            {
                // Only EAX is written. AX and AL are expected to read 5 and AH 0 through the
                // parent links given in the constructor.
                VM.Inst().EAX.valor = 5;

                VM.Inst().GetRegisterByName("AX");

                assercao.IsTrue(VM.Inst().GetRegisterByName("AX").valor == 5, "regitrador 16 bits AX");


                VM.Inst().GetRegisterByName("AL");
                assercao.IsTrue(VM.Inst().GetRegisterByName("AL").valor == 5, "registrador de 8 bits AL");

                VM.Inst().GetRegisterByName("AH");
                assercao.IsTrue(VM.Inst().GetRegisterByName("AH").valor == 0, "registrador de 8 bits AH");

            }
        }
    }
}
