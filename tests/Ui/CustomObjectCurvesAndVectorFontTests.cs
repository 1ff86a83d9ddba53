using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using OblaLio.Display;
using OblaLio.Fonts;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The curves of a custom object's rendering are placed by its root
    /// transform, as its solid is (MeasureCustomObjectHelper); a version 2 vector font with word
    /// coordinates is read (FontCache).
    /// </summary>
    public class CustomObjectCurvesAndVectorFontTests
    {
        [Fact]
        public void TheCurvesOfACustomObjectAreMovedByItsRootTransform()
        {
            var line = new OblaLio.Geometry.LineSegment(new Point3D(0, 0, 0), new Point3D(1, 0, 0));
            var root = new Graphic(null, null, new[] { new Graphic(null, new CurvePrimitive(line)) }, Matrix.CreateTranslation(0, 0, 5));
            var custom = Fake.Of<ICustomObject>((method, args) => method.Name == "get_Rendering" ? new SceneGraph(root) : null);

            ITrimmedCurve curve = MeasureCustomObjectHelper.GetCurvesFromRendering(custom).Single();

            Assert.Equal(5, curve.StartPoint.Z, 9);
            Assert.Equal(5, curve.EndPoint.Z, 9);
        }

        [Fact]
        public void AVersion2VectorFontWithWordCoordinatesIsRead()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, VectorFont());
                Type fonFile = typeof(FontCache).GetNestedType("FontAndStyle", BindingFlags.NonPublic).GetNestedType("FonFile", BindingFlags.NonPublic);
                object font = Activator.CreateInstance(fonFile, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { path, true }, null);
                var chars = (List<List<List<double>>>)fonFile.GetField("chars", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(font);

                Assert.Equal("Test", fonFile.GetField("faceName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(font));
                Assert.Equal(new[] { 2.0, 197.0, 6.0, 202.0 }, chars.Single().Single());
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A New Executable file with one font resource: a version 2 (118 byte) header of a vector
        /// font 200 units high, so coordinates are 16-bit words; one character 'T' of one stroke.
        /// </summary>
        static byte[] VectorFont()
        {
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            w.Write((byte)'M'); w.Write((byte)'Z');
            stream.Position = 0x3C; w.Write(0x40u);
            w.Write((byte)'N'); w.Write((byte)'E');
            stream.Position = 0x64; w.Write((ushort)0x40); w.Write((ushort)0);
            // Resource table at 0x80: no shift, one RT_FONT resource at 0x100.
            stream.Position = 0x80;
            w.Write((ushort)0); w.Write((ushort)0x8008); w.Write((ushort)1); w.Write(0u); w.Write((ushort)0x100); w.Write((ushort)0x100);
            stream.Position = 0x100;
            w.Write((ushort)0x200); w.Write(0u); w.Write(new byte[60]);
            w.Write((ushort)1); w.Write((ushort)10); w.Write((ushort)96); w.Write((ushort)96); w.Write((ushort)150);
            w.Write((ushort)0); w.Write((ushort)0); w.Write((byte)0); w.Write((byte)0); w.Write((byte)0);
            w.Write((ushort)400); w.Write((byte)0); w.Write((ushort)0); w.Write((ushort)200); w.Write((byte)0);
            w.Write((ushort)10); w.Write((ushort)10);
            w.Write((byte)'T'); w.Write((byte)'T'); w.Write((byte)'T'); w.Write((byte)'T');
            w.Write((ushort)0); w.Write(0u);
            w.Write(126u); w.Write(0u); w.Write(132u); w.Write((byte)0);
            // Offset table (offset, width) for 'T' and its end; then the face name and the strokes.
            w.Write((ushort)0); w.Write((ushort)10); w.Write((ushort)5); w.Write((ushort)0);
            w.Write(new[] { (byte)'T', (byte)'e', (byte)'s', (byte)'t', (byte)0, (byte)0 });
            foreach (short entry in new short[] { short.MinValue, 2, 3, 4, -5 })
                w.Write(entry);
            w.Flush();
            return stream.ToArray();
        }
    }
}
