using System;
using System.IO;
using ProjetoEstudosAssembly.Main;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace asmVM.Tests
{
    public class SuitesTests
    {
        /// <summary>
        /// Runs one of the VM's own self-test suites; several pause on Console.ReadLine, so
        /// standard input is empty.
        /// </summary>
        [Theory]
        [InlineData("ProjetoEstudosAssembly.libraries.macro_functions.FncMacro+Testes")]
        [InlineData("ProjetoEstudosAssembly.libraries.macro_functions.ParserFunctionsMacros+Testes")]
        [InlineData("ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.MOV+TestesMemoryAsRegisterEmMOVInstrucao")]
        [InlineData("ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas.ParserAritmeticas8086+TestesInstrucoesAritmeticas")]
        [InlineData("ProjetoEstudosAssembly.Main.instrucoes_com_flags.ParsserOperacoesFlag8086+TestesManipulacaoDeBitsFlag")]
        [InlineData("ProjetoEstudosAssembly.Main.instrucoes_comparacao_e_jumps_condicionais.Jumpers.ParserJumpersCondicionais+Testes")]
        [InlineData("ProjetoEstudosAssembly.Main.instrucoes_sse3.ParserSSE3+Testes")]
        [InlineData("ProjetoEstudosAssembly.Main.movimentacao_de_dados.ParseMovimentodeDados+TestesInstrucaoMOV")]
        [InlineData("ProjetoEstudosAssembly.Main.ProcessingSectionDATA+Testes")]
        [InlineData("ProjetoEstudosAssembly.Main.Register+Testes")]
        [InlineData("ProjetoEstudosAssembly.Main.VM+TestesInstrucaoCALLeRET")]
        [InlineData("ProjetoEstudosAssembly.Main.VM+TestesInstrucoesEmGeral")]
        [InlineData("ProjetoEstudosAssembly.Main.instrucoes_8087.Parser8087+Testes")]
        [InlineData("ProjetoEstudosAssembly.Util.VerificadorDeNomesDeInstrucoes+Testes")]
        public void SuiteDeAutoTestePassa(string suite)
        {
            Console.SetIn(new StringReader(""));
            parser.SuiteClasseTestes testes = (parser.SuiteClasseTestes)Activator.CreateInstance(typeof(VM).Assembly.GetType(suite, true), true);
            Assert.True(testes.ExecutaTestes());
        }
    }
}
