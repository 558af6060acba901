using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Instrucoes_aritmeticas
{
    public class AAA : Instrucao
    {
        public AAA() : base("AAA", "ajuste apos adicao numeros BCD")
        {
        }

        public override void Execute()
        {
            //https://www.amd.com/system/files/TechDocs/24594.pdf 

            BigInteger AH = VM.Inst().AH.valor;
            BigInteger AL = VM.Inst().AL.valor;
            // The adjustment runs when the low nibble is above 9 or AF (flag bit 4) is set. For
            // example, AL = 0x0B becomes 0x11 after adding 6 and then 0x1 after the mask, AH goes
            // up by one, and CF and AF are set.
            if (((AL & 0xf) > 0x9) || FlagsConfig.GetBitFlag(FlagsConfig.BIT_AUXILIAR_PARITY) == 1)
            {
                AL += 0x6; // add 6 decimal to AL
                AH += 0x1; // add 1 decimal to AH
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_CARRY, 1);
                FlagsConfig.SetBitFlag(FlagsConfig.BIT_AUXILIAR_PARITY, 1);

            }
            // Only the low nibble is kept, whether or not the adjustment ran.
            AL = AL & 0xf; //AND operator in AL

            VM.Inst().AH.valor = AH;
            VM.Inst().AL.valor = AL;

        }
    }
}
