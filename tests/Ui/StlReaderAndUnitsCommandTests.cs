using System.IO;
using System.Text;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// An ASCII STL file cut off inside a vertex keeps no made-up triangle,
    /// a binary one loads with a '>' in its header before the unit tag, and one with a rejected
    /// facet keeps each later triangle's normal with its triangle (StlReader); the units command
    /// that carries only alternate units runs with small-units modeling on (AbstractSetUnitsCommand).
    /// </summary>
    [Collection("Session")]
    public class StlReaderAndUnitsCommandTests
    {
        static StlReader Read(byte[] data)
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, data);
                using (var reader = StlReader.Create(path, null, true))
                {
                    var task = Fake.Of<IProgressTrackerTask>((m, a) => null);
                    Assert.True(reader.Read(Fake.Of<IProgressTrackerTask>((m, a) => m.Name == "CreateSubTask" ? task : null), null));
                    return reader;
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        static byte[] Binary(string header, params float[][] facets)
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream))
            {
                var bytes = new byte[80];
                Encoding.ASCII.GetBytes(header).CopyTo(bytes, 0);
                writer.Write(bytes);
                writer.Write(facets.Length);
                foreach (float[] facet in facets)
                {
                    foreach (float value in facet)
                        writer.Write(value);
                    writer.Write((ushort)0);
                }
            }
            return stream.ToArray();
        }

        [Fact]
        public void AnAsciiStlCutOffInAVertexKeepsOnlyItsWholeTriangles()
        {
            string facet = "facet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 1 0 0\nvertex 0 1 0\nendloop\nendfacet\n";
            string text = facet + "facet normal 0 0 1\nouter loop\nvertex 0 0 1\nvertex 1 0 1\nvertex 5 5";
            Assert.Equal(3, Read(Encoding.ASCII.GetBytes(text)).Positions[0].Length);
        }

        [Fact]
        public void ABinaryStlWithABracketInItsHeaderBeforeTheUnitTagLoads()
        {
            Assert.Equal(3, Read(Binary("a>b<stl unit=MM>", new[] { 0, 0, 1f, 0, 0, 0, 1, 0, 0, 0, 1, 0 })).Positions[0].Length);
        }

        [Fact]
        public void ABinaryStlKeepsLaterNormalsWithTheirTrianglesAfterARejectedFacet()
        {
            StlReader reader = Read(Binary("", new[] { 0, 0, 1f, 0, 0, 0, 1, 0, 0, 0, 1, 0 },
                new[] { 1e20f, 0, 0, 0, 0, 0, 1, 0, 0, 0, 1, 0 }, new[] { 1f, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 1 }));

            Assert.Equal(2, reader.Normals[0].Length);
            Assert.True(reader.Normals[0][1] == Direction.DirX, reader.Normals[0][1].ToString());
        }

        [Fact]
        public void TheUnitsCommandWithOnlyAlternateUnitsRunsWithSmallUnitsModeling()
        {
            var session = Session.Current;
            if (DefaultModeler.Modeler == null)
            {
                Assert.True(session.StartAcis(Path.GetDirectoryName(typeof(Session).Assembly.Location)));
                (DefaultModeler.Modeler as MixedModeler)?.InitializeUndo();
                UndoManagerBase.Instance.DocumentLevelUndoRedo = true;
                UndoManagerBase.Instance.Initialize(UserSettings.Default.MaxUndoSteps);
            }
            IDesign design = null;
            TemporaryDocumentHolder holder = null;
            Assert.True(session.ExecuteCommand("New Design", delegate
            {
                design = session.CreateEmptyDesign("Units");
                holder = new TemporaryDocumentHolder(design.Context.Document);
            }));
            bool small = IncubatorOptions.SmallUnitsModeling;
            IncubatorOptions.SmallUnitsModeling = true;
            try
            {
                Assert.True(SetUnitsCommand.Execute(design, null, Units.CreateDefaultImperialUnits(), null, null, false, true, null));
            }
            finally
            {
                IncubatorOptions.SmallUnitsModeling = small;
                holder?.Dispose();
            }
        }
    }
}
