/*
 * Debug-mode driver that builds an argument array by splitting a command string on spaces and
 * feeds it to asmVMMain; the constructor runs the register case.
 */
using asmVM.main;

namespace asmVM.testes
{
    public class TestesCLIAsmVM
    {
        public TestesCLIAsmVM()
        {
            TesteRegisterCLI();
        }
        private void TesteRegisterCLI()
        {
            string commandText="-register";
            new asmVMMain(commandText.Split(' '));
        }
        private void TesteHelpComand()
        {
            string commandText = "-help";
            new asmVMMain(commandText.Split(' '));
        }
    }
}
