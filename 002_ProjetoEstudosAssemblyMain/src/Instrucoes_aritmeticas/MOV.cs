/*
 * Copies the value of the second operand into the first. A nested test suite runs two tiny MOV
 * programs through the virtual machine and asserts on AX: one loads through memory addressed by
 * BX, the other loads an immediate.
 */
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class MOV :  Instrucao
    {
        public MOV(params Register[] operandos) : base("MOV", "carregamento de dados e memoria")
        {
            registers.AddRange(operandos);
        }

        public override void Execute()
        {
            // Only the value moves; flags are left as they were, since no flag call is made.
            registers[0].valor = registers[1].valor;
        }

      
        public class TestesMemoryAsRegisterEmMOVInstrucao : parser.SuiteClasseTestes
        {
            public TestesMemoryAsRegisterEmMOVInstrucao() : base("teste de acesso a memoria a maquina virtual")
            {
            }

            
            public void TesteMOVInstrucion1(AssercaoSuiteClasse assercao)
            {
                VM.Inst().InitMaquinaVirtual();
                // The value is placed after InitMaquinaVirtual, so the program finds 5 at address
                // 100 when it loads BX = 100 and reads [BX].
                VM.memory[100] = 5;
                VM.Inst().Parser(new string[] { "MOV BX,100",
                                                "MOV AX,[BX]" });
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().AX.valor == 5,
                                "MOV AX,[BX]");

                // The machine is initialised again before the second program, so it runs from the
                // same starting state as the first.
                VM.Inst().InitMaquinaVirtual();
                VM.Inst().Parser(new string[] { "MOV AX,1000"});
                VM.Inst().Run();

                assercao.IsTrue(VM.Inst().AX.valor == 1000,
                                "MOV AX,1000");


            }
        }



    }
}
