/*
 * Conditional and unconditional jumps over the parsed instruction list. Each class keeps the Label
 * given at construction and reads CF, PF, ZF, SF or OF through FlagsConfig in Execute. When its
 * condition holds, it sets both IP.valor and IPCounter to the label's ipAdress minus one;
 * otherwise it changes nothing. Several mnemonics share a condition: JAE, JNB and JNC; JB, JC and
 * JNAE; JE and JZ; JNE and JNZ; JP and JPE; JNP and JPO; JLE and JNG. No class here changes a
 * flag.
 */
namespace ProjetoEstudosAssembly.Main.Jumpers
{
    /// <summary>
    /// Jumps when CF = 0, which is unsigned above-or-equal.
    /// </summary>
    public class JAE:Instrucao
    {
        /// <summary>
        /// The label's ipAdress is read each time Execute runs.
        /// </summary>
        Label lblToJump;
        public JAE(Label labelJump) : base("JAE", "Salta para o label se a operacao resultar o carry bit=0")
        {
            this.lblToJump = labelJump;
        }

        /// <summary>
        /// Execute only redirects. When the condition fails, IP is untouched and the run continues
        /// with the next instruction.
        /// </summary>
        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF) == 0)
            {
                // The minus one lets the run loop's step after Execute land on the label's own
                // index, the same step CALL and RET rely on. For example, a label at 5 sets IP to
                // 4, and the next instruction executed is the one at 5.
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                // IPCounter is set to the same value as IP, so both counters agree after a jump.
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when (SF xor OF) or ZF is 1, which is signed less-or-equal.
    /// </summary>
    public class JLE:Instrucao
    {
        Label lblToJump;
        public JLE(Label labelJump) : base("JLE", "salta se (S xor O) or Z==1")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            // With SF=1, OF=0 and ZF=0 the expression is 1 and the jump is taken. With SF equal to
            // OF and ZF=0 it is 0, so there is no jump.
            if ((FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.SF) ^ FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.OF)
                | FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.ZF)) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Same condition as JAE and JNC: CF = 0.
    /// </summary>
    public class JNB : Instrucao
    {
        Label lblToJump;
        public JNB(Label labelJump) : base("JNB", "Salta para o label se a operacao resultar o carry bit=0")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF) == 0)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Same condition as JLE.
    /// </summary>
    public class JNG:Instrucao
    {
        Label lblToJump;
        public JNG(Label labelJump) : base("JNG", "salta se (S xor O) or Z==1")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if ((FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.SF) ^ FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.OF)
                | FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.ZF)) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when SF xor OF is 1, which is signed less-than; equal values do not jump.
    /// </summary>
    public class JNGE:Instrucao
    {
        Label lblToJump;
        public JNGE(Label labelJump) : base("JNGE", "Salta para o label se o valor destino for menor que o valor source")
        {
            lblToJump = labelJump;
        }

        public override void Execute()
        {

            // SF=1 with OF=1 gives 0, so there is no jump; SF=1 with OF=0 gives 1, so the jump is
            // taken.
            if ((FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.SF) ^ FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.OF)) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when PF = 1, the same test as JP.
    /// </summary>
    public class JPE:Instrucao
    {
        Label lblToJump;
        public JPE(Label labelJump) : base("JPE", "Salta para o label se a operacao resultar em set o parity bit flag")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.PF) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when PF = 0, the same test as JNP.
    /// </summary>
    public class JPO:Instrucao
    {
        Label lblToJump;
        public JPO(Label labelJump) : base("JPO", "Salta para o label se a operacao resultar em reset o parity bit flag")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.PF) == 0)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Unconditional jump that reads no flag.
    /// </summary>
    public class JUMP : Instrucao
    {
        Label lblToJump;
        public JUMP(Label labelJump) : base("JUMP", "salta automaticamente para o endereço do label")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            // Both counters are set exactly as in the conditional jumps.
            VM.Inst().IP.valor = lblToJump.ipAdress - 1;
            VM.Inst().IPCounter = lblToJump.ipAdress - 1;
        }

        /// <summary>
        /// Shows the target index, or only "JUMP  " with two trailing spaces when no label was
        /// given.
        /// </summary>
        public override string ToString()
        {
            string strInstr = "JUMP  ";
            if (this.lblToJump != null)
            {
                strInstr += lblToJump.ipAdress;
            }
            return strInstr;
        }
    }

    /// <summary>
    /// Jumps when CF = 1. JB and JNAE use the same test.
    /// </summary>
    public class JC:Instrucao
    {
        Label lblToJump;
        public JC(Label labelJump) : base("JC", "Salta para o label se a operacao resultar em set o carry bit")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Unsigned below: jumps when CF = 1.
    /// </summary>
    public class JB : Instrucao
    {
        Label lblToJump;
        public JB(Label labelJump) : base("JB", "Salta para o label se a operacao resultar em set o carry bit")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Same CF = 1 test as JC and JB.
    /// </summary>
    public class JNAE : Instrucao
    {
        Label lblToJump;
        public JNAE(Label labelJump) : base("JNAE", "Salta para o label se a operacao resultar em set o carry bit")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when CF = 0, as in JAE and JNB.
    /// </summary>
    public class JNC:Instrucao
    {
        Label lblToJump;
        public JNC(Label labelJump) : base("JNC", "Salta para o label se a operacao resultar o carry bit=0")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.CF  ) == 0)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when OF = 0, the opposite of JO.
    /// </summary>
    public class JNO:Instrucao
    {
        Label lblToJump;
        public JNO(Label labelJump) : base("JNO", "Salta para o label se a operacao não resultar em overflow")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.OF) == 0)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when PF = 0, as in JPO.
    /// </summary>
    public class JNP:Instrucao
    {
        Label lblToJump;
        public JNP(Label labelJump) : base("JNP", "Salta para o label se a operacao resultar em reset o parity bit flag")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.PF) == 0)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when SF = 0.
    /// </summary>
    public class JNS : Instrucao
    {
        Label lblToJump;
        public JNS(Label labelJump) : base("JNS", "Salta para o label se a operacao resultadr em numero positivo")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.SF) == 0)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when OF = 1.
    /// </summary>
    public class JO : Instrucao
    {
        Label lblToJump;
        public JO(Label labelJump) : base("JO", "Salta para o label se a operacao resultar em overflow")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.OF) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when PF = 1, as in JPE.
    /// </summary>
    public class JP:Instrucao
    {
        Label lblToJump;
        public JP(Label labelJump) : base("JP", "Salta para o label se a operacao resultar em set o parity bit flag")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.PF) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when SF = 1.
    /// </summary>
    public class JS : Instrucao
    {
        Label lblToJump;
        public JS(Label labelJump) : base("JS", "Salta para o label se a operacao resultadr em numero negativo")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int) FLAGS_REGISTER8086_FROM_LSB_TO_MSB.SF) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when ZF = 1, the same test as JZ.
    /// </summary>
    public class JE : Instrucao
    {
        Label lblToJump;
        public JE(Label labelJump) : base("JE", "Salta para o label se a operacao encontrar valores iguais")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.ZF) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps only when ZF = 0 and SF = OF, which is signed greater-than.
    /// </summary>
    public class JG:Instrucao
    {
        Label lblToJump;
        public JG(Label labelJump) : base("JG", "Salta para o label se o valor source é maior que o valor destino.")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {

            // For example, SF=0, OF=0 and ZF=0 jumps, while ZF=1 blocks the jump even when SF
            // equals OF.
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.SF) == FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.OF) && FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.ZF)
                == 0)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when SF differs from OF, which is signed less-than.
    /// </summary>
    public class JL : Instrucao
    {
        Label lblToJump;
        public JL(Label labelJump) : base("JL", "Salta para o label se o valor destino for menor que o valor source")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            // Either SF=1 with OF=0 or SF=0 with OF=1 takes the jump.
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.SF) != FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.OF))
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when ZF = 0, the same test as JNZ.
    /// </summary>
    public class JNE : Instrucao
    {
        Label lblToJump;
        public JNE(Label labelJump) : base("JNE", "Salta para o label se os valores não forem iguais.")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.ZF) == 0)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when (SF xor OF) or ZF is 0, which is signed greater-than and the inverse of JLE.
    /// </summary>
    public class JNLE : Instrucao
    {
        Label lblToJump;
        public JNLE(Label labelJump) : base("JNLE", "Salta para o label se o valor destino for maior que o valor source")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            // Only SF equal to OF together with ZF = 0 makes this 0, which matches JG's condition.
            if ((FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.SF) ^ FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.OF)
                | FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.ZF)) == 0)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when ZF = 0, as in JNE.
    /// </summary>
    public class JNZ : Instrucao
    {
        Label lblToJump;
        public JNZ(Label labelJump) : base("JNZ", "Salta para o label se a operacao NÃO for zero")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.ZF) == 0)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }

    /// <summary>
    /// Jumps when ZF = 1, as in JE.
    /// </summary>
    public class JZ:Instrucao
    {
        Label lblToJump;
        public JZ(Label labelJump) : base("JZ", "Salta para o label se a operacao resultar em 0")
        {
            this.lblToJump = labelJump;
        }

        public override void Execute()
        {
            if (FlagsConfig.GetBitFlag((int)FLAGS_REGISTER8086_FROM_LSB_TO_MSB.ZF) == 1)
            {
                VM.Inst().IP.valor = lblToJump.ipAdress - 1;
                VM.Inst().IPCounter = lblToJump.ipAdress - 1;
            }
        }
    }
}
