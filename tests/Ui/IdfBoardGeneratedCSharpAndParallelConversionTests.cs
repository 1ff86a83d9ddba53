using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using global::Idf.Reader;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The IDF reader reading a board file with a comment over two
    /// lines and placing a part on the bottom of a board whose bottom is not at zero (SetPlacement is private to the
    /// reader, so it is reached by name), the C# text the interpreter generates for a nested generic type and a
    /// string, and the parallel conversion of Base when a conversion throws.
    /// </summary>
    [Collection("Session")]
    public class IdfBoardGeneratedCSharpAndParallelConversionTests
    {
        const string Board =
            ".HEADER\n" +
            "BOARD_FILE 3.0 \"Test\" 2024/01/02.03:04:05 1\n" +
            "board MM\n" +
            ".END_HEADER\n" +
            "/* a comment that goes on\n" +
            "   over a second line */\n" +
            ".BOARD_OUTLINE UNOWNED\n" +
            "1.6\n" +
            "0 0 0 0\n" +
            "0 50 0 0\n" +
            "0 50 30 0\n" +
            "0 0 0 0\n" +
            ".END_BOARD_OUTLINE\n";

        [Fact]
        public void ABoardFileWithACommentOverTwoLinesIsRead()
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
                Assert.Equal(1.6, reader.GetBoard(0).Shape.Extrusion.TopHeight);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void APartOnTheBottomSitsItsOffsetBelowTheBoardsBottom()
        {
            var board = new BoardPart { Shape = new global::Idf.Reader.Shape { Extrusion = new Extrusion { TopHeight = 2.6, BottomHeight = 1.0 } } };
            var part = new ComponentInstance { BoardSide = BoardSide.BOTTOM, Offset = 0.5, XYLoc = new[] { 0.0, 0.0 } };
            MethodInfo setPlacement = typeof(IdfReader).GetMethod("SetPlacement", BindingFlags.Static | BindingFlags.NonPublic);

            var placement = (Matrix)setPlacement.Invoke(null, new object[] { 1.0, part, board });

            Assert.Equal(0.5, (placement * Point3D.Origin).Z, 9);
        }

        [Fact]
        public void GeneratedCSharpNamesANestedGenericTypeAndEscapesAString()
        {
            Assert.Equal("System.Collections.Generic.Dictionary<System.String, System.Collections.Generic.List<System.Int32>>",
                global::Interpreter.CSharpType.GetFullName(typeof(Dictionary<string, List<int>>)));
            Assert.Equal("\"say \\\"hi\\\"\\n\"", global::Interpreter.CSharpValue.ToString("say \"hi\"\n"));
        }

        [Fact]
        public void AConversionThatThrowsEndsTheEnumerationWithItsError()
        {
            System.Threading.Tasks.Task<List<KeyValuePair<int, int>>> reading = System.Threading.Tasks.Task.Run(() =>
                global::Base.Async.Convert(new[] { 1, 2, 3 }, n => n == 2 ? throw new InvalidOperationException("no two") : n).ToList());

            Exception error = Record.Exception(() => reading.Wait(TimeSpan.FromSeconds(20)));

            Assert.NotNull(error);
            Assert.Contains("no two", error.ToString());
        }
    }
}
