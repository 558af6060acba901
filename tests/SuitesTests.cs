/*
 * Runs each self-test suite nested inside the VM library by name and requires its ExecutaTestes
 * method to return true. Each run loads a fresh copy of the library into its own collectible
 * AssemblyLoadContext, so static VM state from one suite does not carry into the next. The
 * assembly-wide attribute stops xUnit from running tests in parallel, since the tests share
 * Console redirection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using ProjetoEstudosAssembly.Main;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace asmVM.Tests
{
    public class SuitesTests
    {
        /// <summary>
        /// Runs one of the VM's own self-test suites; several pause on Console.ReadLine, so
        /// standard input is empty. The VM keeps its state in statics (registers' SIMD lanes
        /// survive InitMaquinaVirtual), so each suite gets its own copy of the library, as when
        /// it runs alone.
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
        [InlineData("ProjetoEstudosAssembly.Util.Utils+Testes")]
        [InlineData("ProjetoEstudosAssembly.Main.instrucoes_sse4.ParserSSE4+Testes")]
        [InlineData("ProjetoEstudosAssembly.Main.VM+TestesInstrucoesDefinicoesDeDados")]
        [InlineData("ProjetoEstudosAssembly.Main.VM+TestesInstrucoesComLabel")]
        [InlineData("ProjetoEstudosAssembly.Main.VM+TestesInstanciacaoRegistradores")]
        [InlineData("ProjetoEstudosAssembly.Main.instrucoes_mmx.ParserMMXinstructions+Testes")]
        [InlineData("ProjetoEstudosAssembly.Main.Instrucoes_logicas.ParserInstrucoesLogica8086+TestesIntrucoesOperacoesLogicas")]
        [InlineData("ProjetoEstudosAssembly.Main.movimentacao_de_dados.ParseMovimentodeDados+TestesInstrucoesMovimentacaoDeDados")]
        [InlineData("ProjetoEstudosAssembly.Main.instrucoes_sse1.ParserSS1+Testes")]
        [InlineData("ProjetoEstudosAssembly.Main.instrucoes_sse2.ParserSSE2+Testes")]
        public void SuiteDeAutoTestePassa(string suite)
        {
            // With an empty reader, Console.ReadLine returns null at once instead of waiting for
            // input.
            Console.SetIn(new StringReader(""));
            // The second argument makes the context collectible, which is what allows Unload at
            // the end.
            AssemblyLoadContext contexto = new AssemblyLoadContext(suite, true);
            // Loading from the file path of the referenced assembly gives a separate copy whose
            // statics start fresh, apart from the copy that typeof(VM) comes from.
            Assembly vm = contexto.LoadFromAssemblyPath(typeof(VM).Assembly.Location);
            // Suite names use '+' for nested types, throwOnError makes an unknown name fail the
            // test, and nonPublic allows a non-public constructor.
            object testes = Activator.CreateInstance(vm.GetType(suite, true), true);
            // The method is found by name because the suite's type belongs to the new context, not
            // the one this test was compiled against.
            Assert.True((bool)testes.GetType().GetMethod("ExecutaTestes").Invoke(testes, null));
            // Unloading lets the context and its copy of the library be released.
            contexto.Unload();
        }
    }
}
