using System;
using System.IO;
using ProjetoEstudosAssembly.Main;
using Xunit;

namespace asmVM.Tests
{
    /// <summary>
    /// Parses and runs a program of its own on a fresh VM and returns what it wrote.
    /// </summary>
    internal static class Programa
    {
        public static string Executa(params string[] linhas)
        {
            TextWriter original = Console.Out;
            StringWriter saida = new StringWriter();
            Console.SetOut(saida);
            try
            {
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(linhas);
                VM.Inst().Run();
            }
            finally
            {
                Console.SetOut(original);
            }
            return saida.ToString();
        }
    }

    public class NucleoDaVMTests
    {
        [Fact]
        public void LargurasSubRegistradoresDadosEImediatos()
        {
            string saida = Programa.Executa(
                "neg: dw -1",
                "nd: dd -5",
                "c:'h'",
                "x db 'A'",
                "msg: \"ab cd\"",
                "grande: dd 4000000000",
                "b db 9",
                "MOV AX,1",
                "MOV CL,9",
                "SHL AX,CL",
                "MOV BX,AX",
                "MOV EAX,256",
                "MOV AL,-1",
                "MOV EDX,EAX",
                "MOV AL,200",
                "CALL_SYS breakline",
                "ADD AL,100",
                "JC carry",
                "MOV CH,1",
                "carry: LEA DI,b",
                "MOV ES,1Fh",
                "DESCONHECIDA",
                "JUMP fim",
                "MOV CH,2",
                "  fim: MOV AX,-2",
                "MOV word ptr[100],AX",
                "MOV SI,100",
                "CALL_SYS writeWord (SI)",
                "MOV SI,2",
                "CALL_SYS writeInteger (SI)");
            VM vm = VM.Inst();
            // A line's width does not stay with the register: AX is still 16-bit after SHL AX,CL.
            Assert.Equal(512, (int)vm.BX.valor);
            // AL = -1 puts only its 8 bits into EAX.
            Assert.Equal(511, (int)vm.EDX.valor);
            // 200 + 100 keeps the low bits and carries, also after a CALL_SYS line.
            Assert.Equal(0, (int)vm.CH.valor);
            // The unknown line and the indented label keep every jump in place.
            Assert.Equal(0x1F, (int)vm.ES.valor);
            Assert.Equal(19, (int)vm.DI.valor);
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFB, 0xFF, 0xFF, 0xFF, 104, 65, 34, 97, 98, 32, 99, 100, 34, 0x00, 0x28, 0x6B, 0xEE, 9 }, VM.memory[0..20]);
            Assert.Equal("\n-2-5", saida.Replace("\r\n", "\n"));
        }

        [Fact]
        public void EnderecoSegmentadoValorGrandeNegacaoEIncremento()
        {
            Programa.Executa("MOV DS,0", "MOV DI,100", "MOV BX,10", "MOV EAX,3000000000", "MOV dword ptr[DS:DI+BX+2],EAX",
                "MOV ECX,5", "NEG ECX", "MOV AL,255", "INC AL");
            Assert.Equal(BitConverter.GetBytes(3000000000u), VM.memory[112..116]);
            Assert.Equal(-5, (int)VM.Inst().ECX.valor);
            Assert.Equal(0x5E00, (int)VM.Inst().AX.valor);
            Assert.Equal(1, FlagsConfig.GetBitFlag(FlagsConfig.BIT_ZERO));
        }

        [Fact]
        public void RotulosDepoisDeRotuloSozinhoEDeOperandoComSegmento()
        {
            // A bare label over its data line and a segment colon in an operand keep every later
            // label on its line, and the colon inside a labelled line stays.
            Programa.Executa("a:", "db 5,9,1", "MOV DS,0", "MOV SI,1", "MOV AX,[DS:SI]", "JUMP fim", "MOV BX,2", "fim: MOV CX,AX",
                "l: MOV DX,[DS:SI]");
            VM vm = VM.Inst();
            Assert.Equal(0, (int)vm.BX.valor);
            Assert.Equal(0x0109, (int)vm.CX.valor);
            Assert.Equal(0x0109, (int)vm.DX.valor);
        }
    }
}
