/*
 * Runs the factorial demo through ProgramasTeste with console output captured and the working
 * directory moved four levels above the test's output folder into 002_ProjetoEstudosAssemblyMain.
 * The finally block restores the console and the directory so later tests are not affected; 5! =
 * 120 is the expected line.
 */
using System;
using System.IO;
using ProjetoEstudosAssembly.programas_de_testes;
using Xunit;

namespace asmVM.Tests
{
    public class ProgramasDemonstracaoTests
    {
        /// <summary>
        /// ProgramasTeste runs the demo programs by their path from 002_ProjetoEstudosAssemblyMain.
        /// </summary>
        [Fact]
        public void ProgramaFatorialEscreveResultado()
        {
            string pastaOriginal = Directory.GetCurrentDirectory();
            TextWriter saidaOriginal = Console.Out;
            StringWriter saida = new StringWriter();
            Directory.SetCurrentDirectory(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "002_ProjetoEstudosAssemblyMain"));
            Console.SetOut(saida);
            try
            {
                new ProgramasTeste().TesteProgramaFatorial(null);
            }
            finally
            {
                Console.SetOut(saidaOriginal);
                Directory.SetCurrentDirectory(pastaOriginal);
            }
            Assert.Equal("fatorial de 5:\n120\n", saida.ToString().Replace("\r\n", "\n"));
        }
    }
}
