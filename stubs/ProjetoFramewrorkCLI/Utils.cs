// Stand-in for ProjetoFramewrorkCLI.infraestrutura.Utils, the helpers of the command-line
// framework that asmVM is written against; the original library is not available.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ProjetoFramewrorkCLI.infraestrutura
{
    public static class Utils
    {
        public static List<KeyValuePair<string, string>> exemplos = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Drops the program's own path, the first of Environment.GetCommandLineArgs().
        /// </summary>
        public static string[] AdjustArguments(string[] args)
        {
            return args.Length == 0 ? args : args[1..];
        }

        public static void IncludeExampleUsage(string example, string description)
        {
            exemplos.Add(new KeyValuePair<string, string>(example, description));
        }

        /// <summary>
        /// Makes the program callable from any folder: on Windows its folder joins the user's
        /// PATH; elsewhere a launcher script is written to ~/.local/bin.
        /// </summary>
        public static bool RegistryCLI(string valor)
        {
            try
            {
                if (OperatingSystem.IsWindows())
                {
                    string path = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.User) ?? "";
                    if (!path.Contains(AppContext.BaseDirectory))
                        Environment.SetEnvironmentVariable("PATH", path + ";" + AppContext.BaseDirectory, EnvironmentVariableTarget.User);
                    Console.WriteLine("pasta {0} incluida no PATH do usuario", AppContext.BaseDirectory);
                    return true;
                }
                string pasta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "bin");
                Directory.CreateDirectory(pasta);
                string programa = "\"" + Environment.ProcessPath + "\"";
                if (Path.GetFileNameWithoutExtension(Environment.ProcessPath) == "dotnet")
                    programa += " \"" + Assembly.GetEntryAssembly().Location + "\"";
                string launcher = Path.Combine(pasta, "asmVM");
                File.WriteAllText(launcher, "#!/bin/sh\nexec " + programa + " \"$@\"\n");
                File.SetUnixFileMode(launcher, File.GetUnixFileMode(launcher) | UnixFileMode.UserExecute | UnixFileMode.GroupExecute | UnixFileMode.OtherExecute);
                Console.WriteLine("asmVM registrado em: {0}", launcher);
                if (!(Environment.GetEnvironmentVariable("PATH") ?? "").Split(':').Contains(pasta))
                    Console.WriteLine("inclua a pasta no PATH, por exemplo em ~/.profile: export PATH=\"{0}:$PATH\"", pasta);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Console.WriteLine("erro ao registrar o cli: {0}", e.Message);
                return false;
            }
        }
    }
}
