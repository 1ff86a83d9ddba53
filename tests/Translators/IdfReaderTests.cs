using System.IO;
using System.Linq;
using Idf.Reader;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Translators
{
    /// <summary>
    /// The IDF reader (060 IdfReader) reading a board file the test writes into its board model, behind the program's
    /// licence check, in a design of the program's session as the import makes it (the reader's ReadIt then builds
    /// the board's bodies from that model with the modeler, whose stand-in makes none here).
    /// </summary>
    [Collection("Session")]
    public class IdfReaderTests
    {
        /// <summary>
        /// An IDF 3.0 board file (.emn, no library beside it): a header in millimetres, a board outline of five points
        /// 1.6 thick, and two placed components.
        /// </summary>
        const string Board =
            ".HEADER\n" +
            "BOARD_FILE 3.0 \"Test\" 2024/01/02.03:04:05 1\n" +
            "board MM\n" +
            ".END_HEADER\n" +
            ".BOARD_OUTLINE UNOWNED\n" +
            "1.6\n" +
            "0 0 0 0\n" +
            "0 50 0 0\n" +
            "0 50 30 0\n" +
            "0 0 30 0\n" +
            "0 0 0 0\n" +
            ".END_BOARD_OUTLINE\n" +
            ".PLACEMENT\n" +
            "PKG_0603 RES-10K R1\n" +
            "10 10 0 0 TOP PLACED\n" +
            "PKG_0805 CAP-1U C1\n" +
            "20 15 0 90 TOP PLACED\n" +
            ".END_PLACEMENT\n";

        [Fact]
        public void ABoardFileIsReadWithItsOutlinesPointsAndItsComponentsNames()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                string path = Path.Combine(folder, "board.emn");
                File.WriteAllText(path, Board);
                IDesign design = Session.Current.CreateEmptyDesign("Board");

                var reader = new IdfReader(path, design.RootPart, false);
                Assert.True(reader.ReadFiles());

                BoardPart board = reader.GetBoard(0);
                Assert.Equal("board", board.PartName);
                Assert.Equal(1.6, board.Shape.Extrusion.TopHeight);
                Assert.Equal(new[] { (0.0, 0.0), (50.0, 0.0), (50.0, 30.0), (0.0, 30.0), (0.0, 0.0) },
                    board.Shape.Extrusion.Outline.PolycurveArea.PointStructList.Select(p => (p.X, p.Y)));
                Assert.Equal(0.001, reader.Header.Scale);

                ComponentInstance[] components = reader.BoardAssemblyList.Single().ComponentInstanceList.ToArray();
                Assert.Equal(new[] { "PKG_0603", "PKG_0805" }, components.Select(c => c.PartName));
                Assert.Equal(new[] { "R1", "C1" }, components.Select(c => c.RefDes));
                Assert.Equal(90.0, components[1].Rotation);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A placement record without its location line: the reader takes the section's end for the location and
        /// stops with its own error, which names the file.
        /// </summary>
        [Fact]
        public void APlacementWithoutItsLocationLineGivesTheReadersOwnError()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                string path = Path.Combine(folder, "broken.emn");
                File.WriteAllText(path, Board.Replace("10 10 0 0 TOP PLACED\nPKG_0805 CAP-1U C1\n20 15 0 90 TOP PLACED\n", ""));
                IDesign design = Session.Current.CreateEmptyDesign("Broken");

                var reader = new IdfReader(path, design.RootPart, false);
                var error = Assert.Throws<IdfReaderException>(() => reader.ReadFiles());
                Assert.Contains("broken.emn", error.Message);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
