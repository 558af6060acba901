/*
 * Checks by reflection that each instruction class reports its own class name through its Name
 * property. VerificacaoNomes walks the public types of the running assembly and keeps those whose
 * direct base type is named Instrucao. It builds each through its first public constructor, with
 * no arguments or with placeholder arguments, and reads Name from the result. It records the pair
 * when Name differs from the class name after trimming spaces. Mismatches are printed and written
 * to nomesInconsitentes.txt in the working directory, and in every case the method then waits for
 * Enter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using ProjetoEstudosAssembly.Main;
using parser;

namespace ProjetoEstudosAssembly.Util
{
    public class VerificadorDeNomesDeInstrucoes
    {
        Assembly assemblyProject;

        /// <summary>
        /// Its single test only runs the check: it makes no assertion and blocks on
        /// Console.ReadLine until Enter is pressed.
        /// </summary>
        public class Testes: SuiteClasseTestes
        {
            public Testes() : base("testes de consistencia de nomes de instrucao")
            {

            }
            public void TesteDeNomesDeInstrucoes(SuiteClasseTestes.AssercaoSuiteClasse assercao)
            {
                var v = new VerificadorDeNomesDeInstrucoes();
                v.VerificacaoNomes();
            }

            
        }

        public void VerificacaoNomes()
        {
            // Two lists kept in step: position i of each describes the same class.
            List<string> nomesIncosintentes = new List<string>();
            List<string> nomeClassesCorrespondentes = new List<string>();
            
            assemblyProject = Assembly.GetExecutingAssembly();

            var tipos = assemblyProject.GetExportedTypes();

            foreach (var t in tipos)
            {

               
                // Matches only direct subclasses, since BaseType looks one level up; a class
                // derived from such a subclass is not examined.
                if (t.BaseType.Name == "Instrucao")
                {

                    var prop = t.GetProperty("Name");

                    var construtores = t.GetConstructors();

                    List<object> valores = new List<object>();

                    if(construtores.Length > 0)
                    {
                        // Only the first constructor is tried, in the order GetConstructors
                        // returns them.
                        var parms = construtores[0].GetParameters();

                        if(parms.Length == 0)
                        {
                            var n1 = construtores[0].Invoke(new Main.Register[] { }) ;
                            string rs = (string)prop.GetValue(n1);

                            if(t.Name.Trim(' ') != rs)
                            {
                                nomesIncosintentes.Add(rs);
                                nomeClassesCorrespondentes.Add(t.Name);
                            }

                        }
                        else
                        {
                            // Adds one placeholder per parameter of a listed type. The values only
                            // let the constructor run; afterwards only Name is read.
                            for (int i=0; i < parms.Length; i++)
                            {
                                if (parms[i].ParameterType == typeof(Main.Register)) valores.Add(new Main.Register("AX", 64));
                                if (parms[i].ParameterType == typeof(Main.Register[])) valores.Add(new Main.Register[] {new Main.Register("AX", 32) });

                                if (parms[i].ParameterType == typeof(long)) valores.Add(0);
                                if (parms[i].ParameterType == typeof(long[])) valores.Add(new long[2]);

                                if (parms[i].ParameterType == typeof(string)) valores.Add("");
                                if (parms[i].ParameterType == typeof(Label)) valores.Add(new Label(100, ".data"));
                                
                            }

                            object n1;
                            try
                            {
                                n1 = construtores[0].Invoke(valores.ToArray());
                            }
                            catch (TargetInvocationException)
                            {
                                // A class that can't be built from placeholders is passed over.
                                continue;
                            }
                            string r1 = prop.GetValue(n1).ToString().Trim(' ');

                            if(t.Name.Trim(' ') != r1)
                            {
                                nomeClassesCorrespondentes.Add(t.Name);
                                nomesIncosintentes.Add(r1);
                            }

                        }

                    }

                }
            }

            if (nomesIncosintentes.Count == 0)
            {
                Console.WriteLine("nao há inconcistencias de nomes");
            }
            else
            {
                // FileMode.Create replaces any earlier file, so the file lists only this run's
                // mismatches.
                FileStream fs = new FileStream("nomesInconsitentes.txt", FileMode.Create, FileAccess.ReadWrite);

                StreamWriter sw = new StreamWriter(fs);
                Console.WriteLine("nomes inconsistentes: ");

                for (int i = 0; i < nomesIncosintentes.Count; i++)
                {
                    // Index i of both lists belongs to the same class, which keeps the printed
                    // pairs matched.
                    Console.WriteLine("nome: {0}    deveria ser: {1}", nomesIncosintentes[i], nomeClassesCorrespondentes[i]);
                    sw.WriteLine("classe: " + nomeClassesCorrespondentes[i] + "    nome no construtor: " + nomesIncosintentes[i]);
                }

                sw.Close();
            }
            
                Console.WriteLine("press ENTER to terminate the manual verifify about names of instructions.");
                Console.ReadLine();

        }

    }
}
