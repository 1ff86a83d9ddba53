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
        [Fact(Skip = "Blocked: the program saves with 144 SaveDesignOptions, whose part manager SaveLoadManager (base of 144 OblaLio.cs's managers) no file declares; the base SaveOptions' manager never completes the package (FilePackageDatabase.CompletePackage), so SaveData.Commit finds no file to move. Under Mono the first scan of the program's types also throws FileNotFoundException (no WPF) in SerializationHelper.FindProxyTypes, which only catches ReflectionTypeLoadException")]
        public void ACoordinateSystemSavedWithItsDesignIsThereWithItsFrameWhenTheFileIsOpened()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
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
