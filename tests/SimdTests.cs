using System.Linq;
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using Xunit;

namespace asmVM.Tests
{
    /// <summary>
    /// The lanes live outside the VM's reset, so each case sets every lane it reads.
    /// </summary>
    public class SimdTests
    {
        private static VM Prepara(params string[] linhas)
        {
            VM.Inst().InitMaquinaVirtual();
            VM.Inst().Parser(linhas);
            return VM.Inst();
        }

        [Fact]
        public void MmxSomaDesempacotaMultiplicaEmpacotaEDesloca()
        {
            VM vm = Prepara("PADDB mm0,mm1", "PUNPCKLDQ xmm0,xmm1", "PMULLW mm2,mm3", "PACKSSWB xmm2,xmm3", "PACKSSDW mm4,mm5",
                "PACKUSWB mm6,mm7", "MOV CL,1", "PSRLW xmm4,CL", "PSRLD xmm5,CL", "MOVD xmm6,xmm7");
            for (int i = 0; i < 8; i++)
            {
                vm.mm0.SetByte(i, 200);
                vm.mm1.SetByte(i, 100);
                vm.xmm2.SetWord(i, 1);
                vm.xmm3.SetWord(i, 300);
                vm.xmm4.SetWord(i, 0xFFFE);
            }
            for (int i = 0; i < 4; i++)
            {
                vm.xmm0.SetDWord(i, i + 1);
                vm.xmm1.SetDWord(i, 10 * (i + 1));
                vm.mm2.SetWord(i, 1000);
                vm.mm3.SetWord(i, 1000);
                vm.mm6.SetWord(i, i == 0 ? 300 : 5);
                vm.mm7.SetWord(i, 7);
                vm.xmm5.SetDWord(i, -2);
            }
            vm.mm4.SetDWord(0, 40000);
            vm.mm4.SetDWord(1, -40000);
            vm.mm5.SetDWord(0, 5);
            vm.mm5.SetDWord(1, 6);
            vm.xmm7.SetDWord(0, 123456);
            vm.Run();
            Assert.Equal(44, (int)vm.mm0.GetByte(0));
            Assert.Equal(new[] { 1, 2, 10, 20 }, new[] { vm.xmm0.GetDWord(0), vm.xmm0.GetDWord(1), vm.xmm0.GetDWord(2), vm.xmm0.GetDWord(3) });
            Assert.Equal(16960, (int)vm.mm2.GetWord(0));
            Assert.Equal(1, (int)vm.xmm2.GetByte(7));
            Assert.Equal(127, (int)vm.xmm2.GetByte(8));
            Assert.Equal(127, (int)vm.xmm2.GetByte(15));
            Assert.Equal(new[] { 32767, -32768, 5, 6 }, new[] { (int)vm.mm4.GetWordSigned(0), (int)vm.mm4.GetWordSigned(1), (int)vm.mm4.GetWordSigned(2), (int)vm.mm4.GetWordSigned(3) });
            Assert.Equal(255, (int)vm.mm6.GetByte(0));
            Assert.Equal(7, (int)vm.mm6.GetByte(4));
            Assert.Equal(0x7FFF, (int)vm.xmm4.GetWord(0));
            Assert.Equal(0x7FFFFFFF, vm.xmm5.GetDWord(0));
            Assert.Equal(123456, vm.xmm6.GetDWord(0));
        }

        [Fact]
        public void Sse1E2MovemMultiplicamEEmbaralhamAsLanesCertas()
        {
            VM vm = Prepara("MOV AL,1Bh", "MOV BL,1", "MOVQ2DQ xmm0,mm0", "PMULUDQ xmm1,xmm2", "PSHUFD xmm3,xmm3,AL", "SHUFPD xmm4,xmm4,BL",
                "SQRTPS xmm5,xmm6", "SQRTPD xmm7,xmm8", "MOVHPS xmm9,[1000]", "PAVGB xmm10,xmm11", "PSADBW xmm12,xmm13", "PSHUFW mm1,mm1,AL");
            vm.mm0.SetQWord(0, 77L);
            vm.xmm0.SetQWord(1, 5L);
            vm.xmm1.SetDWord(0, unchecked((int)3000000000));
            vm.xmm1.SetDWord(2, 2);
            vm.xmm2.SetDWord(0, 3);
            vm.xmm2.SetDWord(2, 5);
            vm.xmm4.SetDouble(0, 1.5);
            vm.xmm4.SetDouble(1, 2.5);
            vm.xmm8.SetDouble(0, 9);
            vm.xmm8.SetDouble(1, 9);
            vm.xmm9.SetFloat(0, 1);
            vm.xmm9.SetFloat(1, 2);
            Utils.FromNumberFloatToMemory(7, 1000);
            Utils.FromNumberFloatToMemory(8, 1004);
            for (int i = 0; i < 4; i++)
            {
                vm.xmm3.SetDWord(i, i + 1);
                vm.xmm6.SetFloat(i, 16);
                vm.mm1.SetWord(i, i + 1);
            }
            for (int i = 0; i < 16; i++)
            {
                vm.xmm10.SetByte(i, 3);
                vm.xmm11.SetByte(i, 4);
                vm.xmm12.SetByte(i, 10);
                vm.xmm13.SetByte(i, i < 8 ? 7 : 12);
            }
            vm.Run();
            Assert.Equal(77, (int)vm.xmm0.GetQWord(0));
            Assert.Equal(0, (int)vm.xmm0.GetQWord(1));
            Assert.Equal(9000000000, (long)vm.xmm1.GetQWord(0));
            Assert.Equal(10, (long)vm.xmm1.GetQWord(1));
            Assert.Equal(new[] { 4, 3, 2, 1 }, new[] { vm.xmm3.GetDWord(0), vm.xmm3.GetDWord(1), vm.xmm3.GetDWord(2), vm.xmm3.GetDWord(3) });
            Assert.Equal(new[] { 2.5, 1.5 }, new[] { vm.xmm4.GetDouble(0), vm.xmm4.GetDouble(1) });
            Assert.Equal(4f, vm.xmm5.GetFloat(3));
            Assert.Equal(3, vm.xmm7.GetDouble(1));
            Assert.Equal(new[] { 1f, 2f, 7f, 8f }, new[] { vm.xmm9.GetFloat(0), vm.xmm9.GetFloat(1), vm.xmm9.GetFloat(2), vm.xmm9.GetFloat(3) });
            Assert.Equal(4, (int)vm.xmm10.GetByte(0));
            Assert.Equal(24, (int)vm.xmm12.GetWord(0));
            Assert.Equal(16, (int)vm.xmm12.GetWord(4));
            Assert.Equal(new[] { 4, 3, 2, 1 }, new[] { (int)vm.mm1.GetWord(0), (int)vm.mm1.GetWord(1), (int)vm.mm1.GetWord(2), (int)vm.mm1.GetWord(3) });
        }

