using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Graphics
{
    /// <summary>
    /// An AMF file read into a design of the program's session by the program's AMF import (087 AmfReader). The writer's
    /// half (AmfWriter) takes a design window's scene, which cannot be made under Mono: GraphicsScene holds a WPF image.
    /// </summary>
    [Collection("Session")]
    public class AmfMeshTests
    {
        /// <summary>A quad of two triangles in the plane z = 0.125 m, three vertices a triangle, facing +z.</summary>
        static readonly Point3D[] Quad =
        {
            new Point3D(0.5, 0.25, 0.125), new Point3D(0.75, 0.25, 0.125), new Point3D(0.75, 0.5, 0.125),
            new Point3D(0.5, 0.25, 0.125), new Point3D(0.75, 0.5, 0.125), new Point3D(0.5, 0.5, 0.125)
        };

        /// <summary>The triangles of the mesh's display, three positions a triangle, as its facets index them.</summary>
        internal static Point3D[][] Triangles(IMesh mesh)
        {
            var triangles = new List<Point3D[]>();
            foreach (IFaceInfo face in GraphicsSceneContext.GetMeshDisplay(mesh).PerFaceInfoIncomplete.Values)
            {
                FacetsVertices vertices = face.GetFacetsVertices();
                FacetsIndices indices = face.GetFacetsIndices();
                for (int i = 0; i + 2 < indices.Count; i += 3)
                    triangles.Add(new[] { vertices[indices[i]].Position, vertices[indices[i + 1]].Position, vertices[indices[i + 2]].Position });
            }
            return triangles.ToArray();
        }

        internal static void AssertSameTriangles(Point3D[] expected, Point3D[][] actual)
        {
            Assert.Equal(expected.Length / 3, actual.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                Point3D p = actual[i / 3][i % 3];
                Assert.True((p - expected[i]).Magnitude < 1e-6, $"vertex {i}: {p} is not {expected[i]}");
            }
        }

        /// <summary>
        /// An AMF file of one mesh object in the form the writer gives it (AmfWriter.Save with AmfHelper's Write members:
        /// the unit, the name metadata, the vertices with their normals, the triangles by vertex index; AmfHelper is
        /// internal to the program), read by the program's import (ImportFacetsHelper.LoadAMF: AmfReader through
        /// GraphicsSceneContext.LoadAMF) into a mesh with the same triangles.
        /// </summary>
        [Fact]
        public void AnAmfFileInTheWritersFormIsReadIntoAMeshWithTheSameTriangles()
        {
            var session = Session.Current;
            var amf = UserSettings.Default.FileSettings.Amf;
            AmfInputOptions importType = amf.ImportType;
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                // The quad's four corners in millimetres and its two triangles by index, as a mesh that shares them.
                Point3D[] corners = { Quad[0], Quad[1], Quad[2], Quad[5] };
                int[] triangles = { 0, 1, 2, 0, 2, 3 };
                string path = Path.Combine(folder, "Quad.amf");
                using (var writer = new XmlTextWriter(path, Encoding.UTF8) { Formatting = Formatting.Indented })
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("amf");
                    writer.WriteAttributeString("unit", "millimeter");
                    writer.WriteStartElement("object");
                    writer.WriteAttributeString("id", "0");
                    writer.WriteStartElement("metadata");
                    writer.WriteAttributeString("type", "name");
                    writer.WriteString("Quad");
                    writer.WriteEndElement();
                    writer.WriteStartElement("mesh");
                    writer.WriteStartElement("vertices");
                    foreach (Point3D corner in corners)
                    {
                        writer.WriteStartElement("vertex");
                        writer.WriteStartElement("coordinates");
                        writer.WriteElementString("x", XmlConvert.ToString(corner.X * 1000));
                        writer.WriteElementString("y", XmlConvert.ToString(corner.Y * 1000));
                        writer.WriteElementString("z", XmlConvert.ToString(corner.Z * 1000));
                        writer.WriteEndElement();
                        writer.WriteStartElement("normal");
                        writer.WriteElementString("nx", "0");
                        writer.WriteElementString("ny", "0");
                        writer.WriteElementString("nz", "1");
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("volume");
                    for (int i = 0; i < triangles.Length; i += 3)
                    {
                        writer.WriteStartElement("triangle");
                        writer.WriteElementString("v1", XmlConvert.ToString(triangles[i]));
                        writer.WriteElementString("v2", XmlConvert.ToString(triangles[i + 1]));
                        writer.WriteElementString("v3", XmlConvert.ToString(triangles[i + 2]));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }

                amf.ImportType = AmfInputOptions.Graphics;
                IDesign read = session.CreateEmptyDesign("Read");
                using (AmfReader reader = AmfReader.Create(path))
                    Assert.True(GraphicsSceneContext.LoadAMF(reader, read.Context.Document, read.RootPart, null, true));

                IMesh mesh = Assert.Single(read.RootPart.GetChildren<IMesh>());
                AssertSameTriangles(Quad, Triangles(mesh));
            }
            finally
            {
                amf.ImportType = importType;
                Directory.Delete(folder, true);
            }
        }
    }
}
