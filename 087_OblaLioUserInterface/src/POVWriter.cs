/*
 * Exports the visible scene as a POV-Ray scene file. Save builds a render list from the abstract
 * view, then writes a header, a camera, a ground plane and three light sources, followed by mesh2
 * blocks for each visible body item and mesh item. Text collects in a shared StringBuilder and is
 * flushed to the StreamWriter whenever it passes 16000 characters, and once more at the end. The
 * sb, writer, names and bodyCount fields are set up by Save and are only meaningful while it runs.
 * Save reports success only when at least one body or mesh produced output.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An instance can be reused for several saves because Save resets its per-save state before
    /// writing.
    /// </summary>
    public class PovWriter
    {
        private readonly GraphicsScene scene;
        private readonly IAbstractView abstractView;
        /// <summary>
        /// Counts items that produced a mesh section in the current save; WriteFacetsPov increments
        /// it once per item after its faces are written.
        /// </summary>
        private int bodyCount;
        /// <summary>
        /// Output buffer shared by every write method; each write loop hands its contents to writer
        /// once it grows past 16000 characters, which keeps memory bounded for large meshes while
        /// preserving output order.
        /// </summary>
        private StringBuilder sb;
        private StreamWriter writer;
        /// <summary>
        /// Maps each item name already written in this save to its repeat count, so TryGetFullName
        /// can give duplicate names a numbered suffix.
        /// </summary>
        private Dictionary<string, int> names;

        public PovWriter(GraphicsScene scene, IAbstractView abstractView) {
            this.scene = scene;
            this.abstractView = abstractView;
        }

        /// <summary>
        /// Returns true when at least one body or mesh was exported; any exception from building
        /// the render list or writing the file is rethrown after bodyCount is cleared.
        /// </summary>
        public bool Save(string filePath) {
            try {
                sb = new StringBuilder();
                bodyCount = 0;
                names = new Dictionary<string, int>();
                using (new SetWaitCursor(true)) {
                    // The field is assigned here so that the WriteFacets methods can flush into
                    // it; disposing the writer at the end of the block flushes and closes the
                    // file.
                    using (writer = new StreamWriter(filePath)) {
                        RenderListBuildData data = new RenderListBuildData(abstractView, scene.HostWindow);
                        RenderList renderList = abstractView.GetRenderList(data);

                        // Header comments and POV-Ray directives come first, and the camera, plane
                        // and lights follow, ahead of any geometry.
                        sb.Append("//\n");
                        sb.Append("// POV-Ray file\n");
                        sb.Append("// Created by OblaLio\n");
                        sb.Append("//\n");
                        sb.Append("\n#version 3.6;");
                        sb.Append("\nglobal_settings{ assumed_gamma 1.5 }");
                        sb.Append("\n#declare use_radiosity = false;");

                        sb.Append("\n\n#declare White = rgb 1;\n\n");
                        sb.Append(GetCameraText(false));
                        if (renderList.visibleBodyItems.Length > 0) {
                            // Items are walked from last to first, so they appear in the file in
                            // the reverse of their render-list order.
                            for (int i = renderList.visibleBodyItems.Length - 1; i >= 0; i--) {
                                RenderBodyItem item = renderList.visibleBodyItems[i];
                                // Body items are exported only when their actual display resolves
                                // and has at least one facet.
                                if (item.BodyDisplay.TryGetActualBodyDisplay(out BodyDisplay actualBodyDisplay) && actualBodyDisplay.FacetCount > 0) {
                                    WriteFacetsPov(actualBodyDisplay, item);
                                }
                            }
                        }
                        if (renderList.visibleMeshItems.Length > 0) {
                            for (int index = renderList.visibleMeshItems.Length - 1; index >= 0; index--) {
                                RenderBodyItem item = renderList.visibleMeshItems[index];
                                // Mesh items use their actual display directly and are written
                                // only when it has a connected mesh or incomplete per-face info.
                                BodyDisplay bodyDisplay = item.actualBodyDisplay;
                                if (bodyDisplay.ConnectedMesh != null || bodyDisplay.PerFaceInfoIncomplete != null) { WriteFacetsPov(bodyDisplay, item); }
                            }
                        }
                        // Flushes whatever the write loops left below the 16000-character
                        // threshold.
                        if (sb.Length > 0) { // write remaining text
                            writer.Write(sb.ToString().ToCharArray());
                            sb.Length = 0;
                        }
                    }
                    names.Clear();
                }
            } catch {
                // bodyCount is reset because the exception leaves the file incomplete; it is also
                // reset at the start of each save, so it never adds across repeated saves.
                bodyCount = 0;// don't return partial save text if there's an exception
                throw;
            }
            return bodyCount > 0;
        }
        /// <summary>return the camer string in pov-ray's grammer</summary>
        /// <returns>camera string</returns>
        private string GetCameraText(bool perspectiveCamera) {
            _ = scene.NormalizedWidth;
            double zoom = scene.Zoom;
            Matrix proj = scene.WorldProjection;
            Vector up;
            up = scene.CameraUp;
            Point3D location = scene.CameraPosition;
            // The length of the direction vector is the projection scale divided by the zoom; for
            // example, a scale of 2 and a zoom of 4 give 0.5, which halves the written direction.
            double scale = proj.Scale / zoom;
            // After inversion, the camera position, the origin and the up vector are mapped
            // through the inverse world projection to give location, look_at and sky.
            proj = proj.Inverse;

            Point3D location0 = proj * location;
            Point3D lookAt0 = proj * Point3D.Origin;
            Vector up0 = proj * up;

            Vector direction = lookAt0 - location0;
            // Flips direction whenever it has a positive component along DirZ; for example, (0, 0,
            // 3) gives a dot product of 3 and becomes (0, 0, -3).
            if (Vector.Dot(Direction.DirZ, direction) > 0.0) {
                direction = -direction;
            }

            string view = string.Empty;
            // Braces are doubled so string.Format emits them literally; the numbered placeholders
            // are filled in below.
            view += "camera {{\n";
            // camera location and orientation
            view += " location <{0}, {1}, {2}>\n";
            view += " look_at  <{3}, {4}, {5}>\n";
            view += " sky       <{6}, {7}, {8}>\n";
            view += " direction  <{9}, {10}, {11}>\n";
            view += "}}\n\n";
            // Invariant culture makes numbers use '.' as the decimal separator whatever the user's
            // locale is.
            view = string.Format(CultureInfo.InvariantCulture, view,
                                    location0.X, location0.Y, location0.Z,
                                    lookAt0.X, lookAt0.Y, lookAt0.Z,
                                    up0.X, up0.Y, up0.Z,
                                    direction.X * scale, direction.Y * scale, direction.Z * scale);
            // The plane's normal is the camera direction and its distance is 500; a hollow plane
            // lets the camera sit inside it.
            string gc = string.Empty;
            gc += "\nplane {{\n";
            gc += " <{0}, {1}, {2}>, 500\n"; // Plan
            gc += " hollow on\n"; // allows camera to go inside
            gc += " texture {{ pigment {{ color White }} }}\n";
            gc += "}}\n\n";
            // Recomputed from the points, so this vector is not affected by the sign flip applied
            // to direction above.
            Vector cameraDirection = lookAt0 - location0;
            gc = string.Format(CultureInfo.InvariantCulture, gc, cameraDirection.X, cameraDirection.Y, cameraDirection.Z);

            view += gc;

            // Only the rotation part of the inverse projection is applied to the light directions.
            Matrix inverseRotation = proj.RotationElement;

            Direction light1, light2, light3;
            // The Default scheme takes its first three lights from DefaultLight; any other scheme
            // uses the first three from ClassicLight.
            if (scene.lightingScheme == LightingScheme.Default) {
                light1 = GraphicsScene.DefaultLight[0];
                light2 = GraphicsScene.DefaultLight[1];
                light3 = GraphicsScene.DefaultLight[2];
            } else {
                light1 = GraphicsScene.ClassicLight[0];
                light2 = GraphicsScene.ClassicLight[1];
                light3 = GraphicsScene.ClassicLight[2];
            }
            // Each light is rotated, negated, and written as a white light_source whose position
            // is the resulting vector.
            light1 = -(inverseRotation * light1);
            view += string.Format(CultureInfo.InvariantCulture, "\nlight_source{{<{0}, {1}, {2}> color White}}", light1.X, light1.Y, light1.Z);
            light2 = -(inverseRotation * light2);
            view += string.Format(CultureInfo.InvariantCulture, "\nlight_source{{<{0}, {1}, {2}> color White}}", light2.X, light2.Y, light2.Z);
            light3 = -(inverseRotation * light3);
            view += string.Format(CultureInfo.InvariantCulture, "\nlight_source{{<{0}, {1}, {2}> color White}}", light3.X, light3.Y, light3.Z);
            view += "\n";
            return view;
        }

        /// <summary>
        /// Checks the item's per-face color map first, then its per-face image map, where it takes
        /// the texture's material color; returns false with a null color when perFaceColor is null
        /// or neither map holds the face.
        /// </summary>
        static bool TryGetFaceColor(IFace face, RenderBodyItem bi, out IColor color) {
            // Per face colors are only supported in LightingScheme.Default. Here we check whether we have one or not
            if(bi.perFaceColor?.color != null) {
                // First try with the color, as it should be the most frequent case
                if (bi.perFaceColor.color.TryGetValue(face, out color)) { return true;
                }
            }
            if(bi.perFaceColor?.image != null) {
                // No color has been found, now try with an image
                // Use the material
                if (bi.perFaceColor.image.TryGetValue(face, out ColorTexture colorTexture)) { // we can only get an approximate color
                    color = colorTexture.colorMaterial;
                    return true;
                }
            }
            color = null;
            return false;
        }

        /// <summary>
        /// Writes a comment line carrying the item's unique name, then one mesh2 per face, or one
        /// mesh2 for a connected mesh.
        /// </summary>
        private void WriteFacetsPov(BodyDisplay bodyDisplay, RenderBodyItem subItem) {
            // Starts from the instance transform; a pending body transform or a master mesh
            // transform is multiplied onto it later.
            Matrix transform = subItem.item.Transform;//instance transform
            Color color = subItem.bodyColor.Color;
            string name;
            // The result is ignored; an empty name just produces a bare "// ->" line.
            TryGetFullName(subItem, out name);
            ICollection<IFaceInfo> perFaceInfo = null;
            if (bodyDisplay.Body != null) {
                IDesignBody body = bodyDisplay.Body;
                // Faceting must exist before PerFaceInfo is read, because the per-face facet
                // indices come from it.
                bodyDisplay.EnsureBodyFaceting(); // don't use RenderList.EnsureFacetedData because we need the facet indices
                perFaceInfo = bodyDisplay.PerFaceInfo.Values;
                // Right-multiplied onto the instance transform, so the pending transform acts on
                // the vertices first.
                if (bodyDisplay.IsTransformPending)
                    transform *= bodyDisplay.PendingTransform;
            } else if (bodyDisplay.PerFaceInfoIncomplete != null) {
                perFaceInfo = bodyDisplay.PerFaceInfoIncomplete.Values;
            }
            sb.Append(string.Format(CultureInfo.InvariantCulture, "\n// {0} ->", name));
            // Design bodies walk the key/value pairs because the face key is needed for the
            // per-face color lookup.
            if (bodyDisplay.Body != null) {
                // Per face colors are only supported in LightingScheme.Default. Here we check whether we have one or not
                foreach (KeyValuePair<IFace, IFaceInfo> pair in bodyDisplay.PerFaceInfo) {
                    Color faceColor = color;
                    if (TryGetFaceColor(pair.Key, subItem, out var faceColorSC)) {
                        // Keeps the item's alpha and takes RGB from the face color; for example,
                        // an item alpha of 128 with a red face gives ARGB(128, 255, 0, 0).
                        faceColor = Color.FromArgb(color.A, faceColorSC.Color);
                    }
                    WriteFacets((FaceInfo)pair.Value, transform, faceColor);
                }
                bodyCount++;
            } else {
                // Mesh items also apply the master mesh transform when one is present.
                if (subItem.master.mesh != null) {
                    transform *= subItem.master.mesh.MasterTransform;
                }
                // Per-face info takes precedence over the connected mesh when both exist.
                if (perFaceInfo != null) {
                    foreach (FaceInfo faceInfo in perFaceInfo) {
                        WriteFacets(faceInfo, transform, color);
                    }
                    bodyCount++;
                } else if (bodyDisplay.ConnectedMesh != null) {
                    WriteFacets(bodyDisplay.ConnectedMesh, transform, color);
                    bodyCount++;
                }
            }
        }

        /// <summary>
        /// The vertex, normal and uv lists share one index space taken from the face's facet
        /// vertices, and face_indices are read three at a time from its facet index list. A face
        /// with no indices writes nothing.
        /// </summary>
        private void WriteFacets(FaceInfo faceInfo, Matrix transform, Color color) {
            // A direct cast, so any IFaceInfo implementation other than FaceInfoInternal throws
            // InvalidCastException here.
            FacetsIndices facetsIndices = ((FaceInfoInternal)faceInfo).GetFacetsIndices();
            if (facetsIndices.Count > 0) {
                FacetsVertices facetsVertices = ((FaceInfoInternal)faceInfo).GetFacetsVertices();

                sb.Append(string.Format(CultureInfo.InvariantCulture, "\nmesh2 {{\n"));
                sb.Append(string.Format(CultureInfo.InvariantCulture, " vertex_vectors {{{0},\n", facetsVertices.Count));
                for (int i = 0; i < facetsVertices.Count; i++) {
                    Point3D position = transform * facetsVertices[i].Position;
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "  <{0}, {1}, {2}>\n", position.X, position.Y, position.Z));
                    if (sb.Length > 16000) { writer.Write(sb.ToString().ToCharArray()); sb.Length = 0; }
                }
                sb.Append(" }\n");
                sb.Append(string.Format(CultureInfo.InvariantCulture, " normal_vectors {{{0},\n", facetsVertices.Count));
                for (int i = 0; i < facetsVertices.Count; i++) {
                    // Normals go through the same matrix as the positions.
                    Direction normal = transform * facetsVertices[i].Normal;
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "  <{0}, {1}, {2}>\n", normal.X, normal.Y, normal.Z));
                    if (sb.Length > 16000) { writer.Write(sb.ToString().ToCharArray()); sb.Length = 0; }
                }
                sb.Append(" }\n");
                sb.Append(string.Format(CultureInfo.InvariantCulture, " uv_vectors {{{0},\n", facetsVertices.Count));
                for (int i = 0; i < facetsVertices.Count; i++) {
                    ParamUV uv = facetsVertices[i].ParamUV;
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "  <{0}, {1}>\n", uv.U, uv.V));
                    if (sb.Length > 16000) { writer.Write(sb.ToString().ToCharArray()); sb.Length = 0; }
                }
                sb.Append(" }\n");
                // The triangle count is the index count divided by three; for example, 12 indices
                // give 4 triangles. The count must be a multiple of three, since each loop step
                // reads three indices.
                sb.Append(string.Format(CultureInfo.InvariantCulture, " face_indices {{{0},\n", facetsIndices.Count / 3));
                for (int i = 0; i < facetsIndices.Count;) {
                    int v0 = facetsIndices[i++];
                    int v1 = facetsIndices[i++];
                    int v2 = facetsIndices[i++];
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "  <{0}, {1}, {2}>\n", v0, v1, v2));
                    if (sb.Length > 16000) { writer.Write(sb.ToString().ToCharArray()); sb.Length = 0; }
                }
                sb.Append(" }\n");
                // Channels are scaled to the range 0 to 1; for example, 128 becomes about 0.502.
                float R = color.R / (float)255;
                float G = color.G / (float)255;
                float B = color.B / (float)255;
                // Opaque colors use rgb. Otherwise rgbf is used with filter 1 - A/255, so an alpha
                // of 64 gives a filter of about 0.749.
                if (color.A == 255) {
                    sb.Append(string.Format(CultureInfo.InvariantCulture, " texture{{ pigment{{ color rgb<{0}, {1}, {2}> }} finish {{ phong 1 }} }}\n", R, G, B));
                } else {
                    sb.Append(string.Format(CultureInfo.InvariantCulture, " texture{{ pigment{{ color rgbf<{0}, {1}, {2}, {3}> }} finish {{ phong 1 }} }}\n", R, G, B, 1 - color.A / (float)255));
                }
                sb.Append("}\n");
            }
        }

        /// <summary>
        /// Vertices are not shared between triangles: each triangle writes its own three positions
        /// and repeats its face normal three times.
        /// </summary>
        private void WriteFacets(ConnectedMesh mesh, Matrix transform, Color color) {
            ConnectedMesh.FaceList faces = mesh.Faces;
            if (faces.Count > 0) {
                ConnectedMesh.VerticesPositions positions = mesh.GetVerticesPositions();// the normal is taken per face, all faces are triangles
                sb.Append(string.Format(CultureInfo.InvariantCulture, "\nmesh2 {{\n"));
                sb.Append(string.Format(CultureInfo.InvariantCulture, " vertex_vectors {{{0},\n", faces.Count * 3));
                for (int i = 0; i < faces.Count; i++) {
                    ConnectedMeshFace point = faces[i];
                    Point3D v0 = transform * positions[point.V0];
                    Point3D v1 = transform * positions[point.V1];
                    Point3D v2 = transform * positions[point.V2];
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "  <{0}, {1}, {2}>\n", v0.X, v0.Y, v0.Z));
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "  <{0}, {1}, {2}>\n", v1.X, v1.Y, v1.Z));
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "  <{0}, {1}, {2}>\n", v2.X, v2.Y, v2.Z));
                    if (sb.Length > 16000) { writer.Write(sb.ToString().ToCharArray()); sb.Length = 0; }
                }
                sb.Append(" }\n");
                sb.Append(string.Format(CultureInfo.InvariantCulture, " normal_vectors {{{0},\n", faces.Count * 3));
                for (int i = 0; i < faces.Count; i++) {
                    ConnectedMeshFace point = faces[i];
                    // One per-face normal is repeated for the triangle's three corners so that
                    // normal_vectors lines up with vertex_vectors.
                    Direction normal = transform * point.Normal;
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "  <{0}, {1}, {2}>\n", normal.X, normal.Y, normal.Z));
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "  <{0}, {1}, {2}>\n", normal.X, normal.Y, normal.Z));
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "  <{0}, {1}, {2}>\n", normal.X, normal.Y, normal.Z));
                    if (sb.Length > 16000) { writer.Write(sb.ToString().ToCharArray()); sb.Length = 0; }
                }
                sb.Append(" }\n");
                sb.Append(string.Format(CultureInfo.InvariantCulture, " face_indices {{{0},\n", faces.Count));
                for (int i = 0; i < faces.Count; i++) {
                    // Face i refers to its own vertices 3i to 3i+2; for example, face 2 writes <6,
                    // 7, 8>.
                    int index = i * 3;
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "  <{0}, {1}, {2}>\n", index, index + 1, index + 2));
                    if (sb.Length > 16000) { writer.Write(sb.ToString().ToCharArray()); sb.Length = 0; }
                }
                float R = color.R / (float)255;
                float G = color.G / (float)255;
                float B = color.B / (float)255;
                sb.Append(" }\n");
                if (color.A == 255) {
                    sb.Append(string.Format(CultureInfo.InvariantCulture, " texture{{ pigment{{ color rgb<{0}, {1}, {2}> }} finish {{ phong 1 }} }}\n", R, G, B));
                } else {
                    sb.Append(string.Format(CultureInfo.InvariantCulture, " texture{{ pigment{{ color rgbf<{0}, {1}, {2}, {3}> }} finish {{ phong 1 }} }}\n", R, G, B, 1 - color.A / (float)255));
                }
                sb.Append("}\n");
            }
        }

        /// <summary>
        /// Builds a backslash-separated name from the item's component path, or from its part when
        /// the path is empty, and appends the body name when one is available. A repeated name gets
        /// a counter: the first "A\B" stays as it is, the second becomes "A\B (2)" and the third
        /// "A\B (3)". Returns false, without recording anything, when the name comes out empty.
        /// </summary>
        private bool TryGetFullName(RenderBodyItem subItem, out string name) {
            bool found = false;
            name = string.Empty;
            if (subItem.item.Path.Length > 0) {
                for (int j = 0; j < subItem.item.Path.Length; j++) {
                    IComponent comp = subItem.item.Path[j];
                    IPart part = comp.Source;
                    // A separator goes before every segment except the first; root parts
                    // contribute their document name and other parts their caption name.
                    if (found) { name += @"\"; } if (Part.IsRootPart(part)) {
                        IDocument document = Occurrence.GetMaster(part).Context.Document; // full name
                        name += DocManager.Instance.GetDocumentName(document);
                    } else {
                        ICaption partCaption = CaptionHelper.GetCaption(part);
                        name += partCaption.Name;
                    }
                    found = true;
                }
            } else {
                IPart part = subItem.item.Part;
                if (found) { name += @"\"; } if (Part.IsRootPart(part)) {
                    IDocument document = Occurrence.GetMaster(part).Context.Document; // full name
                    name += DocManager.Instance.GetDocumentName(document);
                } else {
                    ICaption partCaption = CaptionHelper.GetCaption(part);
                    name += partCaption.Name;
                }
                found = true;
            }
            // The body name is appended only when the item has an evaluation and CaptionHelper can
            // produce a name for it.
            if (subItem.eval.eval != null && CaptionHelper.TryGetName(subItem.eval.eval, out string bodyName, out string desc, true, true)) {
                if (found) { name += @"\"; }
                name += bodyName;
            }
            if (name.Length > 0) {
                int index = 0;
                // The first use stores 0 and adds no suffix; each repeat increments the stored
                // count, and the suffix shown is that count plus one.
                if (names.TryGetValue(name, out index)) {
                    names[name] = ++index;
                } else {
                    names.Add(name, 0);
                }
                if (index > 0) {
                    name += string.Format(CultureInfo.InvariantCulture, " ({0})", index + 1);
                }
                return true;
            }
            return false;
        }
    }
}
