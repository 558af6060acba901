/*
 * Runs the built asmVM as a separate dotnet process and checks its exit code and standard output.
 * Each test gets a new temporary folder from PastaComPrograma holding prog.asm, plus any .asm
 * files the test adds. AsmVM puts the path of asmVM.dll from the test's output folder in front of
 * the arguments and hands off to Executa. Executa starts the process in that folder, closes its
 * input, reads all output and then waits for it to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace asmVM.Tests
{
    /// <summary>
    /// Runs the built asmVM as a user does, in a temporary folder holding the test's own program.
    /// </summary>
    public class CliTests
    {
        /// <summary>
        /// Prints the text, then stores 30 + 12 = 42 in the dd and prints it, so tests look for the
        /// text and for 42.
        /// </summary>
        private const string programa = "msg: \"ola do asmVM\"\nLEA BX, msg\nCALL_SYS writeText (BX)\nresultado: dd 0\nMOV AX, 30\nADD AX, 12\nLEA DX, resultado\nMOV word ptr[DX], AX\nCALL_SYS writeInteger (DX)\n";

        private static string PastaComPrograma()
        {
            // Each call makes a new, uniquely named folder, so tests do not see each other's
            // files; nothing here deletes it.
            string pasta = Directory.CreateTempSubdirectory("asmVM").FullName;
            File.WriteAllText(Path.Combine(pasta, "prog.asm"), programa);
            return pasta;
        }

        private static (int, string) Executa(string pasta, string home, string comando, params string[] args)
        {
            // Standard error is not redirected, so any message a test checks must reach standard
            // output.
            ProcessStartInfo psi = new ProcessStartInfo(comando) { WorkingDirectory = pasta, RedirectStandardOutput = true, RedirectStandardInput = true };
            foreach (string a in args)
                psi.ArgumentList.Add(a);
            if (home != null)
                psi.Environment["HOME"] = home;
            using Process p = Process.Start(psi);
            p.StandardInput.Close();
            // All output is read before WaitForExit, so a child that fills the pipe cannot block
            // while the test waits for it to exit.
            string saida = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return (p.ExitCode, saida);
        }

        private static (int, string) AsmVM(string pasta, params string[] args)
        {
            // For args { "-fprog" } this builds { <output folder>/asmVM.dll, "-fprog" }, which
            // dotnet runs as the program and its argument.
            string[] todos = new string[args.Length + 1];
            todos[0] = Path.Combine(AppContext.BaseDirectory, "asmVM.dll");
            args.CopyTo(todos, 1);
            return Executa(pasta, null, "dotnet", todos);
        }

        [Fact]
        public void ArquivoExecutadoImprimeTextoESoma()
        {
            (int codigo, string saida) = AsmVM(PastaComPrograma(), "-fprog");
            Assert.Equal(0, codigo);
            Assert.Contains("ola do asmVM", saida);
            Assert.Contains("42", saida);
        }

        [Fact]
        public void ErroDeCompilacaoNaoExecutaETerminaComErro()
        {
            string pasta = PastaComPrograma();
            // The last line is a dw whose operand zz is defined nowhere, while the lines before it
            // would print "antes"; the test expects exit code 1, the failing line echoed, and
            // nothing run.
            File.WriteAllText(Path.Combine(pasta, "erro.asm"), "msg: \"antes\"\nLEA BX, msg\nCALL_SYS writeText (BX)\nx: dw zz\n");
            (int codigo, string saida) = AsmVM(pasta, "-ferro");
            Assert.Equal(1, codigo);
            Assert.Contains("instrucao:  x: dw zz", saida);
            Assert.DoesNotContain("antes", saida);
        }

        [Fact]
        public void MacroComLoopETextoComDefncEChamadaDeSistemaDesconhecida()
        {
            string pasta = PastaComPrograma();
            // AX starts at 1 and the macro's loop adds 2 three times (CX = 3), so the value
            // written after the text is 1 + 6 = 7.
            File.WriteAllText(Path.Combine(pasta, "mac.asm"), "msg: \"defnc demo\"\ndefnc vendas(CX)=>(AX)\nMOV CX,3\nrot: ADD AX,2\nLOOP rot\nend defnc\n"
                + "res: dd 0\nMOV AX,1\nexec vendas()\nLEA BX, msg\nCALL_SYS writeText (BX)\nLEA DI, res\nMOV word ptr[DI],AX\nCALL_SYS writeInteger (DI)\n");
            // An unknown system call must fail like a compile error: exit code 1 and no output
            // from the lines before it.
            File.WriteAllText(Path.Combine(pasta, "sys.asm"), "msg: \"antes\"\nLEA BX, msg\nCALL_SYS writeText (BX)\nCALL_SYS naoExiste\n");
            (int codigo, string saida) = AsmVM(pasta, "-fmac");
            Assert.Equal(0, codigo);
            Assert.Equal("defnc demo\n7", saida.Replace("\r\n", "\n"));
            (codigo, saida) = AsmVM(pasta, "-fsys");
            Assert.Equal(1, codigo);
            Assert.Contains("instrucao:  CALL_SYS naoExiste", saida);
            Assert.DoesNotContain("antes", saida);
        }

        [Fact]
        public void HelpListaComandosEExemplo()
        {
            (int codigo, string saida) = AsmVM(PastaComPrograma(), "-help");
            Assert.Equal(0, codigo);
            Assert.Contains("-f\t", saida);
            Assert.Contains("-help\t", saida);
            Assert.Contains("-register\t", saida);
            Assert.Contains("asmVM -fMyProgramaAssembly\t", saida);
        }

        [Fact]
        public void ArquivoInexistenteTerminaComErro()
        {
            (int codigo, string saida) = AsmVM(PastaComPrograma(), "-fnada");
            Assert.Equal(1, codigo);
            Assert.Contains("nao encontrado o arquivo", saida);
        }

        [Fact]
        public void ComandoDesconhecidoMostraHelpENaoExecuta()
        {
            (int codigo, string saida) = AsmVM(PastaComPrograma(), "-x", "-fprog");
            // The unknown -x comes before -fprog, and the test expects help instead of a run; the
            // exit code is not checked here.
            Assert.Contains("comando desconhecido: -x", saida);
            Assert.Contains("-register\t", saida);
            Assert.DoesNotContain("ola do asmVM", saida);
        }

        [Fact]
        public void RegisterCriaLauncherQueExecuta()
        {
            // The launcher is looked for under HOME/.local/bin, and HOME points at a new temporary
            // folder so it lands outside the real home; the test only runs off Windows.
            if (OperatingSystem.IsWindows())
                return;
            string pasta = PastaComPrograma();
            string home = Directory.CreateTempSubdirectory("asmVMhome").FullName;
            (int codigo, string saida) = Executa(pasta, home, "dotnet", Path.Combine(AppContext.BaseDirectory, "asmVM.dll"), "-register");
            string launcher = Path.Combine(home, ".local", "bin", "asmVM");
            Assert.Contains(launcher, saida);
            (codigo, saida) = Executa(pasta, home, launcher, "-f", "prog");
            Assert.Equal(0, codigo);
            Assert.Contains("42", saida);
        }
    }
}
