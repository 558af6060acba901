/*
 * Holds an instruction's name, description and operand registers. Execute does nothing here and is
 * meant to be overridden, while ToString renders assembly-like text.
 */
using System;
using System.Collections.Generic;
using ProjetoEstudosAssembly.Main.Adress_Modes;

namespace ProjetoEstudosAssembly.Main
{
    public class Instrucao
    {
        public String Name { get; set; }
        public String Descricao { get; set; }
        public List<Register> registers = new List<Register>();
        public MemoryAsRegister regMemory;

        public Instrucao(String name, String description)
        {
            Name = name;
            Descricao = description;
            registers = new List<Register>();
        }
        public virtual void Execute()
        {

        }
        public override string ToString()
        {
            // The name is always followed by a space, even with no operands, and null entries are
            // skipped. Example: MOV with registers a and b gives "MOV a, b".
            String val = Name + " ";
            for(int i = 0; i < registers.Count; i++)
            {
                if (registers[i] == null) continue;
                val += registers[i].ToString();
                if (i < registers.Count - 1)
                {
                    val += ", ";
                }
            }

            return val;
        }
    }
}
