/*
 * Writes bodies as a WPF XAML Page that the matching reader can load back and that also displays
 * as a 3D scene. The three public Save overloads all reduce to parallel lists of facet bodies,
 * matrices and colors that must line up by index. Entries for empty bodies are filtered out, and
 * DoSave then writes the file in one pass. The Page.Resources section comes first: a version and
 * count header, then per-body facet text and mesh, then colors, then transforms. After it comes a
 * Viewport3D with an orthographic camera, lights and one GeometryModel3D per body that points at
 * those resources by key. The XmlTextWriter is held in a field that exists only during DoSave, and
 * every Write helper assumes it is open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.TranslatorUtilities
{
    public class XamlWriter
    {
        /// <summary>
        /// Written into the header key; the reader accepts only this exact value.
        /// </summary>
        private const double XamlStreamVersion = 1.4;
        /// <summary>
        /// Written into both the body key and the facet header, and read back as the body's token
        /// id.
        /// </summary>
        private const int Objectid = 1;
        private readonly string name;
        /// <summary>
        /// Set only inside DoSave and reset to null in its finally block.
        /// </summary>
        private XmlTextWriter writer;

        /// <summary>
        /// The ".xaml" extension is appended when the file is written.
        /// </summary>
        public XamlWriter(string fileName)
        {
            name = fileName;
        }

        /// <summary>
        /// Keeps items[i] only when bodies[i] is neither null nor empty; items past the end of
        /// bodies are kept as they are. For bodies [A, empty, C] and colors [r, g, b], the result
        /// is [r, b]. Filtering every list against the same bodies list keeps them aligned.
        /// </summary>
        private IList<T> RemoveItemsForEmptyBodies<T>(IList<FacetBody> bodies, IList<T> items)
        {
            var filtered = new List<T>(items.Count);
            var bodyCount = bodies.Count;
            for (int i = 0, n = items.Count; i < n; i++)
            {
                if (i >= bodyCount)
                {
                    filtered.Add(items[i]);
                }
                else if (bodies[i] != null && !bodies[i].IsEmpty)
                {
                    filtered.Add(items[i]);
                }
            }
            return filtered;
        }

        /// <summary>
        /// Each solid is tessellated with the user's quality and threading settings. Each rendered
        /// face becomes one group in a new FacetBody. Every body gets an identity matrix and the
        /// solid's RGB as its color.
        /// </summary>
        public bool Save(IList<ISolidBody> bodies)
        {
            IList<FacetBody> newbodies = new List<FacetBody>();
            IList<Matrix> matrices = new List<Matrix>();
            IList<System.Drawing.Color> colors = new List<System.Drawing.Color>();

            var tessinfo = new TessellationInfo(
                UserSettings.Default.TessellationQuality,
                UserSettings.Default.MultiThreadedFaceting);

            foreach (ISolidBody b in bodies)
            {
                var facetBody = new FacetBody();
                var rendering = ((IBodyWithFacesInternal)b).GetFacetRendering(null, tessinfo);
                foreach (IFaceRendering fr in rendering.FaceRendering.Values)
                {
                    facetBody.CreateGroup(fr, System.Drawing.Color.Empty);
                }
                newbodies.Add(facetBody);
                matrices.Add(Matrix.Identity);
                colors.Add(System.Drawing.Color.FromArgb(((IBodyInternal)b).RGB));
            }
            return Save(newbodies, matrices, colors);
        }

        /// <summary>
        /// Splits the triples into the three parallel lists expected by the list overload.
        /// </summary>
        public bool Save(IList<Triple<FacetBody, Matrix, System.Drawing.Color>> facetbodies)
        {
            IList<FacetBody> bodies = new List<FacetBody>();
            IList<Matrix> matrices = new List<Matrix>();
            IList<System.Drawing.Color> colors = new List<System.Drawing.Color>();
            foreach (var t in facetbodies)
            {
                bodies.Add(t.First);
                matrices.Add(t.Second);
                colors.Add(t.Third);
            }
            return Save(bodies, matrices, colors);
        }

        /// <summary>
        /// Returns false without creating a file when there are no bodies.
        /// </summary>
        public bool Save(
            IList<FacetBody> bodies,
            IList<Matrix> matrices,
            IList<System.Drawing.Color> colors)
        {
            if (bodies.Count == 0)
            {
                return false;
            }

            IList<FacetBody> filteredBodies;
            IList<Matrix> filteredMatrices;
            IList<System.Drawing.Color> filteredColors;
            try
            {
                filteredBodies = RemoveItemsForEmptyBodies(bodies, bodies);
                filteredMatrices = RemoveItemsForEmptyBodies(bodies, matrices);
                filteredColors = RemoveItemsForEmptyBodies(bodies, colors);
            }
            catch (Exception)
            {
                // If filtering throws, the unfiltered lists are written instead.
                filteredBodies = bodies;
                filteredMatrices = matrices;
                filteredColors = colors;
            }

            return DoSave(filteredBodies, filteredMatrices, filteredColors);
        }

        private bool DoSave(
            IList<FacetBody> bodies,
            IList<Matrix> matrices,
            IList<System.Drawing.Color> colors)
        {
            // Any exception while writing turns into a false return. A partially written file may
            // then be left on disk.
            var isSuccessed = true;
            var count = bodies.Count;
            try
            {
                writer = new XmlTextWriter(name + ".xaml", System.Text.Encoding.UTF8) { Formatting = Formatting.Indented };
                writer.WriteStartDocument();
                StartElement(null, "Page", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                {
                    // The x and s prefixes declared here are what later x:Key, x:Name and s:String
                    // names resolve against, so these must be written before any child element.
                    writer.WriteAttributeString("xmlns", "x", null, "http://schemas.microsoft.com/winfx/2006/xaml");
                    writer.WriteAttributeString("xmlns", "s", null, "clr-namespace:System;assembly=mscorlib");

                    WritePageResources(bodies, matrices, colors);

                    Matrix proj;
                    Point3D center;
                    GetViewportProjectionAndCenter(bodies, matrices, out proj, out center);
                    // Built from the camera position (0,0,10), which matches
                    // WriteOrthographicCamera's Position, and the projected scene center.
                    var dir = new Direction(new Point3D(0, 0, 10), center);

                    // count is the body count, which is why matrices and colors need at least that
                    // many entries for every model's resource keys to exist.
                    WriteViewport3D(proj, count, dir);
                }
                EndElement();
            }
            catch (Exception)
            {
                isSuccessed = false;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                    writer = null;
                }
            }
            return isSuccessed;
        }

        /// <summary>
        /// proj is always a fixed rotation about an axis through the origin along (1,2,3), so every
        /// file opens at the same view angle. It is then scaled to fit the scene. Indexes matrices
        /// by body position, so matrices must be at least as long as bodies.
        /// </summary>
        private static void GetViewportProjectionAndCenter(
            IList<FacetBody> bodies,
            IList<Matrix> matrices,
            out Matrix proj,
            out Point3D center)
        {
            // This is used to lock projection view.
            var point3D = Point3D.Origin;
            var dir = new Vector(1, 2, 3).Direction;
            proj = Matrix.CreateRotationAboutAxis(new Line(point3D, dir), 1);

            var bbox = Box.Empty;
            int i;
            for (i = 0; i < bodies.Count; i++)
            {
                bbox = Box.Unite(bbox, matrices[i] * bodies[i].BoundingBox);
            }

            // No geometry, or only empty boxes: the rotation is kept unscaled and the center is
            // the origin.
            if (bbox.IsEmpty)
            {
                center = Point3D.Origin;
                return;
            }

            // Calculate Scale.
            var box = proj * bbox;
            var diameter = box.Diameter;

            const double fferef = 0.8;
            // A zero diameter (everything at one point) would divide by zero, so scaling is
            // skipped.
            if (!(diameter > 0))
            {
                // No scale.
            }
            else
            {
                // Scales the rotated box so its diameter becomes 0.8, which is less than the
                // camera Width of 1. For example, a diameter of 4 gives a scale of 0.2.
                var scale = fferef / diameter;
                var scaleMatrix = Matrix.CreateScale(scale);
                proj = scaleMatrix * proj;
            }

            // The box is projected with the final matrix, so the center accounts for both the
            // rotation and the scale.
            bbox = proj * bbox;
            center = bbox.Center;
        }

        private void WritePageResources(IList<FacetBody> bodies, IList<Matrix> matrices, IList<System.Drawing.Color> colors)
        {
            // The sections are written in the order the reader consumes them: header, bodies,
            // colors, transforms. Each item's index becomes the number in its key.
            StartElement("Page.Resources");
            {
                StartElement("s", "String");
                writer.WriteAttributeString("x", "Key", null, string.Format(CultureInfo.InvariantCulture, "Version:{0}", XamlStreamVersion));
                var bodyCountValue = string.Format(CultureInfo.InvariantCulture, "Bodies:{0}", bodies.Count);
                writer.WriteString(bodyCountValue);
                EndElement();

                for (int i = 0; i < bodies.Count; i++)
                {
                    WriteBody(bodies[i], i);
                }

                for (int i = 0; i < colors.Count; i++)
                {
                    WriteColor(colors[i], i);
                }

                for (int i = 0; i < matrices.Count; i++)
                {
                    WriteMatrix(matrices[i], i);
                }
            }
            EndElement();
        }

        private void WriteViewport3D(Matrix proj, int count, Direction dir)
        {
            StartElement("Viewport3D");
            {
                WriteCamera(dir);
                WriteModelVisual3D(proj, count);
            }
            EndElement();
        }

        private void WriteModelVisual3D(Matrix proj, int count)
        {
            StartElement("ModelVisual3D");
            {
                StartElement("ModelVisual3D.Transform");
                WriteMatrixTransform3D(proj);
                EndElement();
                StartElement("ModelVisual3D.Content");
                WriteModel3DGroup(count);
                EndElement();
            }
            EndElement();
        }

        private void WriteModel3DGroup(int count)
        {
            StartElement("Model3DGroup");
            {
                // A dim ambient light plus two white directional lights from fixed directions.
                // These do not depend on the scene.
                WriteAmbientLight();

                WriteDirectionalLight(new Direction(-2, -3, -2), "Directional_0");
                WriteDirectionalLight(new Direction(2, 1, -1), "Directional_1");
                for (int i = 0; i < count; i++)
                {
                    WriteBody(i, i, i);
                }
            }
            EndElement();
        }

        private void WriteDirectionalLight(Direction direction, string directionName)
        {
            StartElement("DirectionalLight");
            writer.WriteAttributeString("x", "Name", null, directionName);
            writer.WriteAttributeString("Color", "#FFFFFF");
            writer.WriteAttributeString("Direction", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", direction.X, direction.Y, direction.Z));
            EndElement();
        }

        /// <summary>
        /// The WPF Matrix3D string order is M11…M14, M21…M24, M31…M34, OffsetX, OffsetY, OffsetZ,
        /// M44. Reading proj[col,row] transposes it, so proj's last column [0..2,3] becomes the
        /// offsets. The "R" format round-trips each double exactly.
        /// </summary>
        private void WriteMatrixTransform3D(Matrix proj)
        {
            var m11 = proj[0, 0];
            var m12 = proj[1, 0];
            var m13 = proj[2, 0];
            var m14 = proj[3, 0];
            var m21 = proj[0, 1];
            var m22 = proj[1, 1];
            var m23 = proj[2, 1];
            var m24 = proj[3, 1];
            var m31 = proj[0, 2];
            var m32 = proj[1, 2];
            var m33 = proj[2, 2];
            var m34 = proj[3, 2];
            var offsetX = proj[0, 3];
            var offsetY = proj[1, 3];
            var offsetZ = proj[2, 3];
            var m44 = proj[3, 3];
            StartElement("MatrixTransform3D");
            writer.WriteAttributeString("x", "Name", null, "Projection");
            writer.WriteAttributeString(
                "Matrix",
                string.Format(
                CultureInfo.InvariantCulture,
                "{0:R},{1:R},{2:R},{3:R},{4:R},{5:R},{6:R},{7:R},{8:R},{9:R},{10:R},{11:R},{12:R},{13:R},{14:R},{15:R}",
                    m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34, offsetX, offsetY, offsetZ, m44));
            EndElement();
        }

        private void WriteCamera(Direction dir)
        {
            StartElement("Viewport3D.Camera");
            WriteOrthographicCamera(dir);
            EndElement();
        }

        private void WriteOrthographicCamera(Direction dir)
        {
            StartElement("OrthographicCamera");
            writer.WriteAttributeString("x", "Name", null, "Camera");
            writer.WriteAttributeString("Position", "0,0,10");
            writer.WriteAttributeString("LookDirection", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", dir.X, dir.Y, dir.Z));
            writer.WriteAttributeString("UpDirection", "0,1,0");
            writer.WriteAttributeString("FarPlaneDistance", "20");
            writer.WriteAttributeString("NearPlaneDistance", "1");
            writer.WriteAttributeString("Width", "1");
            EndElement();
        }

        private void WriteAmbientLight()
        {
            StartElement("AmbientLight");
            writer.WriteAttributeString("x", "Name", null, "Ambient");
            writer.WriteAttributeString("Color", "#0F0F0F");
            EndElement();
        }

        /// <summary>
        /// The key "Body:{index}:0:{Objectid}" is split by the reader into index, version and
        /// token.
        /// </summary>
        private void WriteBody(FacetBody body, int index)
        {
            //Key
            StartElement("s", "String");
            writer.WriteAttributeString("x", "Key", null, string.Format(CultureInfo.InvariantCulture, "Body:{0}:{1}:{2}", index, 0, Objectid));

            //Value
            int offset = 0;

            // The writer's running position is carried through offset by reference across all
            // Write calls.
            FacetsStreamWriter fsw = new FacetsStreamWriter(writer);

            // The reader passes this text, unparsed, to BodyDisplay.ReadFacets together with the
            // mesh attributes. Changing the order or number of values here changes what that call
            // receives.
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, Objectid);

            var bbox = body.BoundingBox;
            fsw.Write(ref offset, bbox.Min.X);
            fsw.Write(ref offset, bbox.Min.Y);
            fsw.Write(ref offset, bbox.Min.Z);
            fsw.Write(ref offset, bbox.Max.X);
            fsw.Write(ref offset, bbox.Max.Y);
            fsw.Write(ref offset, bbox.Max.Z);

            fsw.Write(ref offset, 3);

            // Get the face vertices and facets count
            var vertexCount = body.VertexCount;
            var facetCount = body.FacetCount;

            // Write Body statistics
            fsw.Write(ref offset, vertexCount);  // Face Vert count
            fsw.Write(ref offset, facetCount);   // Face Tri count

            // Number of Children
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 0);

            // Include Normals
            fsw.Write(ref offset, false);

            fsw.Write(ref offset, 1);
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 1);
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 1);
            fsw.Write(ref offset, vertexCount);       // Num Verts
            fsw.Write(ref offset, 0);                 // Num Normals
            fsw.Write(ref offset, facetCount);        // Num Tris

            // Padding
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 0);
            fsw.Write(ref offset, 0);

            // Flushed before EndElement so that any buffered values land inside this s:String
            // element.
            fsw.Flush();

            EndElement();

            // Mesh Info
            StartElement("MeshGeometry3D");
            // The key must be the first attribute, since the reader takes Positions, Normals and
            // TriangleIndices from attribute indices 1 to 3.
            writer.WriteAttributeString("x", "Key", null, string.Format(CultureInfo.InvariantCulture, "Mesh:{0}", index));

            WriteBodyMesh(body);

            EndElement();
        }

        /// <summary>
        /// Must be called while a MeshGeometry3D start tag is open, because it writes attributes.
        /// Each attribute restarts offset at 0 and flushes before closing, so no values spill into
        /// the next attribute. Positions come from body[0, v, k] and normals from body[1, v, k] for
        /// each coordinate k. TriangleIndices holds every group's facets in group order.
        /// </summary>
        public void WriteBodyMesh(FacetBody body)
        {
            int offset = 0;
            FacetsStreamWriter fsw = new FacetsStreamWriter(writer);

            writer.WriteStartAttribute("Positions");
            offset = 0;
            for (int v = 0; v < body.VertexCount; v++)
            {
                fsw.Write(ref offset, body[0, v, 0], body[0, v, 1], body[0, v, 2]);
            }
            fsw.Flush();
            writer.WriteEndAttribute();

            offset = 0;
            writer.WriteStartAttribute("Normals");
            for (int v = 0; v < body.VertexCount; v++)
            {
                fsw.Write(ref offset, body[1, v, 0], body[1, v, 1], body[1, v, 2]);
            }
            fsw.Flush();
            writer.WriteEndAttribute();

            offset = 0;
            writer.WriteStartAttribute("TriangleIndices");
            foreach (var group in body.Groups)
            {
                foreach (var triangle in group.Facets())
                {
                    fsw.Write(ref offset, triangle.First, triangle.Second, triangle.Third);
                }
            }
            fsw.Flush();
            writer.WriteEndAttribute();

        }

        private void WriteColor(System.Drawing.Color color, int index)
        {
            StartElement("DiffuseMaterial");
            writer.WriteAttributeString("x", "Key", null, string.Format(CultureInfo.InvariantCulture, "Material:{0}", index));
            // ToArgb is written as 8 hex digits in AARRGGBB order. For example, opaque red gives
            // "#FFFF0000", and Color.Empty gives "#00000000".
            writer.WriteAttributeString("Brush", string.Format(CultureInfo.InvariantCulture, "#{0:X8}", color.ToArgb()));
            EndElement();
        }

        /// <summary>
        /// Uses the same transposed element order and "R" formatting as WriteMatrixTransform3D. The
        /// key "Transform:{index}" is what the reader matches.
        /// </summary>
        private void WriteMatrix(Matrix trans, int index)
        {
            var m11 = trans[0, 0];
            var m12 = trans[1, 0];
            var m13 = trans[2, 0];
            var m14 = trans[3, 0];
            var m21 = trans[0, 1];
            var m22 = trans[1, 1];
            var m23 = trans[2, 1];
            var m24 = trans[3, 1];
            var m31 = trans[0, 2];
            var m32 = trans[1, 2];
            var m33 = trans[2, 2];
            var m34 = trans[3, 2];
            var offsetX = trans[0, 3];
            var offsetY = trans[1, 3];
            var offsetZ = trans[2, 3];
            var m44 = trans[3, 3];

            StartElement("MatrixTransform3D");
            writer.WriteAttributeString("x", "Key", null, string.Format(CultureInfo.InvariantCulture, "Transform:{0}", index));
            writer.WriteAttributeString(
                "Matrix",
                string.Format(
                CultureInfo.InvariantCulture,
                "{0:R},{1:R},{2:R},{3:R},{4:R},{5:R},{6:R},{7:R},{8:R},{9:R},{10:R},{11:R},{12:R},{13:R},{14:R},{15:R}",
                    m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34, offsetX, offsetY, offsetZ, m44));
            EndElement();
        }

        /// <summary>
        /// References the resource keys written in WritePageResources by index. Callers here pass i
        /// ≥ 0, so the Transform reference is always written; a negative index would leave it out.
        /// </summary>
        private void WriteBody(int bodyIndex, int colorIndex, int matrixIndex)
        {
            StartElement("GeometryModel3D");
            writer.WriteAttributeString("Geometry", string.Format(CultureInfo.InvariantCulture, "{{DynamicResource Mesh:{0}}}", bodyIndex));
            writer.WriteAttributeString("Material", string.Format(CultureInfo.InvariantCulture, "{{DynamicResource Material:{0}}}", colorIndex));
            if (matrixIndex >= 0)
            {
                writer.WriteAttributeString("Transform", string.Format(CultureInfo.InvariantCulture, "{{DynamicResource Transform:{0}}}", matrixIndex));
            }
            EndElement();
        }

        #region Xml Operation

        /// <summary>
        /// The null namespace leaves the namespace to the writer's in-scope default, which here is
        /// the presentation namespace set on Page.
        /// </summary>
        private void StartElement(string name)
        {
            writer.WriteStartElement(null, name, null);
        }

        /// <summary>
        /// The prefix must already be declared on an enclosing element, as "s" is on Page.
        /// </summary>
        private void StartElement(string prefix, string name)
        {
            writer.WriteStartElement(prefix, name, null);
        }

        private void StartElement(string prefix, string name, string ns)
        {
            writer.WriteStartElement(prefix, name, ns);
        }

        private void EndElement()
        {
            writer.WriteEndElement();
        }
        #endregion
    }
}
