/*
 * Recognises the SETcc mnemonics and appends the matching instruction object to the program being
 * built, reporting through the return value whether the name was one of them. Only the first
 * operand reaches the new instruction; the second and third are accepted but never used.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main.instrucoes__bits_e_bytes
{
    public class ParserBitAndBytesInstrucions
    {
        /// <summary>
        /// Maps a SETcc mnemonic to its instruction, which writes 1 or 0 into the first operand.
        /// The match is exact and case-sensitive; any other name returns false and leaves code
        /// unchanged, so the caller can try the next parser.
        /// </summary>
        public static bool Parser(ref List<Instrucao> code, string nomeInstrucao, Register firstRegister, Register secondRegister, Register thirdRegister)
        {
            // Each match appends to the end of code, so the program keeps the order in which lines
            // were parsed. Each match also returns at once, so one call adds at most one
            // instruction.
            switch (nomeInstrucao)
            {
                // Negated conditions. SETNE and SETNZ each map to their own class, as SETP and
                // SETPE do further down, although each pair names the same condition.
                case "SETNA":
                    code.Add(new SETNA(firstRegister));
                    return true;
                case "SETNAE":
                    code.Add(new SETNAE(firstRegister));
                    return true;
                case "SETNB":
                    code.Add(new SETNB(firstRegister));
                    return true;
                case "SETNBE":
                    code.Add(new SETNBE(firstRegister));
                    return true;
                case "SETNC":
                    code.Add(new SETNC(firstRegister));
                    return true;
                case "SETNE":
                    code.Add(new SETNE(firstRegister));
                    return true;
                case "SETNG":
                    code.Add(new SETNG(firstRegister));
                    return true;
                case "SETNGE":
                    code.Add(new SETNGE(firstRegister));
                    return true;
                case "SETNL":
                    code.Add(new SETNL(firstRegister));
                    return true;
                case "SETNLE":
                    code.Add(new SETNLE(firstRegister));
                    return true;
                case "SETNO":
                    code.Add(new SETNO(firstRegister));
                    return true;
                case "SETNP":
                    code.Add(new SETNP(firstRegister));
                    return true;
                case "SETNS":
                    code.Add(new SETNS(firstRegister));
                    return true;
                case "SETNZ":
                    code.Add(new SETNZ(firstRegister));
                    return true;
                // Positive conditions. Only these six are matched here, so names such as SETE,
                // SETA or SETC reach the default case.
                case "SETO":
                    code.Add(new SETO(firstRegister));
                    return true;
                case "SETP":
                    code.Add(new SETP(firstRegister));
                    return true;
                case "SETPE":
                    code.Add(new SETPE(firstRegister));
                    return true;
                case "SETPO":
                    code.Add(new SETPO(firstRegister));
                    return true;
                case "SETS":
                    code.Add(new SETS(firstRegister));
                    return true;
                case "SETZ":
                    code.Add(new SETZ(firstRegister));
                    return true;
                default:
                    return false;
            }
        }
    }
}
