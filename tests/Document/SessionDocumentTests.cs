using System.IO;
using System.Linq;
using OblaLio.DocumentArchive;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Document
{
    /// <summary>
    /// Saves a design of the program's session to a file and opens it again, as the program does behind its licence check.
    /// </summary>
    [Collection("Session")]
    public class SessionDocumentTests
    {
        [Fact(Skip = "Blocked: (1) saving a new design writes its DocumentUnitsDef, whose 124 Units has no parameterless constructor and whose LengthProperties (and Units) keep auto-property backing fields (<Type>k__BackingField is no XML name) that the field serializer cannot write; (2) the plain DocumentArchive.SaveOptions creates the plain PackagePartArchiverManager, which never completes the package (FilePackageDatabase.CompletePackage), and 054 FilePackage deletes an uncompleted write when it closes, so no file is left (the program's SaveLoadManager completes it and the file is written); (3) opening reads SessionHelper.CommandLineScript, and 144 Session.Helper resolves CommandLine through the root container, which needs the program's Bootstrapper registrations (IHostContainer; Bootstrapper.cs is not built)")]
        public void ACoordinateSystemSavedWithItsDesignIsThereWithItsFrameWhenTheFileIsOpened()
        {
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
                var options = new SaveOptions(design.Context.Document) { FilePath = path };
                Assert.True(session.Save(design.Context, options));
                Assert.True(File.Exists(path));

                IEvalContext opened = session.OpenDocument(path);
                Assert.NotNull(opened);
                Assert.NotSame(design.Context.Document, opened.Document);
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
