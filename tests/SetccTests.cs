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
    }
}
