using ProjetoEstudosAssembly.Main;
using System;
using System.Linq;

namespace ProjetoEstudosAssembly.libraries.macro_functions
{
    /// <summary>
    /// Instruction that runs a macro defined earlier by name, then puts back the saved registers.
    /// </summary>
    public class ExecFunction : Instrucao
    {
        string nomeFunction = "";
        FncMacro funcaoCurrent = null;
        public ExecFunction(string textInstruction) : base("exec" , "executa uma funcao previamente definida")
        {
            // Splitting on space and parentheses makes the name the second word, for example "exec
            // myFunc()" gives myFunc.
            var words = textInstruction.Split(new char[] { ' ' ,'(', ')'});
            nomeFunction = words[1];
            // The macro must be defined before this line is parsed, since the lookup runs at load
            // time.
            funcaoCurrent = FncMacro.functionsCode.Find((FncMacro k) => { return k.name == nomeFunction; });
            
            if(funcaoCurrent == null)
            {
                // An unknown name stops the whole process after the user presses Enter.
                Console.WriteLine("function: {0} not found.", textInstruction);
                Console.WriteLine("PRESS ENTER to end the code running");
                Console.ReadLine();
                Environment.Exit(1);
            }
        }


        public override void Execute()
        {
             
            // A macro with no instructions runs nothing and restores nothing.
            if (funcaoCurrent.instrucoesMacro != null 
                && funcaoCurrent.instrucoesMacro.Count > 0)
            {
                // The values of the registers the macro uses are kept before it runs, and put
                // back after it, but for the header's output registers, whose results are the
                // point.
                var registersToSave = funcaoCurrent.registersToPush.ToList<Register>();
                var valoresSalvos = registersToSave.Select(r => r.valor).ToList();
                var packsSalvos = registersToSave.Select(r => r.pack.ToArray()).ToList();
                // The body runs under its own instruction indexes and line widths, following IP
                // as Run does, so its jumps and loops land inside it; the caller's IP comes back.
                var ipChamador = VM.Inst().IP.valor;
                var largurasChamador = VM.Inst().capacityBitsInstrucions;
                VM.Inst().capacityBitsInstrucions = funcaoCurrent.capacityBitsMacro;
                for (VM.Inst().IP.valor = 0; VM.Inst().IP.valor < funcaoCurrent.instrucoesMacro.Count; VM.Inst().IP.valor++)
                {
                    funcaoCurrent.instrucoesMacro[(int)VM.Inst().IP.valor].Execute();
                }
                VM.Inst().capacityBitsInstrucions = largurasChamador;
                VM.Inst().IP.valor = ipChamador;
                if(registersToSave.Count > 0)
                {
                    for (int i = 0; i < registersToSave.Count; i++)
                    {
                        if (funcaoCurrent.registersOUT.Exists(k => k.Trim() == registersToSave[i].Name))
                            continue;
                        // Each saved register is matched by name with the live VM register, so the
                        // name must still exist.
                        VM.Inst().GetRegisterByName(registersToSave[i].Name).valor = valoresSalvos[i];
                        // The pack is restored only when the saved one is not empty, so an empty
                        // saved pack leaves the live pack as the macro left it.
                        if (packsSalvos[i].Length > 0)
                        {
                            VM.Inst().GetRegisterByName(registersToSave[i].Name).pack = packsSalvos[i];
                        }
                    }
                }
            }
        }
    }
}
