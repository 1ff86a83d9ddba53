/*
 * Creates an object inside a newly made application domain and returns it unwrapped to the caller.
 * The new domain's base folder is this helper's folder, but its config file is named after the
 * target assembly. An initializer installed in the new domain resolves missing assemblies from the
 * target assembly's folder.
 */
using System;
using System.IO;
using System.Reflection;

namespace MelneTixBridge
{
    public static class AppDomainHelper
    {
        public static T CreateTypeInNewDomain<T>(string domainName)
        {
            var type = typeof(T);
            // The proxy is cast to T using the assembly path and full type name of T.
            return (T)CreateTypeInNewDomain(domainName, type.Assembly.Location, type.FullName);
        }

        /// <summary>
        /// GetAssemblyName reads the identity from the file, and CreateInstanceAndUnwrap loads that
        /// identity inside the new domain.
        /// </summary>
        public static object CreateTypeInNewDomain(string domainName, string assemblyPath, string typeName)
        {
            var domainSetup = new AppDomainSetup
            {
                AppDomainInitializer = AssemblyResolveInitializer,
                AppDomainInitializerArguments = new string[] { Path.GetDirectoryName(assemblyPath) },
                ApplicationBase = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                ConfigurationFile = AssemblyName.GetAssemblyName(assemblyPath).Name + ".dll.config"
            };
            var customDomain = AppDomain.CreateDomain(domainName, AppDomain.CurrentDomain.Evidence, domainSetup);
            return customDomain.CreateInstanceAndUnwrap(AssemblyName.GetAssemblyName(assemblyPath).FullName, typeName);
        }

        /// <summary>
        /// Runs inside the new domain. The folder arrives as initArgs[0] because only the string
        /// arguments are handed across.
        /// </summary>
        private static void AssemblyResolveInitializer(string[] initArgs)
        {
            var assemblyFolder = initArgs[0];
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var assemblyRequest = new AssemblyName(args.Name);
                var probePath = Path.Combine(assemblyFolder, assemblyRequest.Name + ".dll");

                if (!File.Exists(probePath)) return null;
                return Assembly.LoadFrom(probePath);
            };
        }
    }
}
