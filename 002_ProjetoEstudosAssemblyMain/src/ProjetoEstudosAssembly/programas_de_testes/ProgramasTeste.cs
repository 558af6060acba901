/*
 * A suite of demonstration runs in which each method executes one assembly program, mostly through
 * ParserFile.ExecuteFile, from a path relative to the working directory. A missing file makes the
 * StreamReader inside ExecuteFile throw. None of the methods uses its assercao argument, so each
 * run's result is only what the program itself does and prints. The first five end the process
 * with Environment.Exit(0) after a pause, so nothing after them runs in that process. Several
 * others wait for Enter, and the rest return as soon as the program finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProjetoEstudosAssembly.Main;
using parser;
using ProjetoEstudosAssembly.libraries.macro_functions;

namespace ProjetoEstudosAssembly.programas_de_testes
{
    /// <summary>
    /// The base constructor receives the suite's description; each test method takes one
    /// AssercaoSuiteClasse argument.
    /// </summary>
    public class ProgramasTeste : SuiteClasseTestes
    {
        public ProgramasTeste(): base("pequenos programas assembly para pratica")
        {}
        /// <summary>
        /// Pauses for Enter so the output stays on screen, then exits with code 0 whatever the
        /// program did.
        /// </summary>
        public void TesteIncArrayPrograma(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/programas demonstracao/incArray.asm");
            Console.WriteLine("PRESS ENTER para terminar o teste");
            Console.ReadLine();
            Environment.Exit(0);

        }
        /// <summary>
        /// Same run, pause and exit sequence as TesteIncArrayPrograma, with a different program
        /// file.
        /// </summary>
        public void TesteEscreveCaracteresRandomicamenteEComCores(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/programas demonstracao/writeRandomColorChar.asm");
            Console.WriteLine("PRESS ENTER para terminar o teste");
            Console.ReadLine();
            Environment.Exit(0);

        }
        public void TesteSomaDoisNumerosRetornoEmAX(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/programas demonstracao/somaNumerosResultadoEmAX.asm");
            Console.WriteLine("PRESS ENTER para terminar o teste");
            Console.ReadLine();
            Environment.Exit(0);

        }
        public void TesteProcuraNumeroEmMatriz(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/programas demonstracao/numeroEmMatrizProcura.asm");
            Console.WriteLine("PRESS ENTER para terminar o teste");
            Console.ReadLine();
            Environment.Exit(0);

        }
        public void TesteSomaDecrescente(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/programas demonstracao/calcSomaDecrescente.asm");
            Console.WriteLine("PRESS ENTER para terminar o teste");
            Console.ReadLine();
            Environment.Exit(0);
        }
        public void TesteConversaoDecimalParaBinario(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {

            // This path sits directly under arquivos assembly testes, not in the programas
            // demonstracao subfolder the exiting tests use.
            ParserFile.ExecuteFile(@"arquivos assembly testes/progDecimalToText.asm");

            // Waits for Enter but, unlike the exiting tests, then returns to its caller.
            Console.WriteLine("PRESS ENTER para terminar o teste");
            Console.ReadLine();

        }

        public void TesteEscreverDadosRegisterSIMD(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            // The lines are only read here, not run, and are handed to FncMacro with 0 as the
            // second argument.
            var lns = ParserFile.LoadFile(@"arquivos assembly testes/dfnPresentationRegSIMD.asm");

            var c = new FncMacro(lns, 0);

            // SAVEModule is called with the name macroSIMDReg before progDemoDefnc.asm is
            // executed; nothing pauses afterwards.
            c.SAVEModule("macroSIMDReg");

            ParserFile.ExecuteFile(@"arquivos assembly testes/progDemoDefnc.asm");

        }

        public void TesteEscreverMAXPackDouble(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/progMAX_SIMD.asm");

            Console.WriteLine("PRESS ENTER para terminar o teste");
            Console.ReadLine();

        }
        public void TesteEscreverDIVPackDouble(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {

            ParserFile.ExecuteFile(@"arquivos assembly testes/progDIV_SSE.asm");

            Console.WriteLine("PRESS ENTER para terminar o teste");
            Console.ReadLine();

        }
        public void TesteEscreverMulPackDoubles(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/progMUL_SSE.asm");

            Console.WriteLine("PRESS ENTER para terminar o teste");
            Console.ReadLine();

        }

        public void TesteEscreverSomaPacksDoubles(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {

            // No pause: the method returns as soon as Run does.
            ParserFile.ExecuteFile(@"arquivos assembly testes/progADDPacksDouble.asm");

        }
        public void TesteEscreverUmPackDouble(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {

            ParserFile.ExecuteFile(@"arquivos assembly testes/progWritePackDouble.asm");

        }
        public void TestesProcessamentoDeDadosDouble(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/progDoubles.asm");

        }


        public void TesteChamadasSubRotina(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/progSubRotinaWriteNumbero.asm");
        }


        public void TesteNumerosListaReverso(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/programNumerosReverso.asm");
            // The prompt text differs, but it is the same Enter wait as the other pausing tests,
            // and the method then returns.
            Console.WriteLine("press enter to other cenaries");
            Console.ReadLine();
        }

        public void TesteONumeroMenor(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/programOMenor.asm");
        }

        public void TesteProgramQualMaiorNumero(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/progQualMMaiorNumero.asm");

        }

        public void TesteProgramContagem5Numeros(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/progContagem5Numeros.asm");

        }

        public void TesteProgramaMenorNumero(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/progMenorNumeroLista.asm");
            
        }

        public void TesteProgramaMaiorNumero(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/progMaiorNumeroLista.asm");

        }

        public void TesteProgramaCalculoDeArea(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/progCalcArea.asm");
        }

        public void TesteProgramaFatorial(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            ParserFile.ExecuteFile(@"arquivos assembly testes/progFatorial.asm");

        }

        /// <summary>
        /// Builds the program in memory instead of reading a file, and follows ExecuteFile's order:
        /// InitMaquinaVirtual, then Parser, then Run.
        /// </summary>
        public void TesteProvaDeMOV(SuiteClasseTestes.AssercaoSuiteClasse assercao)
        {
            List<string> lines = new List<string>();
            lines.Add("MOV AX,1");
            lines.Add("LEA DX,0");
            lines.Add("MOV AX,word ptr[DX]");

            VM.Inst().InitMaquinaVirtual();
            VM.Inst().Parser(lines.ToArray());
            VM.Inst().Run();
        }


    }
}
