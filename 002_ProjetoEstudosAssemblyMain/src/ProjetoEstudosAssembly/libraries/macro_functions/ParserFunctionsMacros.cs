/*
 * Turns a CALL_SYS source line into an instruction object and tests that path by parsing and
 * running small programs. Parser appends to the caller's list passed by reference and reports
 * through its return value whether it recognized the line. The test builds each program as a list
 * of lines, then calls InitMaquinaVirtual, Parser and Run on the shared VM instance in that order.
 */
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Main.macro_functions;
using System.Collections.Generic;
using System.Linq;

namespace ProjetoEstudosAssembly.libraries.macro_functions
{
    class ParserFunctionsMacros
    {
        /// <summary>
        /// Only the exact name "CALL_SYS" is handled. It appends one CALL_SYS built from the whole
        /// line and returns true. Any other name leaves code unchanged and returns false.
        /// </summary>
        public static bool Parser(ref List<Instrucao> code, string nomeInstrucao, string instrucaoInteiro)
        {
            switch (nomeInstrucao)
            {
                case "CALL_SYS":
                    code.Add(new CALL_SYS(instrucaoInteiro));
                    return true;
                default:
                    return false;
            }
        }

        public class Testes : parser.SuiteClasseTestes
        {
            public Testes() : base("testes de instrucoes de macro funcoes e funcoes de sistema")
            { }
            /// <summary>
            /// Four programs run one after another, each after its own InitMaquinaVirtual call.
            /// None of them checks a result through assercao.
            /// </summary>
            public void TesteCallSYS_helloWorld(AssercaoSuiteClasse assercao)
            {
                string aspas = '"'.ToString();

                List<string> linhaDeProgramaInLista = new List<string>();
                linhaDeProgramaInLista.Add("operando1: dw 56");
                linhaDeProgramaInLista.Add("LEA DX, operando1");
                linhaDeProgramaInLista.Add("CALL_SYS writeInteger (DX)"); //mudar dw para db para testar com db
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(linhaDeProgramaInLista.ToArray());
                VM.Inst().Run();

                linhaDeProgramaInLista.Clear();
                linhaDeProgramaInLista.Add("msg: " + aspas + "bom dia!" + aspas);
                linhaDeProgramaInLista.Add("LEA BX, msg");
                linhaDeProgramaInLista.Add("CALL_SYS writeText (BX)");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(linhaDeProgramaInLista.ToArray());
                VM.Inst().Run();

                linhaDeProgramaInLista.Clear();
                linhaDeProgramaInLista.Add("msg: " + aspas + "Oi, meu nome eh..." + aspas);
                linhaDeProgramaInLista.Add("msgBemVindo:  " + aspas + "estamos certos que validarah!" + aspas);
                linhaDeProgramaInLista.Add("LEA DX, msg");
                linhaDeProgramaInLista.Add("LEA BX, msgBemVindo");
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(linhaDeProgramaInLista.ToArray());
                VM.Inst().Run();

                // The API name is passed inline with empty parentheses, so this run uses no
                // register arguments and declares no data labels.
                string funAPItoRun = "call_helloWord()";
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "CALL_SYS " + funAPItoRun });
                VM.Inst().Run();
            }
        }
    }
}
