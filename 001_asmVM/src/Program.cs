/*
 * Entry point that either runs the test class, when the hard-coded debug flag is set, or passes
 * the adjusted command-line arguments to asmVMMain and prints any exception's message.
 */
using asmVM.main;
using ProjetoEstudosAssembly.Main;
using ProjetoFramewrorkCLI.infraestrutura;
using System;
namespace asmVM
{
    internal class Program
    {
        static void Main(string[] args)
        {
            bool modoDepuracao = false;
            if (modoDepuracao==true)
            {
                Console.WriteLine("ATENÇÃO! Este cli está em modo de depuração.");
                new testes.TestesCLIAsmVM();
            }
            else
            {
                try
                {
                    // Unlike Main's args, the array from Environment.GetCommandLineArgs begins
                    // with the executable's own path.
                    string[] arrayArgs = Environment.GetCommandLineArgs();
                    arrayArgs = Utils.AdjustArguments(arrayArgs);
                    new asmVMMain(arrayArgs);
                }
                catch (Exception e)
                {
                    Console.WriteLine("um erro ocorreu ao executar o cli: {0}", e.Message);
                }
            }
        }
    }
}
