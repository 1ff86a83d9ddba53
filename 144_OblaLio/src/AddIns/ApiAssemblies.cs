using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace OblaLio.AddIns
{
    /// <summary>
    /// Every API version (OblaLio.Api.V{n}) and its scripting (OblaLio.Api.V{n}.Scripting) is built
    /// into the main assembly, each in its own namespaces. Scripts and add-ins still ask for them
    /// by those assembly names: the handler answers them with the main assembly.
    /// </summary>
    internal static class ApiAssemblies
    {
        private static readonly Regex apiName = new Regex(@"^OblaLio\.Api\.V\d+(\.Scripting)?$");

        /// <summary>
        /// Hooks the handler into the current domain; called once where the program starts.
        /// </summary>
        public static void Register()
        {
            AppDomain.CurrentDomain.AssemblyResolve += Resolve;
        }

        /// <summary>
        /// Answers an API assembly name with the main assembly; any other name is left to the
        /// other handlers (null).
        /// </summary>
        public static Assembly Resolve(object sender, ResolveEventArgs args)
        {
            return IsApiName(new AssemblyName(args.Name).Name) ? typeof(ApiAssemblies).Assembly : null;
        }

        /// <summary>
        /// The loaded assembly of that simple name; an API assembly name gives the main assembly.
        /// </summary>
        public static Assembly Find(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name)
                ?? (IsApiName(name) ? typeof(ApiAssemblies).Assembly : null);
        }

        private static bool IsApiName(string name)
        {
            return name != null && apiName.IsMatch(name);
        }
    }
}
