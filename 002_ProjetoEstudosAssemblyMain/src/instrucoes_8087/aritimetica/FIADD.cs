/*
 * Emulates an integer add into the FPU, and no form pops. With no operands, ST1 converted to int
 * is added to ST0. With one memory operand, a signed integer is read at the operand's width and
 * added to ST0. With two 8087 registers, the second is added to the first.
 */
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;

namespace ProjetoEstudosAssembly.Main.instrucoes_8087.aritimetica {
    public class FIADD : Instrucao {
        public FIADD(params Register[] regs) : base("FIADD", "adition integers with dest and source operands") {
            // Up to two non-null operands are kept in order, and their count chooses the branch in
            // Execute.
            if (regs != null && regs.Length != 0) {
                if (regs.Length != 0) {
                    if (regs[0] != null) {
                        registers.Add(regs[0]);
                    }
                }

                if (regs.Length > 1) {
                    if (regs[1] != null) {
                        registers.Add(regs[1]);
                    }
                }
            }
        }
        public override void Execute() {
            if (registers.Count == 0) {
                // ST1 is converted to int before it is added to ST0.
                VM.Inst().ST0.valor8087 += (int)VM.Inst().ST1.valor8087;
            } else if (registers.Count == 1) {
                if (registers[0] is MemoryAsRegister) {
                    regMemory = (MemoryAsRegister)registers[0];
                    // The operand's width selects the reader. A width other than 16, 32 or 64
                    // leaves ST0 unchanged.
                    switch (regMemory.qtdBitsDoRegister) {
                        case 16:
                            int temp = (int)Utils.FromMemoryToWordSigned(regMemory.GetAdress());
                            // The 16-bit value is held in an int and narrowed back to short before
                            // the add, so its sign is kept.
                            VM.Inst().ST0.valor8087 += (short)temp;
                            break;
                        case 32:
                            int temp1 = (int)Utils.FromMemoryToDWordSigned(regMemory.GetAdress());
                            VM.Inst().ST0.valor8087 += temp1;
                            break;
                        case 64:
                            long temp2 = (long)Utils.FromMemoryToQwordSigned(regMemory.GetAdress());
                            VM.Inst().ST0.valor8087 += temp2;
                            break;
                    }
                }
            } else if (registers.Count == 2) {
                if (registers[0] is Register8087 && registers[1] is Register8087) {
                    Register8087 r = (Register8087)registers[0];
                    Register8087 r1 = (Register8087)registers[1];
                    // The register form adds the full value, fraction included, with no integer
                    // conversion.
                    r.valor8087 += r1.valor8087;
                }
            }
        }
    }
}
