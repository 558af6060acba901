/*
 * Writes a small assembly program to a temporary .asm file, runs it through ParserFile.ExecuteFile
 * with console output captured, then checks the registers read back from VM.Inst() and the printed
 * text. Together these show that CALL/RET, LOOP, LOOPE, a defnc macro and a CALL_SYS write work in
 * one run.
 */
using System;
using System.IO;
using ProjetoEstudosAssembly.Main;
using Xunit;

namespace asmVM.Tests
{
    public class SubRotinasEMacrosTests
    {
        [Fact]
        public void ProgramaComCallLoopsEMacroRodaDeArquivo()
        {
            // Lines run in order, so JUMP fim keeps the incrementa body from running a third time
            // after the macro. The whitespace-only line sits between blocks and the program is
            // still expected to run through.
            string[] programa =
            {
                "resultado: dd 0",
                "MOV CX,0",
                "CALL incrementa",
                "CALL incrementa",
                "MOV BX,CX",
                "MOV CX,3",
                "MOV AX,0",
                "repete: INC AX",
                "LOOP repete",
                "    ",
                "MOV CX,5",
                "MOV DX,0",
                "igual: INC DX",
                "CMP AX,3",
                "LOOPE igual",
                "defnc dobra(AX)=>(DX)",
                "MOV BX,99",
                "ADD DX,DX",
                "end defnc",
                "exec dobra()",
                "JUMP fim",
                "incrementa: INC CX",
                "RET",
                "fim: LEA SI, resultado",
                "MOV word ptr[SI], DX",
                "CALL_SYS writeInteger (SI)",
            };
            string arquivo = Path.Combine(Directory.CreateTempSubdirectory("asmVM").FullName, "sub.asm");
            File.WriteAllLines(arquivo, programa);
            StringWriter saida = new StringWriter();
            TextWriter original = Console.Out;
            // Output goes to saida so the writeInteger text can be compared, and the finally block
            // restores the old writer even if execution throws.
            Console.SetOut(saida);
            try
            {
                ParserFile.ExecuteFile(arquivo);
            }
            finally
            {
                Console.SetOut(original);
            }
            // Two calls, three LOOP passes, five LOOPE passes doubled by the macro, whose BX is
            // put back.
            Assert.Equal(2, (int)VM.Inst().BX.valor);
            Assert.Equal(3, (int)VM.Inst().AX.valor);
            Assert.Equal(10, (int)VM.Inst().DX.valor);
            Assert.Equal("10", saida.ToString());
        }
    }
}
