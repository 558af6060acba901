using System;
using System.Collections.Generic;
using System.Linq;
using ProjetoEstudosAssembly.Main;
using System.IO;

namespace ProjetoEstudosAssembly.libraries.macro_functions
{
    /// <summary>
    /// A macro function built from a "defnc name(IN...)=&gt;(OUT...)" header, its body lines and a
    /// closing line "end defnc". Every constructed instance registers itself in functionsCode.
    /// </summary>
    public class FncMacro
    {
        public string name = "";
        public string cabecalho = "";
        public List<Instrucao> instrucoesMacro = new List<Instrucao>();
        public List<int> capacityBitsMacro = new List<int>();
        public List<string> instrucoesACompilar = new List<string>();
        private List<string> registersIN = new List<string>();
        public List<string> registersOUT = new List<string>();
        public List<Register> registersToPush = new List<Register>();

        //tabela dos macro funcoes ja carregados e compilados na memoria
        public static List<FncMacro> functionsCode = new List<FncMacro>();

        /// <summary>
        /// Clears the parsed state but not registersToPush and not the functionsCode entry, so a
        /// reset macro stays listed.
        /// </summary>
        /// <summary>
        /// A block starts at a line whose first word is defnc.
        /// </summary>
        public static bool InicioDeBloco(string linha)
        {
            string[] palavras = linha.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            return palavras.Length > 0 && palavras[0] == "defnc";
        }

        /// <summary>
        /// A block ends at the line "end defnc".
        /// </summary>
        public static bool FimDeBloco(string linha)
        {
            return string.Join(" ", linha.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)) == "end defnc";
        }

        public void Reset(){
            registersIN.Clear();
            registersOUT.Clear();
            instrucoesMacro.Clear();
            instrucoesACompilar.Clear();
            cabecalho="";
            name="";
        }

        public FncMacro(List<string> instrucoes, int ipCounter)
        {
            //mover as instrucoes recebidas para o campo instrucoesACompilar
            instrucoesACompilar = instrucoes.ToList();
            List<string> instrucoesRAW = new List<string>();

            if (instrucoes != null)
            {
                for (int i = ipCounter; i < instrucoes.Count; i++)
                {

                    // Any line whose first word is "defnc" counts as a header; a later such line
                    // replaces the earlier one.
                    if (InicioDeBloco(instrucoes[i]))
                    {
                        cabecalho = instrucoes[i];
                    }
                    else
                    {
                        // The closing line is kept in instrucoesRAW; FncMacroDefinition cuts it
                        // off again before parsing.
                        if (FimDeBloco(instrucoes[i]))
                        {
                            //last line of macro DEFINITION
                            instrucoesRAW.Add(instrucoes[i]);
                            break;
                        }

                        instrucoesRAW.Add(instrucoes[i]);
                    }
                }
            }

            // A failed definition is still added to functionsCode below, with whatever name was
            // set.
            if(!FncMacroDefinition(instrucoesRAW))
            {
                Console.WriteLine("fail in the buinding function: {0}", name);
                Console.WriteLine("PRESS ENTER TO CONTINUE");
                Console.ReadLine();
            }

            functionsCode.Add(this);
        }

