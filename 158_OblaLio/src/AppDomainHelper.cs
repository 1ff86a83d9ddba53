/*
 * Creates objects inside newly created application domains and marks one domain as the main one.
 * The generic overload takes the assembly path and type name from T and passes them to the string
 * overload. That overload builds the domain with an initializer that runs inside the new domain,
 * so types next to the created type's assembly can load there. SetMainDomain and IsMainDomain
 * share one domain-data key.
 */
using System;
using System.IO;
using System.Reflection;

namespace OblaLio
{
	public static class AppDomainHelper
	{
		private const string mainDomainText = "OblaLio Main AppDomain";

		public static T CreateTypeInNewDomain<T>(string domainName)
		{
			Type type = typeof(T);
			return (T)AppDomainHelper.CreateTypeInNewDomain(domainName, type.Assembly.Location, type.FullName);
		}

		public static object CreateTypeInNewDomain(string domainName, string assemblyPath, string typeName)
		{
			AppDomainSetup appDomainSetup = new AppDomainSetup
			{
				AppDomainInitializer = new AppDomainInitializer(AppDomainHelper.AssemblyResolveInitializer),
				AppDomainInitializerArguments = new string[] { Path.GetDirectoryName(assemblyPath) }
			};

			AppDomain domain = AppDomain.CreateDomain(domainName, AppDomain.CurrentDomain.Evidence, appDomainSetup);
			return domain.CreateInstanceAndUnwrap(AssemblyName.GetAssemblyName(assemblyPath).FullName, typeName);
		}

		/// <summary>
		/// Runs in the new domain with the assembly folder as its only argument. The handler maps a
		/// requested name to "{Name}.dll" in that folder and returns null when no such file exists,
		/// which leaves the load unresolved.
		/// </summary>
		private static void AssemblyResolveInitializer(string[] initArgs) {
			string assemblyFolder = initArgs[0];
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler((object sender, ResolveEventArgs args) =>
			{
				AssemblyName assemblyName = new AssemblyName(args.Name);
				string assemblyPath = Path.Combine(assemblyFolder, $"{assemblyName.Name}.dll");
				if (!File.Exists(assemblyPath)) return null;

				return Assembly.LoadFrom(assemblyPath);
			});
		}

		public static void SetMainDomain(this AppDomain domain)
		{
			domain.SetData(AppDomainHelper.mainDomainText, string.Empty);
		}
		public static bool IsMainDomain(this AppDomain domain)
		{
			return domain.GetData((AppDomainHelper.mainDomainText)) != null;
		}
	}
}
