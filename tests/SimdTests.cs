/*
 * Each test parses a program with Prepara, writes the MMX and XMM lanes and memory it reads, then
 * calls Run and checks lanes at the width it cares about. Prepara resets and parses but does not
 * run, so every seed must come between it and Run. Lanes are written and read through the
 * registers' byte, word, dword, qword, float and double accessors, and memory through Utils. One
 * test switches the current culture around Run and restores it in a finally block.
 */
using System.Globalization;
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
        /// <summary>
        /// Returns the singleton with the program loaded; the caller seeds values and must call Run
        /// itself.
        /// </summary>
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
            // PADDB wraps: 200 + 100 = 300, minus 256 gives 44.
            Assert.Equal(44, (int)vm.mm0.GetByte(0));
            // PUNPCKLDQ takes the low dwords: destination 1, 2, then source 10, 20.
            Assert.Equal(new[] { 1, 2, 10, 20 }, new[] { vm.xmm0.GetDWord(0), vm.xmm0.GetDWord(1), vm.xmm0.GetDWord(2), vm.xmm0.GetDWord(3) });
            // 1000 * 1000 = 1000000 = F4240h, and PMULLW keeps the low word 4240h = 16960.
            Assert.Equal(16960, (int)vm.mm2.GetWord(0));
            // PACKSSWB puts the destination words (1) in bytes 0 to 7 and the source words in
            // bytes 8 to 15, where 300 saturates to 127.
            Assert.Equal(1, (int)vm.xmm2.GetByte(7));
            Assert.Equal(127, (int)vm.xmm2.GetByte(8));
            Assert.Equal(127, (int)vm.xmm2.GetByte(15));
            // 40000 and -40000 saturate to the signed word limits; the source dwords 5 and 6 fill
            // words 2 and 3.
            Assert.Equal(new[] { 32767, -32768, 5, 6 }, new[] { (int)vm.mm4.GetWordSigned(0), (int)vm.mm4.GetWordSigned(1), (int)vm.mm4.GetWordSigned(2), (int)vm.mm4.GetWordSigned(3) });
            // PACKUSWB saturates 300 to 255 unsigned; byte 4 is the source's first word, 7.
            Assert.Equal(255, (int)vm.mm6.GetByte(0));
            Assert.Equal(7, (int)vm.mm6.GetByte(4));
            // Logical shifts by CL = 1 fill with zero: FFFEh becomes 7FFFh, and -2 (FFFFFFFEh)
            // becomes 7FFFFFFFh.
            Assert.Equal(0x7FFF, (int)vm.xmm4.GetWord(0));
            Assert.Equal(0x7FFFFFFF, vm.xmm5.GetDWord(0));
            Assert.Equal(123456, vm.xmm6.GetDWord(0));
        }

        [Fact]
        public void Sse1E2MovemMultiplicamEEmbaralhamAsLanesCertas()
        {
            // AL = 1Bh is 00 01 10 11 in two-bit fields, so PSHUFD and PSHUFW pick lanes 3, 2, 1,
            // 0 and reverse 1, 2, 3, 4; BL = 1 is expected to make SHUFPD swap 1.5 and 2.5.
            VM vm = Prepara("MOV AL,1Bh", "MOV BL,1", "MOVQ2DQ xmm0,mm0", "PMULUDQ xmm1,xmm2", "PSHUFD xmm3,xmm3,AL", "SHUFPD xmm4,xmm4,BL",
                "SQRTPS xmm5,xmm6", "SQRTPD xmm7,xmm8", "MOVHPS xmm9,[1000]", "PAVGB xmm10,xmm11", "PSADBW xmm12,xmm13", "PSHUFW mm1,mm1,AL");
            vm.mm0.SetQWord(0, 77L);
            // The high qword is seeded with 5 so the test can see MOVQ2DQ clear it.
            vm.xmm0.SetQWord(1, 5L);
            // unchecked keeps 3000000000 as its 32-bit pattern, so PMULUDQ must read it unsigned:
            // 3000000000 * 3 = 9000000000, and dwords 2 give 2 * 5 = 10.
            vm.xmm1.SetDWord(0, unchecked((int)3000000000));
            vm.xmm1.SetDWord(2, 2);
            vm.xmm2.SetDWord(0, 3);
            vm.xmm2.SetDWord(2, 5);
            vm.xmm4.SetDouble(0, 1.5);
            vm.xmm4.SetDouble(1, 2.5);
            vm.xmm8.SetDouble(0, 9);
            vm.xmm8.SetDouble(1, 9);
            // MOVHPS must load 7 and 8 from memory 1000 into lanes 2 and 3 and keep 1 and 2 in
            // lanes 0 and 1.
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
            // Square roots of 16 and 9 give 4 and 3.
            Assert.Equal(4f, vm.xmm5.GetFloat(3));
            Assert.Equal(3, vm.xmm7.GetDouble(1));
            Assert.Equal(new[] { 1f, 2f, 7f, 8f }, new[] { vm.xmm9.GetFloat(0), vm.xmm9.GetFloat(1), vm.xmm9.GetFloat(2), vm.xmm9.GetFloat(3) });
            // PAVGB rounds up: (3 + 4 + 1) / 2 = 4.
            Assert.Equal(4, (int)vm.xmm10.GetByte(0));
            // PSADBW sums eight absolute differences per half: 8 * |10 - 7| = 24 and 8 * |10 - 12|
            // = 16.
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
            // PHADDD adds neighbours: 1 + 2 = 3 from the destination, 10 + 20 = 30 from the
            // source; HADDPS likewise gives 1+2, 3+4, 10+20, 30+40.
            Assert.Equal(new[] { 3, 30 }, new[] { vm.mm0.GetDWord(0), vm.mm0.GetDWord(1) });
            Assert.Equal(new[] { 3f, 7f, 30f, 70f }, new[] { vm.xmm0.GetFloat(0), vm.xmm0.GetFloat(1), vm.xmm0.GetFloat(2), vm.xmm0.GetFloat(3) });
            // PHSUBW subtracts neighbour pairs of 8,3,7,1,0,0,5,2 into 5,6,0,3, once per operand
            // since both are xmm2.
            Assert.Equal(new[] { 5, 6, 0, 3, 5, 6, 0, 3 }, new[] { 0, 1, 2, 3, 4, 5, 6, 7 }.Select(i => (int)vm.xmm2.GetWordSigned(i)));
            // Bytes of xmm3 are 10 + i: controls 3, 15, 0 and 1 pick 13, 25, 10 and 11, and the
            // 80h control byte gives 0.
            Assert.Equal(new[] { 13, 0, 25, 10, 11 }, new[] { 0, 1, 2, 3, 4 }.Select(i => (int)vm.xmm3.GetByte(i)));
            // Unsigned bytes 2 times signed FFh (-1), two per word, give -4.
            Assert.Equal(-4, (int)vm.xmm5.GetWord(0));
            // PMULHRSW: 1 * 16384 = 16384, shifted right by 14 is 1, plus 1 and halved is 1.
            Assert.Equal(1, (int)vm.xmm7.GetWord(0));
            Assert.Equal(15, vm.xmm9.GetDWord(0));
            // PMAXUD compares unsigned, so -1 (FFFFFFFFh) beats 5.
            Assert.Equal(-1, vm.xmm11.GetDWord(0));
            // PACKUSDW saturates 70000 to 65535 and -5 to 0.
            Assert.Equal(new[] { 65535, 0, 100, 0, 1 }, new[] { 0, 1, 2, 3, 4 }.Select(i => (int)vm.xmm13.GetWord(i)));
            // With every xmm14 byte zeroed at the end of seeding, MPSADBW sums four xmm15 bytes
            // from each start: 0+1+2+3 = 6 for word 0, 7+8+9+10 = 34 for word 7.
            Assert.Equal(6, (int)vm.xmm15.GetWord(0));
            Assert.Equal(34, (int)vm.xmm15.GetWord(7));
        }

        [Fact]
        public void MmxDesempacotaMetadesELeSinalDaMemoria()
        {
            VM vm = Prepara("PUNPCKHBW mm0,mm1", "PUNPCKLBW mm2,mm3", "PUNPCKLWD mm4,mm5", "PUNPCKHWD xmm0,xmm1", "PSUBSW mm6,[100]",
                "PACKSSWB mm7,[100]", "PADDSW xmm2,[100]", "PSIGNB xmm3,xmm4", "PSIGNW xmm7,xmm4", "PSIGND xmm8,xmm4", "PCMPGTW xmm5,[100]",
                "SETFloatSIMDFromChars xmm6,[200]");
            for (int i = 0; i < 8; i++)
            {
                // Eight words of -10000 at 100 to 115 are the memory operand of the saturating and
                // compare lines.
                Utils.FromWordToMemory(-10000, 100 + 2 * i);
                vm.mm0.SetByte(i, i + 1);
                vm.mm1.SetByte(i, 10 + i);
                vm.mm2.SetByte(i, i + 1);
                vm.mm3.SetByte(i, 10 + i);
                vm.xmm0.SetWord(i, i + 1);
                vm.xmm1.SetWord(i, 10 + i);
                vm.xmm2.SetWord(i, -30000);
                vm.xmm5.SetWord(i, 5);
                vm.xmm4.SetWord(i, 0);
                vm.xmm7.SetWord(i, 7);
            }
            for (int i = 0; i < 4; i++)
            {
                vm.mm4.SetWord(i, i + 1);
                vm.mm5.SetWord(i, 10 + i);
                vm.mm6.SetWord(i, 30000);
                vm.mm7.SetWord(i, 5);
                vm.xmm4.SetDWord(i, 0);
                vm.xmm8.SetDWord(i, 7);
            }
            for (int i = 0; i < 16; i++)
            {
                vm.xmm3.SetByte(i, 7);
                vm.xmm4.SetByte(i, 0);
            }
            Utils.FromStringToMemory("3.5", 200);
            // The zero byte after "3.5" ends the text read by SETFloatSIMDFromChars.
            VM.memory[203] = 0;
            CultureInfo cultura = CultureInfo.CurrentCulture;
            // pt-BR uses a comma as decimal separator, so getting 3.5 back shows the text is read
            // with its dot whatever the current culture; the finally restores the culture for
            // other tests.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                vm.Run();
            }
            finally
            {
                CultureInfo.CurrentCulture = cultura;
            }
            // The unpacks keep this VM's layout, destination half then source half.
            Assert.Equal(new[] { 5, 6, 7, 8, 14, 15, 16, 17 }, Enumerable.Range(0, 8).Select(i => (int)vm.mm0.GetByte(i)));
            Assert.Equal(new[] { 1, 2, 3, 4, 10, 11, 12, 13 }, Enumerable.Range(0, 8).Select(i => (int)vm.mm2.GetByte(i)));
            Assert.Equal(new[] { 1, 2, 10, 11 }, Enumerable.Range(0, 4).Select(i => (int)vm.mm4.GetWord(i)));
            Assert.Equal(new[] { 5, 6, 7, 8, 14, 15, 16, 17 }, Enumerable.Range(0, 8).Select(i => (int)vm.xmm0.GetWord(i)));
            // A memory word of -10000 is negative: -10000 - 30000 and -30000 - 10000 saturate.
            Assert.Equal(-32768, (int)vm.mm6.GetWordSigned(0));
            // Byte 4 comes from the memory words, where -10000 saturates to -128.
            Assert.Equal(-128, (int)vm.mm7.GetByteSigned(4));
            Assert.Equal(-32768, (int)vm.xmm2.GetWordSigned(0));
            // xmm4 is zeroed at every width, so each PSIGN sees a zero source and zeroes its
            // lanes.
            Assert.Equal(new[] { 0, 0, 0 }, new[] { (int)vm.xmm3.GetByte(0), (int)vm.xmm7.GetWord(0), vm.xmm8.GetDWord(0) });
            Assert.Equal(0, (int)vm.xmm5.GetWord(0));
            Assert.Equal(3.5f, vm.xmm6.GetFloat(0));
        }

        [Fact]
        public void Sse1E2LanesEscalaresMemoriaEFlagsDeComparacao()
        {
            // AL = E4h is 11 10 01 00, the identity order for PSHUFLW's low words; the high qword
            // 77 of xmm11 is expected in xmm10.
            VM vm = Prepara("MOV AL,0E4h", "PMULHUW xmm0,xmm1", "ADDSS xmm2,xmm3", "DIVSS xmm4,xmm5", "SQRTSS xmm6,xmm7", "MOVLPS xmm8,xmm9",
                "PSHUFLW xmm10,xmm11,AL", "MOVHPD [300],xmm12");
            for (int i = 0; i < 8; i++)
            {
                vm.xmm0.SetWord(i, 300);
                vm.xmm1.SetWord(i, 300);
            }
            for (int i = 0; i < 4; i++)
            {
                vm.xmm2.SetFloat(i, 1);
                vm.xmm3.SetFloat(i, 2);
                vm.xmm4.SetFloat(i, 6);
                vm.xmm5.SetFloat(i, 2);
                vm.xmm6.SetFloat(i, 1);
                vm.xmm7.SetFloat(i, 16);
                vm.xmm8.SetFloat(i, 1);
                vm.xmm9.SetFloat(i, 5);
            }
            vm.xmm10.SetQWord(1, 0L);
            vm.xmm11.SetQWord(1, 77L);
            vm.xmm12.SetDouble(1, 2.5);
            // Memory at 300 is zeroed first, so reading 2.5 shows MOVHPD stored xmm12's high
            // double.
            Utils.FromNumberDOUBLEToMemory(0, 300);
            vm.Run();
            // 300 * 300 = 90000, whose high word is 1.
            Assert.Equal(1, (int)vm.xmm0.GetWord(0));
            // ADDSS touches lane 0 only: 1 + 2 = 3 while lanes 1 to 3 keep 1; DIVSS gives 6 / 2 =
            // 3.
            Assert.Equal(new[] { 3f, 1f, 1f, 1f }, Enumerable.Range(0, 4).Select(i => vm.xmm2.GetFloat(i)));
            Assert.Equal(3f, vm.xmm4.GetFloat(0));
            Assert.Equal(new[] { 4f, 4f, 1f, 1f }, Enumerable.Range(0, 4).Select(i => vm.xmm6.GetFloat(i)));
            // MOVLPS copies the low two floats (5, 5) and keeps the high two.
            Assert.Equal(new[] { 5f, 5f, 1f, 1f }, Enumerable.Range(0, 4).Select(i => vm.xmm8.GetFloat(i)));
            Assert.Equal(77, (int)vm.xmm10.GetQWord(1));
            Assert.Equal(2.5, Utils.FromMemoryToNumberDOUBLE(300));

            // COMISS with AH 4 on equal values sets ZF as AH 0 does; with AH 6 and 2 < 3 it keeps CF.
            vm = Prepara("MOV AH,4", "COMISS xmm13,xmm14", "JNZ fim", "STC", "MOV AH,6", "COMISS xmm13,xmm15", "fim: NOP");
            vm.xmm13.SetFloat(0, 2);
            vm.xmm14.SetFloat(0, 2);
            vm.xmm15.SetFloat(0, 3);
            vm.Run();
            Assert.Equal(1, FlagsConfig.GetBitFlag(FlagsConfig.BIT_CARRY));
            // COMISD: 1 below 2 sets CF; a NaN sets ZF, PF and CF.
            vm = Prepara("COMISD xmm15,xmm14", "SETNC BL", "COMISD xmm14,xmm13");
            vm.xmm15.SetDouble(0, 1);
            vm.xmm14.SetDouble(0, 2);
            vm.xmm13.SetDouble(0, double.NaN);
            vm.Run();
            // CF from 1 below 2 makes SETNC write 0.
            Assert.Equal(0, (int)vm.BL.valor);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { FlagsConfig.BIT_ZERO, FlagsConfig.BIT_PARITY, FlagsConfig.BIT_CARRY }.Select(FlagsConfig.GetBitFlag));
        }

        [Fact]
        public void Sse4ExtensoesPorLarguraProdutosEscalaresEMascaras()
        {
            VM vm = Prepara("MOV AL,2", "MOV BX,30h", "MOV CX,0F0h", "MOV DX,0", "PMOVZXBD xmm0,[400]", "PMOVZXBW xmm1,[400]", "PMOVZXWQ xmm2,[400]",
                "PMOVZXWD xmm3,[400]", "PMOVZXDQ xmm4,[400]", "PMOVSXWD xmm5,[400]", "PEXTRB [420],xmm6,AL", "DPPD xmm7,xmm8,BX",
                "DPPS xmm9,xmm10,CX", "PCMPEQQ xmm11,xmm12", "MPSADBW xmm13,xmm14,DX", "ROUNDSD xmm15,xmm9", "ROUNDSS xmm15,xmm14",
                "ROUNDPD xmm14,xmm9");
            // Every byte at 400 is C8h, and each xmm6 byte holds its index, so PEXTRB with AL = 2
            // stores 2.
            for (int i = 0; i < 16; i++)
            {
                VM.memory[400 + i] = 0xC8;
                vm.xmm6.SetByte(i, i);
                vm.xmm13.SetByte(i, 3);
                vm.xmm14.SetByte(i, 1);
            }
            VM.memory[420] = 9;
            VM.memory[421] = 9;
            VM.memory[422] = 9;
            for (int i = 0; i < 4; i++)
            {
                vm.xmm9.SetFloat(i, i + 1);
                vm.xmm10.SetFloat(i, 1);
            }
            vm.xmm7.SetDouble(0, 2);
            vm.xmm7.SetDouble(1, 3);
            vm.xmm8.SetDouble(0, 4);
            vm.xmm8.SetDouble(1, 5);
            vm.xmm11.SetQWord(0, 5L);
            vm.xmm12.SetQWord(0, 5L);
            vm.xmm9.SetDouble(0, 3e10 + 0.25);
            vm.xmm9.SetDouble(1, 1e19);
            vm.xmm14.SetFloat(0, 3e10f);
            vm.Run();
            // Every memory byte is C8h: zero extension gives 200, C8C8h and C8C8C8C8h.
            Assert.Equal(200, vm.xmm0.GetDWord(0));
            Assert.Equal(200, (int)vm.xmm1.GetWord(0));
            Assert.Equal(0xC8C8, (long)vm.xmm2.GetQWord(0));
            Assert.Equal(0xC8C8, vm.xmm3.GetDWord(0));
            Assert.Equal(0xC8C8C8C8, (long)vm.xmm4.GetQWord(0));
            // C8C8h sign-extended is 51400 - 65536 = -14136.
            Assert.Equal(unchecked((short)0xC8C8), (int)vm.xmm5.GetDWordSigned(0));
            // Only byte 420 is written; 421 and 422 keep 9.
            Assert.Equal(new byte[] { 2, 9, 9 }, VM.memory[420..423]);
            // The enabled products are summed: 2*4 + 3*5 and 1+2+3+4.
            Assert.Equal(new[] { 23.0, 23.0 }, new[] { vm.xmm7.GetDouble(0), vm.xmm7.GetDouble(1) });
            Assert.Equal(new[] { 10f, 10f, 10f, 10f }, Enumerable.Range(0, 4).Select(i => vm.xmm9.GetFloat(i)));
            // 5 equals 5, so PCMPEQQ sets all 64 bits.
            Assert.Equal(ulong.MaxValue, (ulong)vm.xmm11.GetQWord(0));
            // |3 - 1| over four bytes gives 8.
            Assert.Equal(8, (int)vm.xmm13.GetWord(0));
            Assert.Equal(3, (int)vm.xmm13.GetByte(0));
            // The test expects 3e10 + 0.25 to round to 3e10, and 1e19, beyond the range of a long,
            // to come back as 1e19.
            Assert.Equal(3e10, vm.xmm15.GetDouble(0));
            Assert.Equal(3e10f, vm.xmm15.GetFloat(0));
            Assert.Equal(1e19, vm.xmm14.GetDouble(1));
        }
    }
}