        [Fact]
        public void Sse3E4HorizontaisShufflesMultiplicacoesEDiferencas()
        {
            VM vm = Prepara("MOV AL,0", "PHADDD mm0,mm1", "HADDPS xmm0,xmm1", "PHSUBW xmm2,xmm2", "PSHUFB xmm3,xmm4", "PMADDUBSW xmm5,xmm6",
                "PMULHRSW xmm7,xmm8", "PMULLD xmm9,xmm10", "PMAXUD xmm11,xmm12", "PACKUSDW xmm13,xmm14", "MPSADBW xmm15,xmm14,AL");
            vm.mm0.SetDWord(0, 1);
            vm.mm0.SetDWord(1, 2);
            vm.mm1.SetDWord(0, 10);
            vm.mm1.SetDWord(1, 20);
            int[] palavras = { 8, 3, 7, 1, 0, 0, 5, 2 };
            int[] controle = { 3, 0x80, 15, 0 };
            for (int i = 0; i < 4; i++)
            {
                vm.xmm0.SetFloat(i, i + 1);
                vm.xmm1.SetFloat(i, 10 * (i + 1));
                vm.xmm9.SetDWord(i, 3);
                vm.xmm10.SetDWord(i, 5);
                vm.xmm11.SetDWord(i, -1);
                vm.xmm12.SetDWord(i, 5);
                vm.xmm14.SetDWord(i, i + 1);
            }
            vm.xmm13.SetDWord(0, 70000);
            vm.xmm13.SetDWord(1, -5);
            vm.xmm13.SetDWord(2, 100);
            vm.xmm13.SetDWord(3, 0);
            for (int i = 0; i < 8; i++)
            {
                vm.xmm2.SetWord(i, palavras[i]);
                vm.xmm7.SetWord(i, 1);
                vm.xmm8.SetWord(i, 16384);
            }
            for (int i = 0; i < 16; i++)
            {
                vm.xmm3.SetByte(i, 10 + i);
                vm.xmm4.SetByte(i, i < 4 ? controle[i] : 1);
                vm.xmm5.SetByte(i, 2);
                vm.xmm6.SetByte(i, 0xFF);
                vm.xmm14.SetByte(i, 0);
                vm.xmm15.SetByte(i, i);
            }
            vm.Run();
            Assert.Equal(new[] { 3, 30 }, new[] { vm.mm0.GetDWord(0), vm.mm0.GetDWord(1) });
            Assert.Equal(new[] { 3f, 7f, 30f, 70f }, new[] { vm.xmm0.GetFloat(0), vm.xmm0.GetFloat(1), vm.xmm0.GetFloat(2), vm.xmm0.GetFloat(3) });
            Assert.Equal(new[] { 5, 6, 0, 3, 5, 6, 0, 3 }, new[] { 0, 1, 2, 3, 4, 5, 6, 7 }.Select(i => (int)vm.xmm2.GetWordSigned(i)));
            Assert.Equal(new[] { 13, 0, 25, 10, 11 }, new[] { 0, 1, 2, 3, 4 }.Select(i => (int)vm.xmm3.GetByte(i)));
            Assert.Equal(-4, (int)vm.xmm5.GetWord(0));
            Assert.Equal(1, (int)vm.xmm7.GetWord(0));
            Assert.Equal(15, vm.xmm9.GetDWord(0));
            Assert.Equal(-1, vm.xmm11.GetDWord(0));
            Assert.Equal(new[] { 65535, 0, 100, 0, 1 }, new[] { 0, 1, 2, 3, 4 }.Select(i => (int)vm.xmm13.GetWord(i)));
            Assert.Equal(6, (int)vm.xmm15.GetWord(0));
            Assert.Equal(34, (int)vm.xmm15.GetWord(7));
        }
    }
}
