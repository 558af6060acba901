/*
 * Command-line front end for running an .asm file. The constructor registers the f, help and
 * register handlers and then lets HandlersCLI match them against the arguments. The f handler
 * finds the file in the current directory and stores its full path in fileNameInput. Processing
 * later hands that path to ParserFile.ExecuteFile, so the handlers must run first. The process
 * ends through Environment.Exit, with code 0 after a run and 1 when the file is missing or
 * execution throws.
 */
using System;
using System.IO;
using System.Collections.Generic;

using ProjetoFramewrorkCLI.infraestrutura;
using ProjetoEstudosAssembly.Main;

namespace asmVM.main
{
    public class asmVMMain
    {


        /// <summary>
        /// Both the argument matching and the success check read this same list.
        /// </summary>
        private List<HandlersCLI> handlers = new List<HandlersCLI>();

        private string fileNameInput = "";

        public asmVMMain(string[] args)
        {

            handlers.Add(new HandlersCLI("f", commandGetFileInput, HandlersCLI.relevant.notRelevant, "o arquivo assembly vm que será rodado (extensão asm obrigatório)", ""));
            handlers.Add(new HandlersCLI("help", HandlersCLI.commandHelp, HandlersCLI.relevant.relevant, "como usar e comandos deste cli", ""));
            handlers.Add(new HandlersCLI("register", Utils.RegistryCLI, HandlersCLI.relevant.relevant, "registra este cli no Sistema Operacional Windows, permitindo ser executado em qualquer diretório", ""));
            Utils.IncludeExampleUsage("asmVM -fMyProgramaAssembly", "executa o programa: MyProgrmaAssembly.asm");

            HandlersCLI.GetPropertiesOfCommands(handlers, args);

            // The file runs only when HandlersCLI reports success; otherwise the constructor
            // returns without executing anything.
            if (HandlersCLI.AllComandsProcessingSucessly(handlers) == true)
            {
                Processing();
                Environment.Exit(0);
            }
        }

        private void Processing()
        {
            try
            {
                // The screen is cleared first so the executed program's output starts on an empty
                // console.
                Console.Clear();
                ParserFile.ExecuteFile(fileNameInput);
                Environment.Exit(0);
            }
            catch (Exception ecp)
            {
                Console.WriteLine("erro no processamento do arquivo: {0}, mensagem de erro: {1}", fileNameInput, ecp.ToString());
                Environment.Exit(1);
            }
        }

        private bool commandGetFileInput(string command)
        {
            string currentDir=Directory.GetCurrentDirectory();
            DirectoryInfo directoryInfo= new DirectoryInfo(currentDir);
            if(directoryInfo.GetFiles() == null || directoryInfo.GetFiles().Length != 0)
            {
                for (int i = 0; i < directoryInfo.GetFiles().Length; i++)
                {
                    // This is a substring match: for command Prog, both Prog.asm and MyProg.asm
                    // match, and the first such file in the listing wins.
                    if (directoryInfo.GetFiles()[i].Name.Contains(command + ".asm") == true)
                    {
                        fileNameInput = directoryInfo.GetFiles()[i].FullName;
                        return true;
                    }
                }
                Console.WriteLine("nao encontrado o arquivo: {0}, verifique se tem a extensão .asm, e esteja neste diretorio", command+".asm");
                Environment.Exit(1);
                return false;
            }
            else
            {
                Console.WriteLine("nenhum arquivo encontrado no diretório: {0}", directoryInfo.FullName);
                Environment.Exit(1);
                return false;
            }
        }
    }
}
