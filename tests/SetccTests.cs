using System.Linq;
using ProjetoEstudosAssembly.Main;
using Xunit;

namespace asmVM.Tests
{
    public class SetccTests
    {
        [Fact]
        public void SetccGravaUmOuZeroConformeFlags()
        {
            VM.Inst().InitMaquinaVirtual();
            VM.Inst().Parser("MOV AX,5", "CMP AX,5", "SETZ BL", "SETNZ CL", "STC", "SETNC DL", "CLC", "SETNC DH", "CMP AX,3", "SETS BH");
            VM.Inst().Run();
            Assert.Equal(1, (int)VM.Inst().BL.valor);
            Assert.Equal(0, (int)VM.Inst().CL.valor);
            Assert.Equal(0, (int)VM.Inst().DL.valor);
            Assert.Equal(1, (int)VM.Inst().DH.valor);
            Assert.Equal(1, (int)VM.Inst().BH.valor);
        }

        [Fact]
        public void CondicoesCompostasDosSetccEDosSaltosComSinal()
        {
            VM vm = VM.Inst();
            // CF clear and ZF set: not above, but not below, not parity even, not less.
            Programa.Executa("STZ", "SETNA AL", "SETNBE AH", "SETNAE BL", "SETPE BH", "SETNGE CL", "CLZ", "SETNG CH", "SETNLE DL",
                "STS", "STO", "JL l1", "MOV DH,1", "l1: JG l2", "MOV SI,1", "l2: NOP");
            Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 1 }, new[] { vm.AL, vm.AH, vm.BL, vm.BH, vm.CL, vm.CH, vm.DL }.Select(r => (int)r.valor));
            // SF and OF both set: signed greater, not less.
            Assert.Equal(1, (int)vm.DH.valor);
            Assert.Equal(0, (int)vm.SI.valor);
        }

        [Fact]
        public void SaltosComSinalDepoisDeComparacaoQueTransborda()
        {
            VM vm = VM.Inst();
            // AL - BL is -129, then 128: beyond 8 bits, yet -128 is less than 1 and 127 greater than -1.
            Programa.Executa("MOV BL,1", "MOV AL,-128", "CMP BL,AL", "JL l1", "MOV CL,1", "l1: JG l2", "MOV CH,1",
                "l2: MOV BL,-1", "MOV AL,127", "CMP BL,AL", "JG l3", "MOV DL,1", "l3: JL l4", "MOV DH,1",
                // CMPSD of -2^31 with 1 overflows 32 bits.
                "l4: MOV DS,0", "MOV ES,0", "MOV SI,100", "MOV DI,200", "MOV EAX,-2147483648", "MOV dword ptr [100],EAX",
                "MOV EAX,1", "MOV dword ptr [200],EAX", "CMPSD", "JL l5", "MOV BL,7", "l5: NOP");
            Assert.Equal(new[] { 0, 1, 0, 1, -1 }, new[] { vm.CL, vm.CH, vm.DL, vm.DH, vm.BL }.Select(r => (int)r.valor));
        }
    }
}
