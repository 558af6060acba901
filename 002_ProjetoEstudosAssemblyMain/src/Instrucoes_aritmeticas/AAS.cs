using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class AAS : Instrucao
    {
        public AAS() : base("AAS", "adjust afer substration, BCD numbers")
        {
        }

        public override void Execute()
        {
            //https://www.amd.com/system/files/TechDocs/24594.pdf

            BigInteger AH = VM.Inst().AH.valor;
            BigInteger AL = VM.Inst().AL.valor;
            // This is the same test as in AAA. When it passes, AL drops by 6 and AH by 1, and CF
            // and AF (flag bits 0 and 4) are set.
            if (((AL & 0xf) > 0x9) || FlagsConfig.GetBitFlag(FlagsConfig.BIT_AUXILIAR_PARITY) == 1)
            {
                AL -= 0x6;
                AH -= 0x1; // subtract 1 from AH
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 1); // set CF = 1 
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_AUXILIAR_PARITY, 1);
            }
            // The result is masked to the low nibble in both cases.
            AL = AL & 0xf; //AND operator in AL

            VM.Inst().AH.valor = AH;
            VM.Inst().AL.valor = AL;
        }
    }
}
