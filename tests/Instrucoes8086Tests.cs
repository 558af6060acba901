using ProjetoEstudosAssembly.Main;
using Xunit;

namespace asmVM.Tests
{
    public class Instrucoes8086Tests
    {
        private static int Flag(int bit)
        {
            return FlagsConfig.GetBitFlag(bit);
        }

        [Fact]
        public void DivisaoFlagsRotacoesAjustesEPrefixos()
        {
            VM vm = VM.Inst();
            Programa.Executa("MOV DX,1", "MOV AX,4", "MOV BX,7", "DIV BX", "MOV CX,AX", "MOV SI,DX",
                "MOV DX,0", "MOV AX,100", "IDIV BX");
            Assert.Equal(65540 / 7, (int)vm.CX.valor);
            Assert.Equal(65540 % 7, (int)vm.SI.valor);
            Assert.Equal(14, (int)vm.AX.valor);
            Assert.Equal(2, (int)vm.DX.valor);

            // ADD clears the ZF of the CMP before it; CMP 5 with 3 borrows (3 - 5), so JB jumps
            // and JAE does not.
            Programa.Executa("MOV AX,5", "CMP AX,AX", "ADD BX,1", "JZ l1", "MOV CX,1", "l1: CMP AX,3", "JB l2", "MOV DX,1",
                "l2: JAE l3", "MOV SI,1", "l3: NOP");
            Assert.Equal(1, (int)vm.CX.valor);
            Assert.Equal(0, (int)vm.DX.valor);
            Assert.Equal(1, (int)vm.SI.valor);

            Programa.Executa("MOV AL,81h", "ROL AL,1", "MOV BL,AL", "MOV AL,12h", "ROL AL,4", "MOV CL,AL", "MOV AL,1", "ROR AL,1");
            Assert.Equal(3, (int)vm.BL.valor);
            Assert.Equal(0x21, (int)vm.CL.valor);
            Assert.Equal(128, (int)vm.AL.valor);
            Assert.Equal(1, Flag(FlagsConfig.BIT_CARRY));

            Programa.Executa("MOV AL,40h", "SAL AL,1");
            Assert.Equal(0, Flag(FlagsConfig.BIT_CARRY));
            Programa.Executa("MOV AL,2", "RCR AL,2");
            Assert.Equal(1, Flag(FlagsConfig.BIT_CARRY));

            Programa.Executa("MOV AL,0F5h", "DAS", "MOV BL,AL", "MOV AX,9", "ADD AL,9", "AAA");
            Assert.Equal(0x95, (int)vm.BL.valor);
            Assert.Equal(0x0108, (int)vm.AX.valor);

            Programa.Executa("MOV DX,7", "MOV AX,5", "CWD", "STC", "MOV BX,9", "CMOVNBE CX,BX");
            Assert.Equal(0, (int)vm.DX.valor);
            Assert.Equal(0, (int)vm.CX.valor);

            // REPNE SCASB stops after the third byte of "abcde"; REP STOSB stores CX times.
            Programa.Executa("s db \"abcde\"", "LEA DI,s", "MOV ES,0", "MOV AL,99", "MOV CX,5", "REPNE SCASB", "MOV BX,CX",
                "MOV DI,100", "MOV AL,113", "MOV CX,3", "REP STOSB");
            Assert.Equal(2, (int)vm.BX.valor);
            Assert.Equal(new byte[] { 113, 113, 113, 0 }, VM.memory[100..104]);
        }

        [Fact]
        public void DivisaoComSinalIncMantemCarryEPushfGuardaFlagsAltas()
        {
            VM vm = VM.Inst();
            // -250 / 7 gives -35 (DDh) rest -5 (FBh); DX:AX = -100 over 7 gives -14 rest -2.
            Programa.Executa("MOV AX,-250", "MOV BH,7", "IDIV BH", "MOV CX,AX", "MOV DX,-1", "MOV AX,-100", "MOV BX,7", "IDIV BX",
                "STC", "INC SI", "DEC SI", "STD", "PUSHF");
            Assert.Equal(0xFBDD, (int)vm.CX.valor);
            Assert.Equal(-14, (int)vm.AX.valor);
            Assert.Equal(-2, (int)vm.DX.valor);
            // CF survives INC and DEC, and is pushed with the ZF of SI back at 0 and DF (bit 10), in
            // 16 bits.
            Assert.Equal(0x441, VM.stack[vm.QuantityStack - 1] + 256 * VM.stack[vm.QuantityStack - 2]);
        }
    }
}
