using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using OblaLio.Core;
using OblaLio.IoC;
using Unity;
using Unity.Injection;
using Xunit;
using V23 = OblaLio.Api.V23;

namespace OblaLio.Tests.AddIns
{
    /// <summary>
    /// An add-in written against API V23 as an add-in's author writes one: an Extensibility.AddIn that connects, with
    /// two custom object wrappers in its assembly (this test assembly, as the add-in's build).
    /// </summary>
    public class BracketAddIn : V23.Extensibility.AddIn, V23.Extensibility.IExtensibility
    {
        public bool Connect()
        {
            return true;
        }

        public void Disconnect()
        {
        }
    }

    /// <summary>A custom object type of the V23 add-in above, with the name the design tree gives its objects.</summary>
    public class Bracket : V23.CustomWrapper<Bracket>
    {
        protected Bracket(V23.CustomObject subject)
            : base(subject)
        {
        }

        public static new string DefaultDisplayName
        {
            get { return "Bracket"; }
        }
    }

    /// <summary>A second custom object type of the V23 add-in above.</summary>
    public class Gusset : V23.CustomWrapper<Gusset>
    {
        protected Gusset(V23.CustomObject subject)
            : base(subject)
        {
        }

        public static new string DefaultDisplayName
        {
            get { return "Gusset"; }
        }
    }

    /// <summary>
    /// The main program's add-in loader (144 AddIns: AddInManager.LoadAddIn, AddIn.Initialize and Connect, then
    /// InitializeAddIns) given a manifest that names a V23 add-in, as an add-in's installer leaves one: the loader tests
    /// the add-in object against OblaLio.Api.V23.Extensibility.AddIn, reads its custom types (AddIn.CustomTypes through
    /// V23 CustomHelper.GetCustomTypes) and registers them in the custom object forwarder it gives the program
    /// (CustomObject.Initialize). The loader and that forwarder are internal to the main assembly, so they are reached
    /// by name.
    /// </summary>
    public class V23AddInCustomTypesTests
    {
        /// <summary>What Program.Main does before its licence check: the main window's host container and the
        /// bootstrapper's components (command line, licence information) in the root container.</summary>
        static void StartAsTheProgramDoes()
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
        public void TheLoaderConnectsAV23AddInAndRegistersTheCustomTypesOfItsAssembly()
        {
            StartAsTheProgramDoes();
            string dll = typeof(BracketAddIn).Assembly.Location;
            string manifest = Path.Combine(ProgramRunner.NewFolder(), "Brackets.xml");
            File.WriteAllText(manifest,
                "<AddIns><AddIn name=\"Brackets\" description=\"Bracket and gusset objects\" assembly=\"" + dll +
                "\" typename=\"" + typeof(BracketAddIn).FullName + "\" host=\"SameAppDomain\" /></AddIns>");

            Type managerType = typeof(Bootstrapper).Assembly.GetType("OblaLio.AddIns.AddInManager", true);
            object manager = managerType.GetProperty("Instance").GetValue(null);
            managerType.GetMethod("LoadAddIn").Invoke(manager, new object[] { manifest });

            object addIn = ((IEnumerable)managerType.GetProperty("AddIns").GetValue(manager)).Cast<object>()
                .Single(a => (string)Get(a, "TypeName") == typeof(BracketAddIn).FullName);
            Assert.Equal(string.Empty, (string)Get(addIn, "LastError") ?? string.Empty);
            Assert.True((bool)Get(addIn, "IsConnected"));
            Assert.IsType<BracketAddIn>(Get(addIn, "AddInObject"));
            var descriptions = (IEnumerable)managerType.GetProperty("AddinDescriptions").GetValue(null);
            Assert.Contains("// API V23: " + typeof(BracketAddIn).FullName + ", Bracket and gusset objects", descriptions.Cast<string>());

            // The custom types the program reads of the add-in: the custom wrapper classes its assembly exports.
            var customTypes = ((ICollection<string>)Get(addIn, "CustomTypes")).OrderBy(t => t).ToArray();
            Assert.Equal(new[] { typeof(Bracket).FullName, typeof(Gusset).FullName }, customTypes);

            // The forwarder the loader gave the program answers for those types through the add-in (the wrapper's own
            // display name) and for any other type as for an object whose add-in is not loaded (no name).
            var forwarder = (ICustomObjectForwarder)typeof(CustomObject)
                .GetField("forwarder", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Equal("Bracket", forwarder.GetDecoration(typeof(Bracket).FullName).Name);
            Assert.Equal("Gusset", forwarder.GetDecoration(typeof(Gusset).FullName).Name);
            Assert.Equal(string.Empty, forwarder.GetDecoration("OblaLio.Tests.AddIns.Strut").Name);
        }
    }
}
