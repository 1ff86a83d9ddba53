/*
 * Exports the scene's rendered geometry as a VRML 2.0 text file. Save asks the view for a render
 * list and writes a Group whose children are one Shape per face of each visible body, then one
 * Shape per visible mesh. Afterwards it closes the file and clears the render list, whether or not
 * writing failed. Body faces come either from a fresh tessellation, when the user's VRML settings
 * override quality, or from the faceting the body display already holds. Both WriteVrmlFacets
 * overloads emit the same IndexedFaceSet layout inside the Shape that VrmlShape opens and closes.
 * The writer, the tessellation settings and scaleFactor are instance state shared by Save and the
 * facet writers.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Modeler;
using OblaLio.Numeric;

#endregion
namespace OblaLio.UserInterface
{
    internal partial class VrmlWriter : IVrmlWriter
    {
        /// <summary>
        /// Its HostWindow is passed into the render list request made by Save.
        /// </summary>
        readonly GraphicsScene scene;
        /// <summary>
        /// Supplies the render list that Save exports, and has that list cleared again in Save's
        /// finally block.
        /// </summary>
        readonly IAbstractView abstractView;
        /// <summary>
        /// Used both as the root for the render list request and for the document context that
        /// decides the scale factor.
        /// </summary>
        readonly IPart rootPart;
        /// <summary>
        /// Holds an open stream only while Save runs; the finally block in Save closes it and
        /// resets it to null.
        /// </summary>
        StreamWriter writer;
        readonly LengthType lengthType;
        /// <summary>
        /// Every exported point position is multiplied by this factor, but normals are not; the
        /// factor is set by DetermineScaleFactor.
        /// </summary>
        double scaleFactor;
        /// <summary>
        /// When null, body faces are exported from the display's existing per-face data instead of
        /// being re-tessellated.
        /// </summary>
        TessellationInfo tessellationInfo;

        /// <summary>
        /// Computes the multiplier applied to exported coordinates from the length type and the
        /// document's length scale.
        /// </summary>
        private void DetermineScaleFactor()
        {
            // Starts from the modeler-to-user factor for the configured length type.
            scaleFactor = UnitsHelper.GetModelerLengthFactor(lengthType, LengthScale.User);
            // Documents flagged as using a small length scale get a further factor of 1000; for
            // example, a base factor of 0.001 becomes 1.
            if (DocumentUnitHelper.IsLengthScaleSmall(rootPart.Context))
            {
                scaleFactor *= 1000;
            }
        }

        /// <summary>
        /// Writes the opening lines of one VRML Shape (appearance, material and the IndexedFaceSet
        /// header) on construction, and the two closing braces on Dispose. The caller writes the
        /// face-set body in between.
        /// </summary>
        class VrmlShape : IDisposable
        {
            StreamWriter writer;
            /// <summary>
            /// The parameter a is treated as opacity: colours are written with three decimals, and
            /// a transparency line appears only when a is below 1.
            /// </summary>
            internal VrmlShape(StreamWriter writer, float a, float r, float g, float b, ref int cnt)
            {
                this.writer = writer;
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\tShape {{", new object[0]));
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\tappearance Appearance {{", new object[0]));
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tmaterial Material {{", new object[0]));
                // The doubled braces in these format strings are escapes that each print a single
                // brace.
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\tdiffuseColor {0:F3} {1:F3} {2:F3}", new object[]
                    {
                        r,
                        g,
                        b
                    }));
                // An opacity of 0.25, for example, writes "transparency 0.750", and an opacity of
                // 1 or more writes no transparency field.
                if (a < 1)
                {
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\ttransparency {0:F3}", new object[]
                        {
                            1 - a
                        }));
                }
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t}}", new object[0]));
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t}}", new object[0]));
                // Each shape gets a DEF name from the caller's counter, which is advanced through
                // the ref parameter, so successive shapes are named shape0, shape1 and so on.
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\tgeometry DEF shape{0} IndexedFaceSet {{", new object[]
                    {
                        cnt++
                    }));
            }

            /// <summary>
            /// Closes the geometry node and then the Shape node, matching the two levels that
            /// remain open after the constructor.
            /// </summary>
            public void Dispose()
            {
                if (writer != null)
                {
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t}}", new object[0]));
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t}}", new object[0]));
                    // Clearing the writer makes any later Dispose call write nothing, so the
                    // closing braces cannot be written twice.
                    writer = null;
                }
            }
        }

        /// <summary>
        /// Lazily yields the values of faces whose key is not present in filter; a null filter
        /// yields every value.
        /// </summary>
        static IEnumerable<T> WalkFaces<T>(IDictionary<IFace, T> faces, IDictionary<IFace, 
            IColor> filter)
        {
            foreach (var entry in faces)
            {
                // Only the presence of the key in filter matters; the colour stored under it is
                // not read.
                if (filter != null && filter.ContainsKey(entry.Key))
                    continue;

                yield return entry.Value;
            }
        }

        /// <summary>
        /// Writes the whole VRML file; any exception is shown to the user as a message instead of
        /// being thrown to the caller.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Code exercised by unit tests but counted as one method, which raises method complexity")]
        public void Save(string fileName)
        {
            try
            {
                // The render list is requested for the root part with no extra components and an
                // identity transform.
                var data = new RenderListBuildData(abstractView, rootPart, EmptyArray<IComponent>.Default, Matrix.Identity, scene.HostWindow);
                var renderList = abstractView.GetRenderList(data);

                // When the view returns no render list, no file is created and nothing is written.
                if (renderList != null)
                {
                    // The stream goes into the field so that the finally block can flush and close
                    // it, even when writing fails partway.
                    writer = new StreamWriter(fileName);
                    // The first line is the VRML 2.0 UTF-8 header that identifies the file format.
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "#VRML V2.0 utf8", new object[0]));
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "#OblaLio", new object[0]));
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "Group {{", new object[0]));
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\tchildren [", new object[0]));

                    // The quality override decides whether each body is re-tessellated with the
                    // user's deviation, angle and aspect ratio.
                    VrmlFileSettings settings = UserSettings.Default.FileSettings.Vrml;
                    if (settings.OverrideQuality)
                    {
                        tessellationInfo = new TessellationInfo(settings.Deviation, settings.Angle, 
                            settings.AspectRatio, 0.0, false);
                    }
                    else
                    {
                        // Clearing it makes the loop below take the branch that uses the display's
                        // existing PerFaceInfo.
                        tessellationInfo = null;
                    }
                    // Write out all the rendered items. The tree structure is not preserved because the only thing
                    // holding it all together (in this format) would be the transforms. Transforms between levels would get lost.

                    // Visible items
                    int cnt = 0;
                    // Each visible body item becomes one Shape per face, and cnt numbers those
                    // shapes across all bodies.
                    for (int fIndex = 0; fIndex < renderList.visibleBodyItemsSorted.Length; ++fIndex)
                    {
                        RenderBodyItem bodyItem = renderList.visibleBodyItemsSorted[fIndex];
                        // Body items without an actual display are skipped entirely.
                        if (bodyItem.actualBodyDisplay != null)
                        {
                            float transparency, r, g, b;
                            var bodyDisplay = bodyItem.actualBodyDisplay;
                            var tf = bodyItem.item.Transform;
                            // A pending display transform is multiplied after the item transform
                            // before points and normals are transformed.
                            if (bodyDisplay.IsTransformPending)
                                tf = tf * bodyDisplay.PendingTransform;

                            // Both branches choose the colour the same way and differ only in
                            // where the facets come from.
                            if (tessellationInfo != null)
                            {
                                // Re-tessellates the solid body with the override settings; the
                                // result is keyed by face, just as perFaceColor is.
                                var renderings = ((IBodyWithFacesInternal)bodyDisplay.SolidBody).GetFacetRendering(null, tessellationInfo).FaceRendering;
                                foreach (var rendering in renderings)
                                {
                                    ColorValue color;
                                    // Colour precedence for a face is a per-face solid colour
                                    // first, then the colour of a per-face image, and finally the
                                    // body colour.
                                    if (bodyItem.perFaceColor?.color != null &&
                                        bodyItem.perFaceColor.color.TryGetValue(rendering.Key, out var solidColor))
                                    {
                                        color = (ColorValue)solidColor.Color;
                                    }
                                    else if (bodyItem.perFaceColor?.image != null &&
                                             bodyItem.perFaceColor.image.TryGetValue(rendering.Key, out var solidImage))
                                    {
                                        color = solidImage.color;
                                    }
                                    else
                                    {
                                        color = bodyItem.bodyColor;
                                    }
                                    r = color.Red;
                                    g = color.Green;
                                    b = color.Blue;
                                    // Shaded items are always written with opacity 0.4, which
                                    // VrmlShape turns into transparency 0.600; otherwise the body
                                    // colour's alpha is used, even when a face colour was chosen.
                                    if (bodyItem.FillStyle == FillStyle.Shaded)
                                        transparency = 0.4f;
                                    else
                                        transparency = bodyItem.bodyColor.Alpha;
                                    // The using block makes Dispose close the Shape right after
                                    // its facets are written.
                                    using (var shape = new VrmlShape(writer, transparency, r, g, b, ref cnt))
                                    {
                                        WriteVrmlFacets(writer, Walk.Over(rendering.Value), tf, lengthType);
                                    }
                                }
                            }
                            else
                            {
                                // Without a quality override, the faceting that the display
                                // already holds is exported, with one Shape per face entry.
                                foreach (var pair in bodyDisplay.PerFaceInfo)
                                {
                                    ColorValue color;
                                    if (bodyItem.perFaceColor?.color != null &&
                                        bodyItem.perFaceColor.color.TryGetValue(pair.Key, out var solidColor))
                                    {
                                        color = (ColorValue)solidColor.Color;
                                    }
                                    else if (bodyItem.perFaceColor?.image != null &&
                                             bodyItem.perFaceColor.image.TryGetValue(pair.Key, out var solidImage))
                                    {
                                        color = solidImage.color;
                                    }
                                    else
                                    {
                                        color = bodyItem.bodyColor;
                                    }
                                    r = color.Red;
                                    g = color.Green;
                                    b = color.Blue;
                                    if (bodyItem.FillStyle == FillStyle.Shaded)
                                        transparency = 0.4f;
                                    else
                                        transparency = bodyItem.bodyColor.Alpha;
                                    using (var shape = new VrmlShape(writer, transparency, r, g, b, ref cnt))
                                    {
                                        WriteVrmlFacets(writer, Walk.Over(pair.Value), tf, lengthType);
                                    }
                                }
                            }
                        }
                    }

                    // Here R is the round-trip numeric format, so coordinates keep full double
                    // precision.
                    string coordFormat = "\t\t\t\t\t\t{0:R} {1:R} {2:R},";
                    // Each line is one triangle terminated by -1, which is how IndexedFaceSet
                    // separates faces.
                    string idxFormat = "\t\t\t\t\t{0}, {1}, {2}, {3},";

                    // The meshes have their own DEF counter, which starts again from zero.
                    int bl = 0;
                    foreach (var part in renderList.parts)
                    {
                        if (part.meshes != null)
                        {
                            foreach (var renderItem in part.meshes)
                            {
                                // Hidden mesh items are skipped; each visible one becomes a single
                                // Shape that holds all its faces.
                                if (!renderItem.IsVisible)
                                    continue;
                                var fittedBodyDisplay = renderItem.actualBodyDisplay;
                                var transform = renderItem.item.Transform;
                                // As with bodies, any pending display transform is multiplied
                                // after the item transform.
                                if (fittedBodyDisplay.IsTransformPending)
                                    transform = transform * fittedBodyDisplay.PendingTransform;
                                ConnectedMesh mesh = renderItem.actualBodyDisplay.ConnectedMesh;
                                var meshFaces = mesh.Faces;
                                float r = renderItem.bodyColor.Red;
                                float g = renderItem.bodyColor.Green;
                                float b = renderItem.bodyColor.Blue;
                                float transparency;

                                if (renderItem.FillStyle == FillStyle.Shaded)
                                    transparency = 0.4f; // hardwired for vrml since there isn't a shading component
                                else
                                    transparency = renderItem.bodyColor.Alpha;
                                // This shape is not disposed; its closing braces are written
                                // directly at the end of the item.
                                var vs = new VrmlShape(writer, transparency, r, g, b, ref bl);

                                Color? color = null;
                                IList<Color> colors = new List<Color>();
                                int[] colorIdx = null;
                                var idMap = renderItem.master.mesh;

                                // A per-facet colour table is built only when the master mesh
                                // carries FacetColor entries.
                                if (idMap?.FacetColor != null)
                                {
                                    // Every face starts at -1, meaning no facet colour, and ends
                                    // up at 0 in colorIndex.
                                    colorIdx = new int[meshFaces.Count];
                                    for (int j = 0; j < meshFaces.Count; ++j)
                                        colorIdx[j] = -1;

                                    // Each pair maps a face index (First) to its texture data
                                    // (Second); entries whose Color is null leave that face at -1.
                                    foreach (var pair in idMap.FacetColor)
                                    {
                                        var td = pair.Second;
                                        color = td.Color;
                                        if (color != null)
                                        {
                                            // A linear search removes duplicate colours, so
                                            // identical facet colours share one table entry.
                                            int index = 0;
                                            for (; index < colors.Count; ++index)
                                            {
                                                if (color == colors[index])
                                                {
                                                    break;
                                                }
                                            }
                                            // The index only reaches colors.Count when no match
                                            // was found, so the new colour lands exactly at that
                                            // index.
                                            if (index == colors.Count)
                                                colors.Add(color.Value);
                                            // The face records its colour's position in the table
                                            // of distinct colours, which starts at 0.
                                            colorIdx[pair.First] = index;
                                        }
                                    }
                                }

                                // A colour table exists only when at least one facet colour was
                                // found, and colorIdx is always allocated in that case.
                                if (colors.Count > 0)
                                {
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tcolor Color {{",
                                        new object[0]));
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\tcolor [",
                                        new object[0]));
                                    // Entry 0 of the colour table is the item's body colour, which
                                    // faces without their own colour fall back to.
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, coordFormat, r, g, b));
                                    for (int colIndex = 0; colIndex < colors.Count; ++colIndex)
                                    {
                                        // System.Drawing colours use a 0 to 255 range, so they are
                                        // divided by 255.0; for example, a red of 255 is written
                                        // as 1 and 128 as about 0.502.
                                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, coordFormat, colors[colIndex].R / 255.0,
                                            colors[colIndex].G / 255.0, colors[colIndex].B / 255.0));
                                    }
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\t]", new object[0]));
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t}}", new object[0]));
                                }
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tcoord Coordinate {{", new object[0]));
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\tpoint [", new object[0]));
                                // Every face writes its own three points with no sharing, so face
                                // k occupies points 3k, 3k+1 and 3k+2.
                                for (int idx = 0; idx < meshFaces.Count; ++idx)
                                {
                                    // The vertex positions are fetched again on every face, and
                                    // each face's V0, V1 and V2 index into that list.
                                    var vertices = mesh.GetVerticesPositions();
                                    var face = meshFaces[idx];

                                    // Mesh points get the item transform and, like face points,
                                    // are multiplied by scaleFactor.
                                    var v = transform * vertices[face.V0];
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, coordFormat, v.X * scaleFactor, v.Y * scaleFactor, v.Z * scaleFactor));
                                    v = transform * vertices[face.V1];
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, coordFormat, v.X * scaleFactor, v.Y * scaleFactor, v.Z * scaleFactor));
                                    v = transform * vertices[face.V2];
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, coordFormat, v.X * scaleFactor, v.Y * scaleFactor, v.Z * scaleFactor));
                                }
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\t]", new object[0]));
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t}}", new object[0]));

                                // Vertex triples
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tcoordIndex [", new object[0]));
                                // The cnt counter is reused as a running point index after the
                                // body loop no longer needs it; face 0 gets 0, 1, 2 and face 1
                                // gets 3, 4, 5.
                                for (int i = cnt = 0; i < meshFaces.Count; ++i)
                                {
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, idxFormat, new object[]
                                        {
                                            cnt++,
                                            cnt++,
                                            cnt++,
                                            -1
                                        }));
                                }
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t]", new object[0]));

                                // colorIndex is written only when a colour table exists, and has
                                // one entry per face, so colorPerVertex is set to FALSE for it to
                                // be read per face as written here.
                                if (colors.Count > 0)
                                {
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tcolorPerVertex FALSE", new object[0]));
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tcolorIndex [", new object[0]));
                                    for (int idx = 0; idx < meshFaces.Count; ++idx)
                                    {
                                        // The +1 skips the body colour at entry 0, so a face left
                                        // at -1 gets 0 (the body colour) and the first distinct
                                        // facet colour gets 1.
                                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\t{0},", new object[]
                                        {
                                            colorIdx[idx] + 1
                                        }));
                                    }
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t]", new object[0]));
                                }
                                // A normal is given for each vertex, and normalIndex below selects
                                // those normals with the same triples as coordIndex.
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tnormalPerVertex TRUE", new object[0]));

                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tnormal Normal {{", new object[0]));
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\tvector [", new object[0]));
                                Direction dir;
                                // Each face's transformed normal is written three times, once for
                                // each of its unshared points, so the flat normal lines up with
                                // them.
                                for (int idx = 0; idx < meshFaces.Count; ++idx)
                                {
                                    var face = meshFaces[idx];
                                    dir = transform * face.Normal;
                                    // The cnt counter only repeats the write three times here; its
                                    // value is reset before normalIndex uses it.
                                    for (cnt = 0; cnt < 3; ++cnt)
                                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, coordFormat, dir.X, dir.Y, dir.Z));
                                }
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\t]", new object[0]));
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t}}", new object[0]));

                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tnormalIndex [", new object[0]));
                                // The normal indices follow the same 3k, 3k+1, 3k+2 pattern as the
                                // point indices, because both lists hold three entries per face.
                                for (int i = cnt = 0; i < meshFaces.Count; ++i)
                                {
                                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, idxFormat, new object[]
                                        {
                                            cnt++,
                                            cnt++,
                                            cnt++,
                                            -1
                                        }));
                                }
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t]", new object[0]));
                                // These two braces close the geometry node and the Shape that vs
                                // opened.
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t}}", new object[0]));
                                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t}}", new object[0]));
                            }
                        }
                    }
                    // Closes the children list and then the Group node opened at the start of the
                    // file.
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t]", new object[0]));
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "}}", new object[0]));
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown to the user; the finally block still runs
                // afterwards.
                UIMessageBox.Show(ex.Message);
            }
            finally
            {
                // The writer is null if the render list was null or the stream failed to open, and
                // in that case there is nothing to close.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                    writer = null;
                }
                // The render list is cleared on every path, including failures, after the view
                // built it for this export.
                abstractView.ClearRenderList();
            }
        }

        /// <summary>
        /// Writes the body of one IndexedFaceSet from existing face info: first all points, then
        /// the triangle indices, then the per-vertex normals and their indices. The faces sequence
        /// is enumerated four times, so it must yield the same faces in the same order each time.
        /// </summary>
        private void WriteVrmlFacets(StreamWriter writer, IEnumerable<IFaceInfo> faces, Matrix transform, LengthType lengthType)
        {
            string coordFormat = "\t\t\t\t\t\t{0:R} {1:R} {2:R},";
            string idxFormat = "\t\t\t\t\t{0}, {1}, {2}, {3},";

            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tcoord Coordinate {{", new object[0]));
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\tpoint [", new object[0]));
            // The points of all faces are concatenated in face order, transformed, and then
            // multiplied by scaleFactor.
            foreach (var pair in faces)
            {
                var vertices = pair.GetFacetsVertices();
                if (vertices.Count > 0)
                {
                    for (int i = 0; i < vertices.Count; ++i)
                    {
                        var v = transform * vertices[i].Position;
                        v.X *= scaleFactor;
                        v.Y *= scaleFactor;
                        v.Z *= scaleFactor;
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, coordFormat, v.X, v.Y, v.Z));
                    }
                }
            }
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\t]", new object[0]));
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t}}", new object[0]));

            // Vertex triples
            int ct = 0, count;
            // Facet indices are local to their own face, so ct shifts them to where that face's
            // points begin in the combined list.
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tcoordIndex [", new object[0]));
            foreach (var pair in faces)
            {
                // The indices come as a flat list in which every three consecutive entries form
                // one triangle.
                var facets = ((FaceInfoInternal)pair).GetFacetsIndices();
                if (facets.Count > 0)
                {
                    // Both i and count advance by 3 together, so each pass reads one triangle
                    // starting at count.
                    for (int i = count = 0; i < facets.Count; i += 3)
                    {
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, idxFormat, new object[]
                        {
                            ct + facets[count],
                            ct + facets[count + 1],
                            ct + facets[count + 2],
                            -1
                        }));
                        count += 3;
                    }
                    // The offset grows by this face's vertex count, which must equal the number of
                    // points written for it above; for example, if face A has 4 vertices, face B's
                    // local index 0 becomes 4.
                    ct += ((FaceInfoInternal)pair).FacetsVerticesCount;
                }
            }
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t]", new object[0]));

            // There is one normal per point, listed in the same order, so normalIndex can repeat
            // the coordIndex triples.
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tnormalPerVertex TRUE", new object[0]));

            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tnormal Normal {{", new object[0]));
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\tvector [", new object[0]));
            // Normals are transformed by the same matrix as the points but are not scaled.
            foreach (var pair in faces)
            {
                var vectors = ((FaceInfoInternal)pair).GetFacetsVertices();
                if (vectors.Count > 0)
                {
                    for (int i = 0; i < vectors.Count; ++i)
                    {
                        var dir = transform * vectors[i].Normal;
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, coordFormat, dir.X, dir.Y, dir.Z));
                    }
                }
            }
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\t]", new object[0]));
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t}}", new object[0]));

            // The offset is reset so the normal indices are rebuilt exactly as the coordinate
            // indices were.
            ct = 0;
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tnormalIndex [", new object[0]));
            foreach (var pair in faces)
            {
                var facets = ((FaceInfoInternal)pair).GetFacetsIndices();
                if (facets.Count > 0)
                {
                    for (int i = count = 0; i < facets.Count; i += 3)
                    {
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, idxFormat, new object[]
                                {
                                    ct + facets[count],
                                    ct + facets[count + 1],
                                    ct + facets[count + 2],
                                    -1
                                }));
                        count += 3;
                    }
                    ct += ((FaceInfoInternal)pair).FacetsVerticesCount;
                }
            }
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t]", new object[0]));
        }

        /// <summary>
        /// Does the same job as the face-info overload, but for freshly tessellated renderings.
        /// Triangles here come from each face's facet strips instead of a flat index list.
        /// </summary>
        private void WriteVrmlFacets(StreamWriter writer, IEnumerable<IFaceRendering> faces, Matrix transform, LengthType lengthType)
        {
            string coordFormat = "\t\t\t\t\t\t{0:R} {1:R} {2:R},";
            string idxFormat = "\t\t\t\t\t{0}, {1}, {2}, {3},";

            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tcoord Coordinate {{", new object[0]));
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\tpoint [", new object[0]));
            // Faces with no vertices write no points, and they are skipped again in the index
            // passes, so the offsets stay aligned.
            foreach (var face in faces)
            {
                var vertices = face.Vertices;
                if (vertices.Count > 0)
                {
                    for (int i = 0; i < vertices.Count; ++i)
                    {
                        var v = transform * vertices[i].Position;
                        v.X *= scaleFactor;
                        v.Y *= scaleFactor;
                        v.Z *= scaleFactor;
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, coordFormat, v.X, v.Y, v.Z));
                    }
                }
            }
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\t]", new object[0]));
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t}}", new object[0]));

            // Vertex triples
            int ct = 0;
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tcoordIndex [", new object[0]));
            // Here ct is the number of points already written for earlier faces, which turns each
            // face-local vertex index into an index into the combined point list.
            foreach (var face in faces)
            {
                if (face.Vertices.Count > 0)
                {
                    foreach (var strip in face.FacetStrips)
                    {
                        // Asking for FixedTri makes each strip hand back separate triangles, each
                        // with three face-local vertex indices.
                        foreach (var facet in strip.GetFacets(FacetStripType.FixedTri))
                        {
                            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, idxFormat, new object[]
                                {
                                    ct + facet.Vertex0,
                                    ct + facet.Vertex1,
                                    ct + facet.Vertex2,
                                    -1
                                }));
                        }
                    }
                    // Advancing by VertexCount assumes it equals the length of Vertices, which is
                    // what the point pass wrote for this face.
                    ct += face.VertexCount;
                }
            }
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t]", new object[0]));

            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tnormalPerVertex TRUE", new object[0]));

            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tnormal Normal {{", new object[0]));
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\tvector [", new object[0]));
            // Each vertex's normal is written in the same order as its position, so normals and
            // points correspond one to one.
            foreach (var face in faces)
            {
                var vertices = face.Vertices;
                if (vertices.Count > 0)
                {
                    for (int i = 0; i < vertices.Count; ++i)
                    {
                        var dir = transform * vertices[i].Normal;
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, coordFormat, dir.X, dir.Y, dir.Z));
                    }
                }
            }
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t\t]", new object[0]));
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t}}", new object[0]));

            // The offset is reset so normalIndex repeats the coordIndex triples, matching the
            // one-to-one order of normals and points.
            ct = 0;
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\tnormalIndex [", new object[0]));
            foreach (var face in faces)
            {
                if (face.Vertices.Count > 0)
                {
                    foreach (var strip in face.FacetStrips)
                    {
                        foreach (var facet in strip.GetFacets(FacetStripType.FixedTri))
                        {
                            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, idxFormat, new object[]
                                {
                                    ct + facet.Vertex0,
                                    ct + facet.Vertex1,
                                    ct + facet.Vertex2,
                                    -1
                                }));
                        }
                    }
                    ct += face.VertexCount;
                }
            }
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\t\t]", new object[0]));
        }
    }
}
