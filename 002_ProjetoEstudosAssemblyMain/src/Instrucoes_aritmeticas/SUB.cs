
namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class SUB : Instrucao
    {
        public SUB(params Register[] operandos) : base("SUB", "subtração aritmetica")
        {
            registers.AddRange(operandos);
        }

        public override void Execute()
        {
            FlagsConfig.ResetsRegisterFlags();
            registers[0].valor = registers[0].valor - registers[1].valor;
            RegistraFlags.RegistraFlagsDeOperacoesMatematicas(registers[0].valor);
        }
     }

 
}
