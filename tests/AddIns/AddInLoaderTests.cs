using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using OblaLio.Core;
using OblaLio.IoC;
using Unity;
using Unity.Injection;
using Xunit;

namespace OblaLio.Tests.AddIns
{
    /// <summary>
    /// The main program's add-in loader (144 AddIns: AddInManager.LoadAddIn, AddIn.Initialize and Connect) given a
    /// manifest that names the GettingStarted add-in, as an add-in's installer leaves one. The loader is internal to
    /// the main assembly, so it is reached by name. GettingStarted.dll is the add-in's build beside the tests.
    /// </summary>
    public class AddInLoaderTests
    {
        const string TypeName = "GettingStarted.GettingStartedAddin";

        /// <summary>What Program.Main does before its licence check: the main window's host container and the
        /// bootstrapper's components (command line, licence information) in the root container.</summary>
        internal static void StartAsTheProgramDoes()
        {
            IUnityContainer root = ContainerRepository.RootContainer;
            if (root.IsRegistered<IHostContainer>())
                return;
            Type host = typeof(Bootstrapper).Assembly.GetType("OblaLio.Core.MainFormHostContainer", true);
            root.RegisterType(typeof(IHostContainer), host, new InjectionConstructor(EmbeddingType.DiscoveryAdditive, false));
            new Bootstrapper().Run(root);
        }

        static object Get(object target, string property)
        {
            return target.GetType().GetProperty(property).GetValue(target);
        }

        [Fact]
        public void TheLoaderLoadsGettingStartedFromItsManifestAndRunsItsConnect()
        {
            StartAsTheProgramDoes();
            string dll = Path.Combine(Path.GetDirectoryName(typeof(AddInLoaderTests).Assembly.Location), "GettingStarted.dll");
            string manifest = Path.Combine(ProgramRunner.NewFolder(), "GettingStarted.xml");
            File.WriteAllText(manifest,
                "<AddIns><AddIn name=\"Getting Started\" description=\"Getting started tutorials\" assembly=\"" + dll +
                "\" typename=\"" + TypeName + "\" host=\"SameAppDomain\" /></AddIns>");

            Type managerType = typeof(Bootstrapper).Assembly.GetType("OblaLio.AddIns.AddInManager", true);
            object manager = managerType.GetProperty("Instance").GetValue(null);

            // Connect writes the UI culture's name, then (an English culture) asks for the Evaluation licence.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            TextWriter console = Console.Out;
            var written = new StringWriter();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-GB");
            Console.SetOut(written);
            try
            {
                managerType.GetMethod("LoadAddIn").Invoke(manager, new object[] { manifest });
            }
            finally
            {
                Console.SetOut(console);
                Thread.CurrentThread.CurrentUICulture = culture;
            }

            object addIn = ((IEnumerable)managerType.GetProperty("AddIns").GetValue(manager)).Cast<object>()
                .Single(a => (string)Get(a, "AssemblyPath") == dll);
            Assert.Equal(string.Empty, (string)Get(addIn, "LastError") ?? string.Empty);
            object addInObject = Get(addIn, "AddInObject");
            Assert.Equal(TypeName, addInObject.GetType().FullName);
            Assert.IsAssignableFrom<OblaLio.Api.V16.Extensibility.IExtensibility>(addInObject);
            var descriptions = (IEnumerable)managerType.GetProperty("AddinDescriptions").GetValue(null);
            Assert.Contains("// API V16: " + TypeName + ", Getting started tutorials", descriptions.Cast<string>());
            Assert.Contains("en-GB", written.ToString());
            // The licence check stays in force: no Evaluation licence, so the add-in reports it won't run.
            Assert.False((bool)Get(addIn, "IsConnected"));
        }
    }
}
