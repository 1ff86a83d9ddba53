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
        [Fact(Skip = "Blocked under Mono: saving serializes the design with SerializationHelper.FindProxyTypes (158_OblaLio/src/SerializationHelper.cs:1678), whose Module.FindTypes over the OblaLio assembly throws FileNotFoundException for PresentationFramework (no WPF in Mono), not the ReflectionTypeLoadException it catches")]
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
