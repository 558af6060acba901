/*
 * Runs short programs on the shared VM singleton and checks registers, flags pushed on the stack
 * and SIMD lanes. Executa resets, parses and runs in that order and hands back the singleton; the
 * SIMD test makes the same calls itself so it can seed lanes and memory between Parser and Run.
 */
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using Xunit;

namespace asmVM.Tests
{
    /// <summary>
    /// Instructions that had a class but no parser case: each short program only gives the
    /// expected registers when the line is parsed into its own instruction.
    /// </summary>
    public class InstrucoesAlcancadasTests
    {
        /// <summary>
        /// The reset comes first because every test shares VM.Inst(), so registers and memory left
        /// by another test would change the results.
        /// </summary>
        private static VM Executa(params string[] linhas)
        {
            VM.Inst().InitMaquinaVirtual();
            VM.Inst().Parser(linhas);
            VM.Inst().Run();
            return VM.Inst();
        }

        [Fact]
        public void SaltosCondicionaisSaltamConformeFlags()
        {
            // Every jump is expected to be taken except JNGE and the JP after CLP, so only DX = 3
            // and DI = 1 get set: 5 vs 3 clears ZF for JNE, CLC and STC drive JAE and JB, and 5 vs
            // 5 sets ZF for JLE.
            VM vm = Executa(
                "MOV AX,5",
                "CMP AX,3",
                "JNE l1",
                "MOV BX,1",
                "l1: CLC",
                "JAE l2",
                "MOV CX,1",
                "l2: STC",
                "JB l3",
                "MOV DX,1",
                "l3: CMP AX,5",
                "JLE l4",
                "MOV SI,1",
                "l4: JNGE l5",
                "MOV DI,1",
                "l5: STP",
                "JPE l6",
                "MOV BX,2",
                "l6: JP l7",
                "MOV CX,2",
                "l7: CLP",
                "JP l8",
                "MOV DX,3",
                "l8: NOP");
            Assert.Equal(0, (int)vm.BX.valor);
            Assert.Equal(0, (int)vm.CX.valor);
            Assert.Equal(3, (int)vm.DX.valor);
            Assert.Equal(0, (int)vm.SI.valor);
            // JNGE is signed less-than: equal values do not jump.
            Assert.Equal(1, (int)vm.DI.valor);
        }

        [Fact]
        public void MovimentacaoCondicionalAjusteBcdEFlagsNaPilha()
        {
            VM vm = Executa("MOV AX,5", "CMP AX,5", "MOV BX,7", "CMOVZ CX,BX", "CMOVNZ DX,BX");
            Assert.Equal(7, (int)vm.CX.valor);
            Assert.Equal(0, (int)vm.DX.valor);

            // 11 has a low nibble above 9, so AAA is expected to give AL = (11 + 6) & 0Fh = 1 and
            // raise AH from 0 to 1.
            vm = Executa("MOV AH,0", "MOV AL,11", "AAA");
            Assert.Equal(1, (int)vm.AL.valor);
            Assert.Equal(1, (int)vm.AH.valor);

            vm = Executa("STC", "PUSHF");
            // The top stack byte holds the low byte of the pushed flags, and CF is its bit 0.
            Assert.Equal(1, VM.stack[vm.QuantityStack - 1] & 1);
        }

        [Fact]
        public void InstrucoesSimdPercorremSeusOperandos()
        {
            VM.Inst().InitMaquinaVirtual();
            VM.Inst().Parser("MOV AL,6", "PSHUFW mm0,mm1,AL");
            VM.Inst().mm1.SetWord(0, 11);
            VM.Inst().mm1.SetWord(2, 33);
            VM.Inst().Run();
            // 6 is 00 00 01 10: word 0 takes source word 2, words 2 and 3 take source word 0.
            Assert.Equal(33, (int)VM.Inst().mm0.GetWord(0));
            Assert.Equal(11, (int)VM.Inst().mm0.GetWord(2));

            VM.Inst().InitMaquinaVirtual();
            VM.Inst().Parser("MOV CX,2", "ADD_SIMD_SS2 qword ptr[1000],qword ptr[2000],CX", "MOV DI,1", "SETFloatSIMDFromChars xmm0,byte ptr[3000]");
            double[] valores = { 1, 2, 10, 20 };
            for (int i = 0; i < 4; i++)
                Utils.FromNumberDOUBLEToMemory(valores[i], 1000 + (i / 2) * 1000 + (i % 2) * 8);
            System.Text.Encoding.ASCII.GetBytes("12.5;").CopyTo(VM.memory, 3000);
            VM.Inst().Run();
            Assert.Equal(11, Utils.FromMemoryToNumberDOUBLE(1000));
            Assert.Equal(22, Utils.FromMemoryToNumberDOUBLE(1008));
            Assert.Equal(12.5f, VM.Inst().xmm0.GetFloat(1));
        }
    }
}
