using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Win32;
using DxWrapper;
using Box = OblaLio.Geometry.Box;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The interfaces GraphicsSceneContext declares and no other piece implements: the sheet
    /// metal text event, the body faceting proxy and the visual debugger's handler, which fills
    /// the debug lists that the scenes draw while <see cref="InVisualDebug"/> is set.
    /// </summary>
    public partial class GraphicsSceneContext
    {
        #region Performance report

        /// <summary>
        /// Whether the scenes show the performance report; turned off when drawing fails.
        /// </summary>
        public static bool ShowPerformanceReport
        {
            get { return showPerformanceReport; }
            set { showPerformanceReport = value; }
        }

        /// <summary>
        /// The report is on at start when the debug key of its name is set.
        /// </summary>
        static bool GetPerformanceReportState()
        {
            return DebugKeys.ContainsKey("ShowPerformanceReport");
        }

        #endregion

        #region Faceting settings

        /// <summary>
        /// The faceting settings that can hold one value for every body in the scene.
        /// </summary>
        [System.Flags]
        enum OperationFacetingSettingsGroup
        {
            FacetsQualitySetting = 1,
            SurfaceDeviationSetting = 2,
            QualityNormalSetting = 4,
            MaxEdgeLengthSetting = 8
        }

        static class FacetsQualitySettingsProperty
        {
            /// <summary>
            /// The settings that hold a single value at start, before any body has its own: all.
            /// </summary>
            internal const OperationFacetingSettingsGroup SingleValue =
                OperationFacetingSettingsGroup.FacetsQualitySetting | OperationFacetingSettingsGroup.SurfaceDeviationSetting |
                OperationFacetingSettingsGroup.QualityNormalSetting | OperationFacetingSettingsGroup.MaxEdgeLengthSetting;
        }

        #endregion

        #region Analysis mesh update states

        /// <summary>
        /// The update state a display takes when an analysis mesh is attached to it: no mesh has
        /// it, so the display's next check builds the mesh's graphics.
        /// </summary>
        static class BodyDisplayMelmedexMeshUpdateState
        {
            internal const int Create = -1;
        }

        /// <summary>
        /// As <see cref="BodyDisplayMelmedexMeshUpdateState"/>, for beam displays.
        /// </summary>
        static class BeamDisplayMelmedexMeshUpdateState
        {
            internal const int Create = -1;
        }

        #endregion

        #region Caret support

        /// <summary>The caret's top and bottom, in pixels from <see cref="caretImagePos"/>.</summary>
        static Point caretLineStart, caretLineEnd;

        /// <summary>The screen point the caret is placed from.</summary>
        static Point caretImagePos;

        /// <summary>
        /// Places the text caret for this frame (the scenes call it while they draw the text
        /// being edited) and starts its blinking.
        /// </summary>
        public static void SetCaretPos(Point lineStart, Point lineEnd, Point imagePos)
        {
            caretLineStart = lineStart;
            caretLineEnd = lineEnd;
            caretImagePos = imagePos;
            if (caretBlinkTimer == null)
            {
                caretBlinkTimer = new System.Windows.Forms.Timer();
                caretBlinkTimer.Interval = SystemInformation.CaretBlinkTime;
                caretBlinkTimer.Tick += delegate
                {
                    showCaret = !showCaret;
                    UpdateAllScenes(UpdateSceneType.RedrawEtc, false);
                };
            }
            if (!isCaretActive)
            {
                isCaretActive = true;
                showCaret = true;
                caretBlinkTimer.Start();
            }
        }

        /// <summary>
        /// Draws the caret placed in this frame while the blink shows it. A frame that places no
        /// caret ends it.
        /// </summary>
        public static void DrawCaret(GraphicsScene scene)
        {
            if (!isCaretActive)
                return;
            if (caretImagePos.IsEmpty && caretLineStart == caretLineEnd)
            {
                isCaretActive = false;
                caretBlinkTimer.Stop();
                return;
            }
            if (showCaret)
            {
                int x = caretImagePos.X + caretLineStart.X;
                int y = caretImagePos.Y + System.Math.Min(caretLineStart.Y, caretLineEnd.Y);
                int height = System.Math.Abs(caretLineEnd.Y - caretLineStart.Y);
                scene.Draw2DRectangle(Color.Black, new Rectangle(x, y, 1, height), true);
            }
            caretLineStart = caretLineEnd = caretImagePos = Point.Empty;
        }

        #endregion

        #region Mesh edge size controls

        /// <summary>
        /// The marks of a mesh edge size control on one of its edges, rebuilt when the edge, the
        /// control or the body's mesh has changed since they were built.
        /// </summary>
        public static MeshEdgeSizeCtrlDisplay GetMeshEdgeSizeCtrlDisplay(INominalEdge edge, IAnalysisMeshEdgeControl ctrl)
        {
            MeshEdgeSizeCtrlDisplay display;
            if (!meshEdgeSizeCtrlToDisplay.TryGetValue(edge, out display) || display.ctrl != ctrl)
            {
                display = new MeshEdgeSizeCtrlDisplay(ctrl);
                meshEdgeSizeCtrlToDisplay[edge] = display;
            }
            IBodyDisplay bodyDisplay = GetBodyDisplay((IDesignBody)edge.Parent);
            if (display.Validate(edge, bodyDisplay) && !display.pendingTransform && !display.IsUptoDate(edge))
                display.Update(edge);
            return display;
        }

        /// <summary>
        /// The control's edges by the body that holds them, as the control has them now.
        /// </summary>
        public static Dictionary<INominalBody, HashSet<INominalEdge>> GetMeshEdgeSizeCtrlEdges(IAnalysisMeshEdgeControl ctrl)
        {
            var edgesByBody = new Dictionary<INominalBody, HashSet<INominalEdge>>();
            foreach (INominalEdge edge in ctrl.Edges)
            {
                HashSet<INominalEdge> edges;
                if (!edgesByBody.TryGetValue(edge.Parent, out edges))
                {
                    edges = new HashSet<INominalEdge>();
                    edgesByBody.Add(edge.Parent, edges);
                }
                edges.Add(edge);
            }
            meshEdgeSizeCtrlEdges[ctrl] = edgesByBody;
            return edgesByBody;
        }

        /// <summary>
        /// Whether the body, and so its analysis mesh, shows in the view whose overrides are given.
        /// </summary>
        public static bool IsBodyMeshVisible(INominalBody body, IHasVisualOverride visualOverrides)
        {
            return AppearanceHelper.IsVisible(body, visualOverrides);
        }

        #endregion

        #region Boundary condition symbols

        /// <summary>
        /// Releases the meshes of the boundary condition symbols (plain and highlighted) that
        /// have been built.
        /// </summary>
        static void DisposeConditionsSymbols()
        {
            foreach (BcShape bcShape in bcShapes)
            {
                if (bcShape.shape != null)
                {
                    bcShape.shape.Dispose();
                    bcShape.shape = null;
                }
                if (bcShape.shapeHot != null)
                {
                    bcShape.shapeHot.Dispose();
                    bcShape.shapeHot = null;
                }
            }
        }

        #endregion

        #region Image textures

        /// <summary>
        /// A texture from an image file's bytes, each colour key made transparent. A video's image
        /// (its frame) changes, so it gets no mipmaps.
        /// </summary>
        public static Texture CreateTexture(byte[] data, int[] colorKeys, bool isVideo)
        {
            using (var stream = new System.IO.MemoryStream(data))
            using (var bitmap = new Bitmap(stream))
            {
                if (colorKeys != null)
                {
                    foreach (int colorKey in colorKeys)
                        bitmap.MakeTransparent(Color.FromArgb(colorKey));
                }
                return Gx.Device.CreateTexture(bitmap, !isVideo, (Usage)0);
            }
        }

        /// <summary>
        /// The texture of an image about to be placed, made from its picture unless it has one; a
        /// video, whose picture comes from playback, gets none.
        /// </summary>
        public static void CreateTexture(CreateImageCommandInfo info)
        {
            if (info.image != null && (info.texture == null || info.texture.IsDisposed))
            {
                info.texture = CreateTexture(info.image, info.colorKeys, info.isVideo);
            }
        }

        #endregion

        #region Saving a scene as glTF

        /// <summary>
        /// A view can be saved as glTF when it is a view of a window's render list (a design view).
        /// </summary>
        public static bool CanSaveSceneAsGlb(GraphicsScene scene)
        {
            return scene is IAbstractView && scene.HostWindow != null;
        }

        /// <summary>
        /// Writes the view's scene as a binary glTF to the stream: with the faces' edges when asked,
        /// the textures in the file or beside it, a camera for each named view and, when asked, the
        /// view's own camera. The writer works on a file, so the scene goes to a temporary file first.
        /// False when the view cannot be saved or nothing was written.
        /// </summary>
        public static bool SaveSceneAsGlb(Stream stream, GraphicsScene scene, bool addEdges, bool embedTextures, IEnumerable<Pair<string, OblaLio.Geometry.Matrix>> namedProjectionViews, bool addCamera)
        {
            if (!CanSaveSceneAsGlb(scene))
                return false;
            IAbstractView view = (IAbstractView)scene;
            Dictionary<string, OblaLio.Geometry.Matrix> projections = new Dictionary<string, OblaLio.Geometry.Matrix>();
            if (namedProjectionViews != null)
            {
                foreach (Pair<string, OblaLio.Geometry.Matrix> namedView in namedProjectionViews)
                    projections[namedView.First] = namedView.Second;
            }
            GltfWriter writer = new GltfWriter(scene.HostWindow.GetRenderListRootPart(view), scene, view, projections, !embedTextures);
            writer.IncludeEdges = addEdges;
            writer.IncludeCamera = addCamera;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".glb");
            try
            {
                if (!writer.Save(path) || !File.Exists(path))
                    return false;
                using (FileStream file = File.OpenRead(path))
                    file.CopyTo(stream);
                return true;
            }
            finally
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
        }

        #endregion

        #region Saving sheets as PDF

        /// <summary>
        /// Writes the sheets to a PDF file, one page a sheet in the order given, each page the size of
        /// its sheet (width and height in metres) and showing the sheet's view as a picture, drawn at
        /// 150 dots an inch (at most 4096 pixels a side). False when a view gives no picture.
        /// </summary>
        public static bool SaveAsPdf(string path, IEnumerable<Pair<GraphicsScene, Pair<double, double>>> sheets)
        {
            const double pointsPerMetre = 72.0 / 0.0254;
            const double pixelsPerMetre = 150.0 / 0.0254;
            List<byte[]> pictures = new List<byte[]>();
            List<Size> pixelSizes = new List<Size>();
            List<SizeF> pageSizes = new List<SizeF>();
            foreach (Pair<GraphicsScene, Pair<double, double>> sheet in sheets)
            {
                double width = sheet.Second.First, height = sheet.Second.Second;
                double pixelScale = Math.Min(pixelsPerMetre, 4096.0 / Math.Max(width, height));
                Size size = new Size(Math.Max(1, (int)(width * pixelScale)), Math.Max(1, (int)(height * pixelScale)));
                using (Bitmap picture = sheet.First.CreateSnapshot(false, false, false, false, size, null, 150f, false, false))
                {
                    if (picture == null)
                        return false;
                    using (MemoryStream jpeg = new MemoryStream())
                    {
                        picture.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
                        pictures.Add(jpeg.ToArray());
                    }
                    pixelSizes.Add(picture.Size);
                }
                pageSizes.Add(new SizeF((float)(width * pointsPerMetre), (float)(height * pointsPerMetre)));
            }
            if (pictures.Count == 0)
                return false;

            // Objects: 1 the catalog, 2 the page tree, then for each page its page, contents and picture.
            using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                List<long> offsets = new List<long>();
                System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
                Action<string> write = text =>
                {
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
                    file.Write(bytes, 0, bytes.Length);
                };
                write("%PDF-1.4\n");
                offsets.Add(file.Position);
                write("1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
                offsets.Add(file.Position);
                System.Text.StringBuilder kids = new System.Text.StringBuilder();
                for (int i = 0; i < pictures.Count; i++)
                    kids.Append(3 + 3 * i).Append(" 0 R ");
                write("2 0 obj\n<< /Type /Pages /Kids [" + kids + "] /Count " + pictures.Count + " >>\nendobj\n");
                for (int i = 0; i < pictures.Count; i++)
                {
                    int page = 3 + 3 * i;
                    string w = pageSizes[i].Width.ToString("0.###", invariant), h = pageSizes[i].Height.ToString("0.###", invariant);
                    string contents = "q " + w + " 0 0 " + h + " 0 0 cm /Im0 Do Q\n";
                    offsets.Add(file.Position);
                    write(page + " 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + w + " " + h + "] /Resources << /XObject << /Im0 " + (page + 2) + " 0 R >> >> /Contents " + (page + 1) + " 0 R >>\nendobj\n");
                    offsets.Add(file.Position);
                    write((page + 1) + " 0 obj\n<< /Length " + contents.Length + " >>\nstream\n" + contents + "endstream\nendobj\n");
                    offsets.Add(file.Position);
                    write((page + 2) + " 0 obj\n<< /Type /XObject /Subtype /Image /Width " + pixelSizes[i].Width + " /Height " + pixelSizes[i].Height + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + pictures[i].Length + " >>\nstream\n");
                    file.Write(pictures[i], 0, pictures[i].Length);
                    write("\nendstream\nendobj\n");
                }
                long xref = file.Position;
                System.Text.StringBuilder table = new System.Text.StringBuilder();
                table.Append("xref\n0 ").Append(offsets.Count + 1).Append("\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                    table.Append(offset.ToString("0000000000", invariant)).Append(" 00000 n \n");
                table.Append("trailer\n<< /Size ").Append(offsets.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
                write(table.ToString());
            }
            return true;
        }

        #endregion

        #region Datum displays

        /// <summary>
        /// The display of a datum plane, made on first demand and kept until the datum goes.
        /// </summary>
        public static DatumPlaneDisplay DemandDatumPlaneDisplay(IDatumPlanarBase datum)
        {
            DatumPlaneDisplay display;
            if (!datumToDisplay.TryGetValue(datum, out display))
            {
                display = new DatumPlaneDisplay(datum);
                datumToDisplay.Add(datum, display);
            }
            return display;
        }

        /// <summary>
        /// The display of a datum line, made on first demand in the given scene.
        /// </summary>
        public static DatumLineDisplay DemandDatumLineDisplay(IDatumLine datumLine, GraphicsScene scene)
        {
            DatumLineDisplay display;
            if (!datumLineToDisplay.TryGetValue(datumLine, out display))
            {
                display = new DatumLineDisplay(datumLine, scene);
                datumLineToDisplay.Add(datumLine, display);
            }
            return display;
        }

        /// <summary>
        /// The display of a datum point, made on first demand in the given scene.
        /// </summary>
        public static DatumPointDisplay DemandDatumPointDisplay(IDatumPoint datumPoint, GraphicsScene scene)
        {
            DatumPointDisplay display;
            if (!datumPointToDisplay.TryGetValue(datumPoint, out display))
            {
                display = new DatumPointDisplay(datumPoint, scene);
                datumPointToDisplay.Add(datumPoint, display);
            }
            return display;
        }

        /// <summary>
        /// A mesh in the part made of the connected mesh, whose display holds its triangles until
        /// the mesh is first drawn (as a loaded document's meshes are).
        /// </summary>
        public static IMesh CreateMesh(IPart parent, ConnectedMesh connectedMesh)
        {
            return CreateMesh(parent, connectedMesh, null);
        }

        /// <summary>
        /// As CreateMesh(parent, connectedMesh); the new mesh takes the material of source when
        /// one is given.
        /// </summary>
        public static IMesh CreateMesh(IPart parent, ConnectedMesh connectedMesh, IMesh source)
        {
            IMesh mesh = global::OblaLio.Mesh.Create(parent, OblaLio.Geometry.Matrix.Identity, source);
            TargetId<ObjectId> meshTargetId = new TargetId<ObjectId>(mesh.Context.Document, mesh.Id);
            IncompleteBodyDisplays[meshTargetId] = BodyDisplay.CreateBodyDisplay(mesh, connectedMesh);
            return mesh;
        }

        /// <summary>
        /// As CreateMesh(parent, connectedMesh, source), with the mesh placed by transform (its
        /// master transform) instead of the identity. (source is optional, so a call that passes a
        /// null third argument still binds to the form above.)
        /// </summary>
        public static IMesh CreateMesh(IPart parent, ConnectedMesh connectedMesh, OblaLio.Geometry.Matrix transform, IMesh source = null)
        {
            IMesh mesh = global::OblaLio.Mesh.Create(parent, transform, source);
            TargetId<ObjectId> meshTargetId = new TargetId<ObjectId>(mesh.Context.Document, mesh.Id);
            IncompleteBodyDisplays[meshTargetId] = BodyDisplay.CreateBodyDisplay(mesh, connectedMesh);
            return mesh;
        }

        /// <summary>
        /// Whether the body shows under the visual overrides (its visibility and its overrides').
        /// </summary>
        public static bool IsBodyVisible(INominalBody body, IHasVisualOverride visualOverride)
        {
            return AppearanceHelper.IsVisible(body, visualOverride);
        }

        /// <summary>
        /// The hidden lines of the views of the window's documents are built again when next drawn
        /// (a visibility or the current part changed).
        /// </summary>
        public static void InvalidateHiddenLines(IHostWindow window)
        {
            ICollection<IDocument> documents = window.Documents;
            foreach (KeyValuePair<TargetId<PersistentId>, HiddenLineContext> pair in viewToHiddenLine)
            {
                if (documents.Contains(pair.Key.Document))
                    pair.Value.Invalidate(true);
            }
        }

        /// <summary>
        /// Every hidden line context lets go of its render list; each is checked again when next
        /// drawn.
        /// </summary>
        public static void UpdateHiddenLines()
        {
            foreach (HiddenLineContext context in viewToHiddenLine.Values)
                context.Invalidate(false);
        }

        /// <summary>
        /// Disposes and forgets every cached display, as OnException does after a device failure
        /// (the device itself stays): the scenes build them again on demand.
        /// </summary>
        public static void DestroyDisplays()
        {
            foreach (IBodyDisplay display in nominalBodyToDisplay.Values)
                display.Dispose();
            nominalBodyToDisplay.Clear();
            foreach (BodyDisplay display in IncompleteBodyDisplays.Values)
                display.Dispose();
            IncompleteBodyDisplays = new IncompleteBodyToDisplay();
            foreach (IBodyDisplay display in bodyToAlternativeDisplay.Values)
                display.Dispose();
            bodyToAlternativeDisplay.Clear();
            foreach (MeshDisplay display in meshToDisplay.Values)
                display.Dispose();
            meshToDisplay.Clear();
            annotationDisplays.Clear();
            viewToIncompleteHiddenLine.Clear();
            viewToHiddenLine.Clear();
            viewToPostProcessing.Clear();
            viewToWireFrame.Clear();
            refImageToDisplay.Clear();
            beamToDisplay.Clear();
            colorMaterialToTexture.Clear();
            previewBeams.Clear();
            partDisplays.Clear();
            datumToDisplay.Clear();
            datumLineToDisplay.Clear();
            datumPointToDisplay.Clear();
        }

        /// <summary>
        /// Drops the displays of datums that are deleted or whose document is gone. With a window,
        /// the displays left are brought up to date for it.
        /// </summary>
        public static void CleanupDatumDisplays(IHostWindow window = null)
        {
            CleanupDatumDisplays(datumToDisplay, window);
            CleanupDatumDisplays(datumLineToDisplay, window);
            CleanupDatumDisplays(datumPointToDisplay, window);
        }

        static void CleanupDatumDisplays<TDatum, TDisplay>(Dictionary<TDatum, TDisplay> displays, IHostWindow window)
            where TDatum : IDatumBase
            where TDisplay : DatumDisplay
        {
            var gone = new List<TDatum>();
            foreach (KeyValuePair<TDatum, TDisplay> pair in displays)
            {
                if (pair.Key.IsDeletedOrDocumentRemoved)
                    gone.Add(pair.Key);
                else if (window != null)
                    pair.Value.Update(window);
            }
            foreach (TDatum datum in gone)
                displays.Remove(datum);
        }

        #endregion

        #region ISheetMetalTextEvent

        /// <summary>
        /// Keeps the changed text once, so that <see cref="IsSheetMetalTextUpdatePending"/> tells
        /// the scenes that its folded body has notes to update.
        /// </summary>
        public void TextChanged(ISheetMetalText sheetMetalText, INominalBody foldedBody)
        {
            if (sheetMetalTexts == null)
                sheetMetalTexts = new Set<ISheetMetalText>();
            if (!sheetMetalTexts.Contains(sheetMetalText))
                sheetMetalTexts.Add(sheetMetalText);
        }

        #endregion

        #region IBodyFacetingProxy

        /// <summary>
        /// The faceting of the display that draws the body, built if needed; null when the body
        /// has no display.
        /// </summary>
        public IBodyFaceting GetBodyFaceting(INominalBody nomBody)
        {
            BodyDisplay bodyDisplay;
            if (!TryGetActualBodyDisplay((IDesignBody)nomBody, out bodyDisplay))
                return null;
            bodyDisplay.EnsureBodyFaceting();
            return bodyDisplay;
        }

        #endregion

        #region Mesh facet colours

        /// <summary>
        /// Gives an imported mesh the colours read for its facets (facet index, colour).
        /// </summary>
        static void UpdateMeshFacetColor(IMesh mesh, Pair<int, ColorValue>[] facetColors, bool isFaceColor)
        {
            if (isFaceColor)
                mesh.FacetColor = facetColors;
        }

        #endregion

        #region IVisualDebug

        public void Clear()
        {
            foreach (Quadruple<Vector4f[], VertexBuffer, float, ColorValue> points in debugPointsList)
            {
                if (points.Second != null)
                    points.Second.Dispose();
            }
            debugPolyList.Clear();
            debugPointList.Clear();
            debugPointsList.Clear();
            debugFacetsList.Clear();
            visualDebugSceneBox = Box.Empty;
        }

        public void AddLine(Point3D p0, Point3D p1, Color color)
        {
            AddLine(p0, p1, color, 0);
        }

        public void AddLine(Point3D p0, Point3D p1, Color color, float width)
        {
            AddPolyline(new Point3D[] { p0, p1 }, color, width);
        }

        public void AddPolyline(IList<Point3D> poly, Color color)
        {
            AddPolyline(poly, color, 0);
        }

        public void AddPolyline(IList<Point3D> poly, Color color, float width)
        {
            debugPolyList.Add(new Triple<IList<Point3D>, Color, float>(poly, color, width));
            IncludeInVisualDebugSceneBox(poly);
        }

        public void AddCurve(ITrimmedCurve curve, Color color)
        {
            AddCurve(curve, color, 0);
        }

        public void AddCurve(ITrimmedCurve curve, Color color, float width)
        {
            AddPolyline(curve.GetPolyline(), color, width);
        }

        public void AddPoint(Point3D point, double radius, Direction dir, Color color)
        {
            debugPointList.Add(new VisualDebugPoint(point, radius, dir, color));
            visualDebugSceneBox = visualDebugSceneBox + point;
        }

        /// <summary>
        /// The vertex buffer is left null: the scene builds it from the points when it first
        /// draws them.
        /// </summary>
        public void AddPoints(Vector4f[] points, double radius, Color color)
        {
            debugPointsList.Add(new Quadruple<Vector4f[], VertexBuffer, float, ColorValue>(points, null, (float)radius, ColorValue.FromColor(color)));
            foreach (Vector4f point in points)
                visualDebugSceneBox = visualDebugSceneBox + new Point3D(point.X, point.Y, point.Z);
        }

        public void AddFacets(Vector3f[] vertices, Vector3f[] normals, int[] indices, Color facetColor, Color edgeColor)
        {
            var facet = new VisualDebugFacet();
            facet.vertices = vertices;
            facet.normals = normals;
            facet.indices = indices;
            facet.facetColor = facetColor;
            facet.edgeColor = edgeColor;
            debugFacetsList.Add(facet);
            foreach (Vector3f vertex in vertices)
                visualDebugSceneBox = visualDebugSceneBox + new Point3D(vertex.X, vertex.Y, vertex.Z);
        }

        public void AddFacets(object connectedMesh, Color facetColor, Color edgeColor)
        {
            var facet = new VisualDebugFacet();
            facet.connectedMesh = (ConnectedMesh)connectedMesh;
            facet.facetColor = facetColor;
            facet.edgeColor = edgeColor;
            debugFacetsList.Add(facet);
            visualDebugSceneBox = visualDebugSceneBox + facet.connectedMesh.BoundingBox;
        }

        /// <summary>
        /// Shows the debug scene in every view until Esc, F10 or F5 is pressed, as the scene's
        /// caption says, then leaves visual debug and redraws the model.
        /// </summary>
        public void Show()
        {
            if (insideGraphicsDebugShow)
                return;
            insideGraphicsDebugShow = true;
            try
            {
                InVisualDebug = true;
                UpdateAllScenes(UpdateSceneType.RedrawAll, false, true);
                while (!UnsafeNativeMethods.IsKeyDown(Keys.Escape) && !UnsafeNativeMethods.IsKeyDown(Keys.F10) && !UnsafeNativeMethods.IsKeyDown(Keys.F5))
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            finally
            {
                InVisualDebug = false;
                insideGraphicsDebugShow = false;
                UpdateAllScenes(UpdateSceneType.RedrawAll, false, true);
            }
        }

        static void IncludeInVisualDebugSceneBox(IEnumerable<Point3D> points)
        {
            foreach (Point3D point in points)
                visualDebugSceneBox = visualDebugSceneBox + point;
        }

        #endregion
    }
}
