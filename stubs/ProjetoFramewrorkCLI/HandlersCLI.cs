// Stand-in for ProjetoFramewrorkCLI.infraestrutura.HandlersCLI, the command-line framework that
// asmVM is written against; the original library is not available, so this file replaces it.
using System;
using System.Collections.Generic;

namespace ProjetoFramewrorkCLI.infraestrutura
{
    public class HandlersCLI
    {
        public enum relevant { relevant, notRelevant }

        private static List<HandlersCLI> comandos = new List<HandlersCLI>();

        private string name;
        private Func<string, bool> handler;
        private relevant relevancia;
        private string description;
        private bool executado = false;
        private bool sucesso = false;

        public HandlersCLI(string name, Func<string, bool> handler, relevant relevancia, string description, string valorPadrao)
        {
            this.name = name;
            this.handler = handler;
            this.relevancia = relevancia;
            this.description = description;
        }

        /// <summary>
        /// "-nameValue" or "-name value" calls the handler with the longest matching name. An
        /// unknown argument prints the help and runs nothing; no arguments print the help.
        /// </summary>
        public static void GetPropertiesOfCommands(List<HandlersCLI> handlers, string[] args)
        {
            comandos = handlers;
            List<KeyValuePair<HandlersCLI, string>> chamadas = new List<KeyValuePair<HandlersCLI, string>>();
            for (int i = 0; i < args.Length; i++)
            {
                HandlersCLI escolhido = null;
                foreach (HandlersCLI h in handlers)
                {
                    if (args[i].StartsWith("-" + h.name) && (escolhido == null || h.name.Length > escolhido.name.Length))
                        escolhido = h;
                }
                if (escolhido == null)
                {
                    Console.WriteLine("comando desconhecido: {0}", args[i]);
                    commandHelp("");
                    return;
                }
                string valor = args[i].Substring(escolhido.name.Length + 1);
                if (valor == "" && i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                    valor = args[++i];
                chamadas.Add(new KeyValuePair<HandlersCLI, string>(escolhido, valor));
            }
            if (chamadas.Count == 0)
                commandHelp("");
            foreach (KeyValuePair<HandlersCLI, string> chamada in chamadas)
            {
                chamada.Key.executado = true;
                chamada.Key.sucesso = chamada.Key.handler(chamada.Value);
            }
        }

        /// <summary>
        /// True when some handler ran, all that ran succeeded, and none of them is a command of
        /// its own (relevant), such as help or register.
        /// </summary>
        public static bool AllComandsProcessingSucessly(List<HandlersCLI> handlers)
        {
            bool algumExecutado = false;
            foreach (HandlersCLI h in handlers)
            {
                if (!h.executado)
                    continue;
                if (!h.sucesso || h.relevancia == relevant.relevant)
                    return false;
                algumExecutado = true;
            }
            return algumExecutado;
        }

        public static bool commandHelp(string valor)
        {
            Console.WriteLine("comandos:");
            foreach (HandlersCLI h in comandos)
                Console.WriteLine("  -{0}\t{1}", h.name, h.description);
            Console.WriteLine("exemplos:");
            foreach (KeyValuePair<string, string> exemplo in Utils.exemplos)
                Console.WriteLine("  {0}\t{1}", exemplo.Key, exemplo.Value);
            return true;
        }
    }
}
