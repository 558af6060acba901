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
            // The self-test branch runs only when this flag is set to true; as written it is
            // false, so the normal CLI path always runs.
            bool plausible = false;
            if (plausible==true)
            {
                Console.WriteLine("ATENÇÃO! Este cli está em modo de depuração.");
                testes.TestesCLIAsmVM cliAsmVMTeste=new testes.TestesCLIAsmVM();
            }
            else
            {
                try
                {
                    // GetCommandLineArgs includes the executable path as its first element, unlike
                    // args, so the arguments are passed through Utils.AdjustArguments before use.
                    string[] arraryArgs = Environment.GetCommandLineArgs();
                    arraryArgs = Utils.AdjustArguments(arraryArgs);
                    asmVMMain cliAsmVm = new asmVMMain(arraryArgs);
                }
                catch (Exception e)
                {
                    Console.WriteLine("um erro ocorreu ao executar o cli: {0}", e.Message);
                }
            }
        }
    }
}
