// Stand-in for the self-test base class parser.SuiteClasseTestes, which the VM's nested test
// suites derive from; the original library is not available, so this file replaces it.
using System;
using System.Reflection;

namespace parser
{
    public class SuiteClasseTestes
    {
        private string nomeSuite;

        public SuiteClasseTestes(string nomeSuite)
        {
            this.nomeSuite = nomeSuite;
        }

        public class AssercaoSuiteClasse
        {
            public int falhas = 0;

            public void IsTrue(bool condicao)
            {
                IsTrue(condicao, "");
            }

            public void IsTrue(bool condicao, string mensagem)
            {
                if (!condicao)
                {
                    falhas++;
                    Console.WriteLine("falha na assercao: {0}", mensagem);
                }
            }
        }

        /// <summary>
        /// Runs every public instance method taking one AssercaoSuiteClasse, in declaration order;
        /// true only when no assertion failed and no method threw.
        /// </summary>
        public bool ExecutaTestes()
        {
            Console.WriteLine("suite de testes: {0}", nomeSuite);
            AssercaoSuiteClasse assercao = new AssercaoSuiteClasse();
            int excecoes = 0;
            MethodInfo[] metodos = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance);
            Array.Sort(metodos, (a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
            foreach (MethodInfo metodo in metodos)
            {
                ParameterInfo[] parametros = metodo.GetParameters();
                if (parametros.Length != 1 || parametros[0].ParameterType != typeof(AssercaoSuiteClasse))
                {
                    continue;
                }
                try
                {
                    metodo.Invoke(this, new object[] { assercao });
                }
                catch (Exception e)
                {
                    excecoes++;
                    Console.WriteLine("excecao em {0}: {1}", metodo.Name, (e.InnerException ?? e).ToString());
                }
            }
            return assercao.falhas == 0 && excecoes == 0;
        }
    }
}