        public bool FncMacroDefinition(List<string> instrucoesRAW)
        {
            if (instrucoesRAW == null || instrucoesRAW.Count == 0)
                return false;

            // For "defnc funcao1(AX,BX)=>(DX,DI)" the split yields "defnc", "funcao1", "AX,BX",
            // "=>", "DX,DI", "", so j[1] is the name. Split never returns an empty array, so an
            // empty header reaches j[1] and throws.
            string[] j = cabecalho.Split(new char[]{' ', '(',')'});
            if(j==null || j.Length==0)
            return false;

            name = j[1];
            // Index 1 takes the first parenthesised group (inputs), index 2 the second (outputs).
            registersIN = ExtraiTokensDefinicao(1, "(", ")", cabecalho);
            registersOUT = ExtraiTokensDefinicao(2, "(", ")", cabecalho);

            // Body ends at the first closing line; without one the whole list is compiled.
            int finishIndexCode = instrucoesRAW.FindIndex(l => l == "endDefnc" || FimDeBloco(l));
            if (finishIndexCode == -1)
                finishIndexCode = instrucoesRAW.Count;
            //para NAO fazer parsing na execucao regular
            //usar no runtime do interpretador
            List<string> realCode = instrucoesRAW.GetRange(0,finishIndexCode);
            
            //salvar as intrucoes da VM
            List<Instrucao> instrucoesVM = VM.Inst().codeInstr.ToList();
            List<int> largurasVM = VM.Inst().capacityBitsInstrucions;
            long cicloIpCounter = VM.Inst().IPCounter;

            VM.Inst().codeInstr.Clear();
            VM.Inst().capacityBitsInstrucions = new List<int>();
            //comilar So o codigo da macro
            VM.Inst().Parser(realCode.ToArray());
            
            instrucoesMacro = VM.Inst().codeInstr.ToList();
            // The macro's line widths stay with it, for the flags of its own instructions.
            capacityBitsMacro = VM.Inst().capacityBitsInstrucions;

            //devolva as instrucoes para a VM
            VM.Inst().codeInstr = instrucoesVM;
            VM.Inst().capacityBitsInstrucions = largurasVM;
            VM.Inst().IPCounter = cicloIpCounter;

            // Collects each instruction's first register. Registers not named as outputs are added
            // once by name; output registers are added every time they appear, so duplicates are
            // possible.
            for (int i = 0; i < instrucoesMacro.Count; i++)
            {
                //rever as instrucoes do codigo da macro
                if (instrucoesMacro[i].registers.Count > 0)
                {
                    Register r0 = instrucoesMacro[i].registers[0];
                    if (r0 != null)
                    {
                        if (registersOUT.FindIndex(k => k.Equals(r0.Name)) == -1)
                        {
                            Register rr = registersToPush.Find(k => k.Name == r0.Name);
                            if (rr == null)
                                registersToPush.Add(r0);
                        }
                        else
                            registersToPush.Add(r0);
                        
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the names between the Nth opening and Nth closing mark, split on commas. Spaces
        /// are kept in the names. The search starts at index 1, so a mark at index 0 is never
        /// found. Missing marks give an empty list.
        /// </summary>
        private List<string> ExtraiTokensDefinicao(int contadorOperadorAbre, string operadorAbre, string operadorFecha, string tokensRAW)
        {
            int indexIn1 = 0;
            int indexIn2 = 0;
            for (int i = 0; i < contadorOperadorAbre; i++)
            {
                indexIn1 = tokensRAW.IndexOf(operadorAbre, indexIn1 + 1);
                if (indexIn1 == -1)
                    return new List<string>();
            }
            for (int i = 0; i < contadorOperadorAbre; i++)
            {
                indexIn2 = tokensRAW.IndexOf(operadorFecha, indexIn2 + 1);
                if (indexIn2 == -1)
                    return new List<string>();
            }

            string nomeRegistrador = "";
            List<string> nomeRegistradores = new List<string>();

            // The range includes both marks; they are skipped by the character test.
            for (int i = indexIn1; i <= indexIn2; i++)
            {
                if (tokensRAW[i] == ',')
                {
                    nomeRegistradores.Add(nomeRegistrador);
                    nomeRegistrador = "";
                }
                else if (tokensRAW[i] != '(' && tokensRAW[i] != ')')
                {
                    nomeRegistrador += tokensRAW[i];
                }
            }
            if (nomeRegistrador != "")
                nomeRegistradores.Add(nomeRegistrador);


            return nomeRegistradores;
        }

        public void SAVEModule(string nameFunction){

            // Writes the full source (header, body and closing line) so LOADModule can recompile
            // it, into the functions folder of the working directory, created when missing.
            Directory.CreateDirectory("functions");
            FileStream fs = new FileStream(Path.Combine("functions", nameFunction + ".mod"), FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);

            int i = 0;
            while( i < instrucoesACompilar.Count){
             sw.WriteLine(instrucoesACompilar[i]);   
                i++;
            }

            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Reads the module into this instance, then compiles it into a new FncMacro that only
        /// registers itself in functionsCode; this instance's name and registers are not refilled.
        /// </summary>
        public void LOADModule(string nameFunction){
            instrucoesACompilar = new List<string>();
            StreamReader sw = new StreamReader(Path.Combine("functions", nameFunction + ".mod"));

            while( !sw.EndOfStream ){
             instrucoesACompilar.Add(sw.ReadLine());   
            }

            sw.Close();

            new FncMacro(instrucoesACompilar,0);
        }

        public class Testes:parser.SuiteClasseTestes
        {
            public Testes():base("testes de funcao macro defnc")
            {}
            public void TesteModulosDeFuncao(AssercaoSuiteClasse assercao)
            {
                List<string> instrucoesDaDefinicaoDeFuncao = new List<string>()
				{
					"defnc funcao1(AX,BX)=>(DX,DI)",
					"MOV AX,1",
					"MOV DX,3",
					"end defnc"
				};
                FncMacro funcao1 = new FncMacro(instrucoesDaDefinicaoDeFuncao,0);

                //salvar as instrucoes como um modulo
                funcao1.SAVEModule("funcao1");

                //carregar e recompilar novamente as instrucoes do arquivo salvo
                funcao1.Reset();
                funcao1.LOADModule("funcao1");

                //confirmar se as funcoes ficaram certas
                assercao.IsTrue( FncMacro.functionsCode.Count == 2 , "defnc funcao1(AX,BX)=>(DX,DI)");
                
            }

            public void TesteExtracaoCabecalho(AssercaoSuiteClasse assercao)
            {
                List<string> instrucoesDaDefinicaoDeFuncao = new List<string>()
				{
					"defnc funcao1(AX,BX)=>(DX,DI)",
					"MOV AX,1",
					"MOV DX,3",
					"end defnc"
				};

                FncMacro funcao1 = new FncMacro(instrucoesDaDefinicaoDeFuncao,0);

                assercao.IsTrue( funcao1.name == "funcao1" && funcao1.registersIN.Count == 2 && funcao1.registersOUT.Count==2 );
            }

        }
    }
}
