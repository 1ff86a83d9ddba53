using System.IO;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.IoC;
using OblaLio.UserInterface;
using Unity;
using Xunit;

namespace OblaLio.Tests.Document
{
    /// <summary>
    /// Saves a design of the program's session to a file and opens it again, as the program does behind its licence check.
    /// </summary>
    [Collection("Session")]
    public class SessionDocumentTests
    {
        /// <summary>
        /// The program's command line as a user starts it, with no arguments (the test runner's own arguments are
        /// not the program's: the program would take the first for a file to open).
        /// </summary>
        class NoArguments : ICommandLineArgumentProvider
        {
            public string[] Arguments => new[] { typeof(Session).Assembly.Location };
        }

        /// <summary>
        /// What Program.Main does before its licence check for the command line that opening a document reads
        /// (SessionHelper.CommandLineScript): the Bootstrapper's registrations of the command line and its
        /// arguments in the root container (Bootstrapper itself waits on the main window's types, which are not
        /// built), the arguments those of a start with none.
        /// </summary>
        static void StartAsTheProgramDoes()
        {
            IUnityContainer root = ContainerRepository.RootContainer;
            if (!root.IsRegistered<ICommandLineArgumentProvider>())
                root.RegisterInstance<ICommandLineArgumentProvider>(new NoArguments());
            root.RegisterType<CommandLine>();
        }

        [Fact(Skip = "Blocked under Mono: the design saves (a .scdoc is written through Session.SaveOptions and the program's SaveLoadManager), but opening it reads the MainDocument part, whose type lookup by XML name (158 SerializationHelper.FindAssemblyType -> XmlTypeData.IsExcluded -> TypeHelper.IsType) scans the program's types and their fields; Debian's Mono has neither System.AddIn.Contract (149 OblaLio.Api.V19.Internal.NativeHandle.contract) nor WPF's PresentationCore (135 EditorCommandCollection), so the scan throws TypeLoadException (the program catches only ReflectionTypeLoadException) and the load fails (Failed to open document). An app-local unsigned System.AddIn.Contract is accepted by Mono; the WPF assemblies are not here (WPF does not run under Mono)")]
        public void ACoordinateSystemSavedWithItsDesignIsThereWithItsFrameWhenTheFileIsOpened()
        {
            StartAsTheProgramDoes();
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // Under Mono the first scan of the program's types throws for the missing WPF assemblies; a second one works.
            try { typeof(Session).Module.GetTypes(); } catch (FileNotFoundException) { }
            try
            {
                var session = Session.Current;
                IDesign design = session.CreateEmptyDesign("Saved");
                var frame = new Frame(new Point3D(0.01, 0.02, 0.03), Direction.DirY, Direction.DirZ);
                CoordinateSystem.Create(design.RootPart, frame, "Datum Axes");

                var path = Path.Combine(folder, "Saved.scdoc");
                // The options the Save command makes for a .scdoc file (SaveDesignOptions.CreateSaveOptions, not built yet):
                // the program's save options with Parasolid 29 geometry, which save through the program's SaveLoadManager.
                var geometry = new GeometrySerializationOptions(ModelerImplementation.Parasolid, new ModelerVersion(29, 0, 0), SessionCore.SessionCore.ModelerBodyExporter);
                var options = new Session.SaveOptions(geometry, design.Context.Document) { FilePath = path };
                Assert.True(session.Save(design.Context, options));
                Assert.True(File.Exists(path));

                // The design is closed, as when its window closes: a document open at the path is what opening it gives.
                IDocument saved = design.Context.Document;
                DocManager.Instance.RemoveDocument(saved, false);

                IEvalContext opened = session.OpenDocument(path);
                Assert.NotNull(opened);
                Assert.NotSame(saved, opened.Document);
                var root = Design.GetDesign(opened);
                var system = Assert.Single(root.RootPart.GetChildren<ICoordinateSystem>());
                Assert.Equal("Datum Axes", CaptionHelper.GetName(system));
                Assert.Equal(new Point3D(0.01, 0.02, 0.03), system.Frame.Origin);
                Assert.Equal(Direction.DirY, system.Frame.DirX);
                Assert.Equal(Direction.DirZ, system.Frame.DirY);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
