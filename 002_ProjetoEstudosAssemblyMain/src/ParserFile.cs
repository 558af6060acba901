/*
 * Reads an assembly source file line by line and runs it on the shared VM.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ProjetoEstudosAssembly.Main
{
    public class ParserFile
    {
        public static List<string> LoadFile(string path)
        {
            List<string> lines = new List<string>();

            StreamReader sr = new StreamReader(path);


            while (!sr.EndOfStream)
            {
                var line = sr.ReadLine();

                lines.Add(line);

            }

            sr.Close();

            return lines;
        }

        public static void ExecuteFile(string path)
        {
            // Fixed order: InitMaquinaVirtual, then Parser on all the lines, then Run, so the
            // program is parsed in full before any of it executes.
            var lines = LoadFile(path);

            VM.Inst().InitMaquinaVirtual();

            VM.Inst().Parser(lines.ToArray());

            VM.Inst().Run();
        }
    }
}
