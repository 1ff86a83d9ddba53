using System;
using System.Diagnostics;
using System.Reflection;

namespace AddInCaddy
{
    /// <summary>
    /// AddInCaddy.exe: the process the program starts for an add-in whose manifest says host="NewProcess"
    /// (144 AddIn.CreateInNewProcess). Its arguments are the add-in assembly's path, the add-in type's full name and
    /// the program's process id; it registers the add-in with that program through the API version the type derives
    /// from, and hosts it until the program ends.
    /// </summary>
    internal static class Program
    {
        private delegate bool Register(Type addInType, Process process, string assemblyPath, string typeName);

        private static readonly Register[] versions =
        {
            RegisterHelper.V23, RegisterHelper.V22, RegisterHelper.V21, RegisterHelper.V20, RegisterHelper.V19,
            RegisterHelper.V18, RegisterHelper.V17, RegisterHelper.V16, RegisterHelper.V15, RegisterHelper.V14
        };

        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Usage: AddInCaddy <add-in assembly path> <add-in type name> <program process id>");
                return 1;
            }
            string assemblyPath = args[0];
            string typeName = args[1];
            Process process = Process.GetProcessById(int.Parse(args[2]));

            Type addInType = Assembly.LoadFrom(assemblyPath).GetType(typeName, true);
            foreach (Register register in versions)
            {
                if (register(addInType, process, assemblyPath, typeName))
                {
                    process.WaitForExit();
                    return 0;
                }
            }
            Console.Error.WriteLine("Not an add-in of any API version: " + typeName);
            return 1;
        }
    }
}
