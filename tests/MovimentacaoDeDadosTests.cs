/*
 * Runs a REP MOVSB, a MOVSD and a 32-bit PUSH/POP on the shared VM, writing the four source bytes
 * between Parser and Run. CX = 3 leaves the fourth copied byte 0, and 16909060 is 01020304h, which
 * EBX must get back.
 */
using ProjetoEstudosAssembly.Main;
using Xunit;

namespace asmVM.Tests
{
    public class MovimentacaoDeDadosTests
    {
        [Fact]
        public void PrefixoDeStringEPilhaDe32Bits()
        {
            VM.Inst().InitMaquinaVirtual();
            // This VM's string moves copy DS:DI to ES:SI.
            VM.Inst().Parser("MOV DS,0", "MOV DI,1000", "MOV ES,0", "MOV SI,1100", "MOV CX,3", "REP MOVSB", "MOV DI,1000", "MOV SI,1200", "MOVSD",
                "MOV EAX,16909060", "PUSH EAX", "POP EBX");
            for (int i = 0; i < 4; i++)
                VM.memory[1000 + i] = (byte)(i + 1);
            VM.Inst().Run();
            Assert.Equal(new byte[] { 1, 2, 3, 0 }, VM.memory[1100..1104]);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, VM.memory[1200..1204]);
            Assert.Equal(0x01020304, (int)VM.Inst().EBX.valor);
        }
    }
}
