/*
 * Imports mesh and faceted geometry from MSH, FMD, OpenVDB, STL, OBJ, VRML and PLY data, and also
 * converts simple meshes, sets subdivision display, builds STL facet writers and reads OS version
 * details. Each importer reads the file into a connected mesh, a facet display or modeler solids,
 * then creates a Mesh or NominalBody in the part and gives it a color. It stores the display in
 * IncompleteBodyDisplays under a TargetId made of the document and the mesh's evaluation id, and
 * finally hands the collected LightWeightBodyInfo list to LoadBodyDisplayList. The static maps
 * nominalBodyToDisplay, meshToDisplay and hostWindows are shared by the display, subdivision and
 * STL code, so a body must already be registered in them for its writer or redraw to be found.
 * Most importers catch every exception and report failure only through a false return value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public partial class GraphicsSceneContext : DisposableWithNotify, IGraphicsSceneContext, OblaLio.SheetMetal.ISheetMetalTextEvent, IBodyFacetingProxy, IVisualDebug
    {
        /// <summary>
        /// Switches off every color preview and redraws all host windows. The steps run in a fixed
        /// order: the preview flags are reset and the body-to-face and evaluation-to-fill-style
        /// maps are emptied before the redraw, while IsColorPreviewActive is cleared and the
        /// evaluation, edge, facet and layer maps are emptied only after it. Moving a Clear call
        /// across the redraw loop changes which preview data that redraw still sees.
        /// </summary>
        public static void ClearColorPreview()
        {
            // A negative alpha is the value this method uses to mark that no alpha preview
            // applies.
            AppearanceHelper.TryColorPreview = false;
            AppearanceHelper.AlphaPreview = -1;

            ActiveScene.HostWindow.ClearColorPreview();
            AppearanceHelper.BodyToFaceColorPreview?.Clear();
            AppearanceHelper.EvalToFillStylePreview?.Clear();
            // Each host window redraws all of its scenes, passing true for both flags.
            foreach (var hostWindow in hostWindows.Keys)
                hostWindow.UpdateScenes(UpdateSceneType.RedrawAll, true, true);
            AppearanceHelper.IsColorPreviewActive = false;

            AppearanceHelper.EvalToColorPreview?.Clear();
            AppearanceHelper.BodyToEdgeColorPreview?.Clear();
            AppearanceHelper.MeshToFacetColorPreview?.Clear();
            AppearanceHelper.LayerToColorPreview?.Clear();
        }

        /// <summary>
        /// Returns a cached string made from the Version property of the first
        /// Win32_OperatingSystem WMI object, with service pack numbers appended when present. The
        /// WMI query runs only while the cache is null, and every failure path stores string.Empty,
        /// so a failed lookup is not retried.
        /// </summary>
        public static string GetOsVersionDetails()
        {
            if (osVersionDetails is null)
            {
                try
                {
                    using (var sysObjSearch = new ManagementObjectSearcher(new SelectQuery("Win32_OperatingSystem")))
                    using (var sysObjs = sysObjSearch.Get())
                    foreach (var item in sysObjs)
                    {
                        // Only the first WMI object is used: every branch of the loop body ends
                        // with break.
                        osVersionDetails = (item.Properties["Version"].Value) as string;
                        if (osVersionDetails != null)
                        {
                            var objSpk = item.Properties["ServicePackMajorVersion"].Value;
                            var objSpk2 = item.Properties["ServicePackMinorVersion"].Value;
                            // A missing service pack property counts as zero; a present value is
                            // unboxed as ushort, and an exception from a different boxed type is
                            // caught below and gives an empty result.
                            var SpkM = objSpk == null ? (ushort)0 : (ushort)objSpk;
                            var SpkN = objSpk2 == null ? (ushort)0 : (ushort)objSpk2;
                            // With a version string V: major 0 and minor 0 gives V unchanged,
                            // major 0 and minor 3 gives "V, SP: 3", major 2 and minor 0 gives "V,
                            // SP: 2", and major 2 and minor 1 gives "V, SP: 2.1".
                            if (SpkM == 0 && SpkN == 0)
                                break;
                            if (SpkM == 0)
                            {
                                osVersionDetails = string.Format("{0}, SP: {1}", osVersionDetails, SpkN);
                                break;
                            }
                            if (SpkN == 0)
                            {
                                osVersionDetails = string.Format("{0}, SP: {1}", osVersionDetails, SpkM);
                                break;
                            }
                            osVersionDetails = string.Format("{0}, SP: {1}.{2}", osVersionDetails, SpkM, SpkN);
                            break;
                        }
                        // Reached only when the Version property is not a string, so the cache
                        // becomes empty rather than staying null.
                        osVersionDetails = string.Empty;
                        break;
                    }
                }
                catch
                {
                    osVersionDetails = string.Empty;
                }
            }

            return osVersionDetails;
        }

        /// <summary>
        /// Reads the style last stored by SetShowSubDivCage.
        /// </summary>
        public static SubDivDisplayStyle SubDivDisplayMode { get { return subDivDisplayMode; } }

        /// <summary>
        /// Stores the style for all subdivision bodies and applies it to each registered
        /// SubDivBodyDisplay whose current style differs, setting it on both the display and the
        /// body's internal subdivision interface. The scenes are invalidated and redrawn only if at
        /// least one display changed, so calling this again with the same style does no redraw.
        /// </summary>
        public static void SetShowSubDivCage(SubDivDisplayStyle style)
        {
            subDivDisplayMode = style;
            bool shouldUpdate = false;
            // Only values of nominalBodyToDisplay that are SubDivBodyDisplay instances are
            // touched; other body displays are skipped.
            foreach (IBodyDisplay b in nominalBodyToDisplay.Values)
            {
                SubDivBodyDisplay sb = b as SubDivBodyDisplay;
                if (sb != null)
                {
                    if (sb.DisplayStyle != style)
                    {
                        sb.SetDisplayStyle(style);
                        (sb.SolidBody as ISubDivBodyInternal).SetDisplayStyle(style);
                        shouldUpdate = true;
                    }
                }
            }

            if (shouldUpdate)
            {
                foreach (var host in hostWindows.Keys)
                {
                    foreach (var scene in host.Scenes)
                    {
                        // The scene box is invalidated before the redraw so that the redraw works
                        // from a recomputed box rather than the one held before the style change.
                        scene.InvalidateSceneBox();
                        scene.UpdateScene(UpdateSceneType.RedrawAll, false);
                    }
                }
            }
        }

        /// <summary>
        /// Builds an STL facet writer for a body. With a nominal body, the writer is built only if
        /// the body is registered in nominalBodyToDisplay and its display resolves to an actual
        /// BodyDisplay; otherwise null is returned. With a null body, the render item's
        /// actualBodyDisplay is written as a mesh with no caption, so bodyItem must then be
        /// non-null.
        /// </summary>
        public static IFacetsStlWriter GetFacetsStlWriter(StlWriter stlWriter, RenderBodyItem bodyItem, INominalBody nomBody, Matrix transform)
        {
            IFacetsStlWriter returnValue = null;
            if (nomBody != null)
            {
                IBodyDisplay iDisplay;
                if (nominalBodyToDisplay.TryGetValue(nomBody, out iDisplay))
                {
                    BodyDisplay display;
                    if (iDisplay.TryGetActualBodyDisplay(out display))
                    {
                        var defaultName = NominalBody.GetDefaultBodyName(nomBody as IDesignBody);
                        var body_caption = CaptionHelper.GetCaption(nomBody);
                        // The caption is left empty when the body has no caption or still carries
                        // its default name, so only user-given names reach the STL solid name.
                        var caption = body_caption == null || body_caption.Name == defaultName ? "" : body_caption.Name;
                        returnValue = new BodyStlWriter(stlWriter, display, transform, caption);
                    }
                }
            }
            else
            {
                returnValue = new MeshStlWriter(stlWriter, bodyItem.actualBodyDisplay, transform, "");
            }
            return returnValue;
        }

        /// <summary>
        /// Builds an STL writer for a mesh, returning null when a non-null mesh has no entry in
        /// meshToDisplay. The mesh's master transform is applied after the given transform only
        /// when it is not the identity; with a null mesh, the render item's own transform, when
        /// present, is combined the same way and the caption is empty.
        /// </summary>
        public static IFacetsStlWriter GetFacetsStlWriter(StlWriter stlWriter, RenderBodyItem meshItem, IMesh mesh, Matrix transform)
        {
            IFacetsStlWriter returnValue = null;
            if (mesh != null)
            {
                MeshDisplay meshDisplay;
                if (meshToDisplay.TryGetValue(mesh, out meshDisplay))
                {
                    var meshCaption = CaptionHelper.GetCaption((IEvaluation)mesh);
                    string caption = meshCaption == null ? "" : meshCaption.Name;
                    var matrix = mesh.MasterTransform;
                    returnValue = matrix.IsIdentity ? new MeshStlWriter(stlWriter, meshDisplay, transform, caption) :
                        new MeshStlWriter(stlWriter, meshDisplay, transform * matrix, caption);
                }
            }
            else
            {
                // The product transform * meshItem.transform puts the item's transform first in
                // the combined matrix, matching the order used for the mesh's master transform
                // above.
                returnValue = meshItem.transform != null ? new MeshStlWriter(stlWriter, meshItem.actualBodyDisplay, transform * meshItem.transform, "") :
                    new MeshStlWriter(stlWriter, meshItem.actualBodyDisplay, transform, "");
            }
            return returnValue;
        }

        private partial class BodyAmfWriter : IFacetsAmfWriter
        {
            readonly RenderBodyItem bodyItem;
            readonly BodyDisplay bodyDisplay;
            readonly Matrix transform;
            private readonly int bodyId;
            private readonly string bodyName;
            readonly IMaterial material;
            /// <summary>
            /// Maps each reference image to four integers given by the caller; this class only
            /// stores the map.
            /// </summary>
            readonly IDictionary<IRefImage, Collections.Quadruple<int, int, int, int>> refImages;
            private readonly AmfWriter amfWriter;
            private readonly IBodyRendering bodyRendering;

            /// <summary>
            /// Total facets of the body, computed once in the constructor and never updated
            /// afterwards.
            /// </summary>
            private readonly int facetCount;

            internal BodyAmfWriter(AmfWriter amfWriter, RenderBodyItem bodyItem, BodyDisplay bodyDisplay, Matrix transform, int bodyId, string bodyName, IMaterial material, IDictionary<IRefImage, Collections.Quadruple<int, int, int, int>> refImages)
            {
                this.amfWriter = amfWriter;
                this.bodyItem = bodyItem;
                this.bodyDisplay = bodyDisplay;
                this.transform = transform;
                this.bodyId = bodyId;
                this.bodyName = bodyName;
                this.material = material;
                this.refImages = refImages;
                this.facetCount = 0;
                // The facet rendering is requested with the tessellation settings of the AMF
                // writer, so the facet count matches what that writer produces.
                this.bodyRendering = (bodyDisplay.SolidBody as IBodyWithFacesInternal).GetFacetRendering(null, amfWriter.TessellationInfo);
                if(this.bodyRendering is not null)
                {
                    // The count is the sum of FacetCount over every face rendering; it stays zero
                    // when no rendering is returned.
                    foreach (var fr in this.bodyRendering.FaceRendering.Values)
                    {
                        facetCount += fr.FacetCount;
                    }
                }
            }

            public int Id { get { return bodyId; } }

            public int FacetCount
            {
                get
                {
                    return facetCount;
                }
            }

            /// <summary>
            /// Attempt to get the color for a specific face.  Find and return either the face-specific color specified from the color array or, barring that, fall back to
            /// the face image (returning the color material of the face's texture).
            /// </summary>
            /// <param name="face">The face to retrieve the color for.</param>
            /// <param name="bi">The body item to retrieve the color from.</param>
            /// <param name="color">The out variable containing any specific color found (otherwise, null).</param>
            /// <returns>True if a specific color for this face was found, otherwise false.</returns>
            private static bool TryGetFaceColor(IFace face, RenderBodyItem bi, out OblaLio.IColor color)
            {
                // An explicit per-face color wins; the image map is checked only when the color
                // map is missing or lacks the face, and perFaceColor may be null, which gives
                // false.
                if (bi.perFaceColor?.color != null && bi.perFaceColor.color.TryGetValue(face, out color))
                    return true;
                ColorTexture tex;
                if (bi.perFaceColor?.image != null && bi.perFaceColor.image.TryGetValue(face, out tex))
                {
                    color = tex.colorMaterial;
                    return true;
                }

                color = null;
                return false;
            }
        }

        /// <summary>
        /// Holds one point with a radius, a direction and a color, set all at once by the
        /// constructor.
        /// </summary>
        internal struct VisualDebugPoint
        {
            internal Point3D point;
            internal double radius;
            internal Direction dir;
            internal Color color;
            internal VisualDebugPoint(Point3D point, double radius, Direction dir, Color color)
            {
                this.point = point;
                this.radius = radius;
                this.dir = dir;
                this.color = color;
            }
        }

        /// <summary>
        /// Reads an MSH file into one connected mesh in the part, colored blue, registers its
        /// display and loads it into the scene, and returns false on a null mesh or any exception.
        /// The reader fills vecs with group names; each name becomes a named selection of the
        /// contiguous face range that faceRanges gives for its position in the list.
        /// </summary>
        public static bool LoadTgfMsh(string fileName, IDocument document, IPart part, IDesignContext designContext, bool visibility, out IDictionary<string, MeshPoint> namedSelectionFromFile)
        {
            bool returnValue = false;
            namedSelectionFromFile = null;
            try
            {
                var vecs = new List<string>();
                var cm = ConnectedMesh.CreateFromMSH(fileName, vecs);
                if (cm != null)
                {
                    var newBodyInfo = new List<LightWeightBodyInfo>();
                    // The mesh is created with the identity transform, so the file's coordinates
                    // are used as the mesh's own.
                    var mesh = Mesh.Create(part, Matrix.Identity);
                    var color = ColorHsv.TransformColor(Color.Blue);
                    AppearanceHelper.SetColor(mesh, color);
                    var cmId = ((IEvaluation)mesh).Id;
                    var dId = new TargetId<ObjectId>(document, cmId);
                    var cmDisplay = BodyDisplay.CreateBodyDisplay(mesh, cm);
                    // The display is filed under the document and the new mesh's evaluation id;
                    // LoadBodyDisplayList is called after this with the same body info.
                    IncompleteBodyDisplays[dId] = cmDisplay;
                    newBodyInfo.Add(new LightWeightBodyInfo(cmDisplay, cmId, DesignBodyType.Solid, color, FillStyle.Solid));
                    LoadBodyDisplayList(document, part, visibility, newBodyInfo);
                    var faceRanges = cm.FaceRanges;
                    // Named selections are built only when the file has group names and face
                    // ranges; otherwise the out value stays null even though the method returns
                    // true.
                    if (vecs.Count > 0 && faceRanges != null && faceRanges.Length > 0)
                    {
                        namedSelectionFromFile = new Dictionary<string, MeshPoint>();
                        int i = 0;
                        foreach (var ns in vecs)
                        {
                            var start = faceRanges[i];
                            // Group i spans from faceRanges[i] up to the next range start, and the
                            // last group runs to the end of the faces. For example, with
                            // faceRanges {0, 4, 9} and 12 faces, groups get faces 0 to 3, 4 to 8
                            // and 9 to 11.
                            var faceIndices = new int[(i + 1 == faceRanges.Length ? cm.Faces.Count : faceRanges[i + 1]) - start];
                            for (int j = 0; j < faceIndices.Length; j++)
                                faceIndices[j] = faceRanges[i] + j;

                            MeshPoint meshPoint = MeshPoint.Create(mesh, faceIndices);
                            // A repeated group name replaces the earlier selection, so only the
                            // last group with that name is kept.
                            namedSelectionFromFile[ns] = meshPoint;
                            i++;
                        }
                    }

                    returnValue = true;
                }
            }
            catch (Exception)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Reads an FMD file in the same way as the MSH loader: one blue connected mesh is added to
        /// the part and scene, and each group name returned in vecs becomes a named selection of
        /// its contiguous face range. It returns false on a null mesh or any exception.
        /// </summary>
        public static bool LoadFmd(string fileName, IDocument document, IPart part, IDesignContext designContext, bool visibility, out IDictionary<string, MeshPoint> namedSelectionFromFile)
        {
            bool returnValue = false;
            namedSelectionFromFile = null;
            try
            {
                var vecs = new List<string>();
                var cm = ConnectedMesh.CreateFromFMD(fileName, vecs);
                if (cm != null)
                {
                    var newBodyInfo = new List<LightWeightBodyInfo>();
                    var mesh = Mesh.Create(part, Matrix.Identity);
                    var color = ColorHsv.TransformColor(Color.Blue);
                    AppearanceHelper.SetColor(mesh, color);
                    var cmId = ((IEvaluation)mesh).Id;
                    var dId = new TargetId<ObjectId>(document, cmId);
                    var cmDisplay = BodyDisplay.CreateBodyDisplay(mesh, cm);
                    IncompleteBodyDisplays[dId] = cmDisplay;
                    newBodyInfo.Add(new LightWeightBodyInfo(cmDisplay, cmId, DesignBodyType.Solid, color, FillStyle.Solid));
                    LoadBodyDisplayList(document, part, visibility, newBodyInfo);
                    var faceRanges = cm.FaceRanges;
                    if (vecs.Count > 0 && faceRanges != null && faceRanges.Length > 0)
                    {
                        namedSelectionFromFile = new Dictionary<string, MeshPoint>();
                        int i = 0;
                        foreach (var ns in vecs)
                        {
                            var start = faceRanges[i];
                            // As in the MSH loader, the last range ends at the face count; with
                            // faceRanges {0, 5} and 7 faces the two groups get faces 0 to 4 and 5
                            // to 6.
                            var faceIndices = new int[(i + 1 == faceRanges.Length ? cm.Faces.Count : faceRanges[i + 1]) - start];
                            for (int j = 0; j < faceIndices.Length; j++)
                                faceIndices[j] = faceRanges[i] + j;
                            MeshPoint meshPoint = MeshPoint.Create(mesh, faceIndices);
                            namedSelectionFromFile[ns] = meshPoint;
                            i++;
                        }
                    }

                    returnValue = true;
                }
            }
            catch (Exception)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Loads an OpenVDB file as one connected mesh under a four-step progress tracker and adds
        /// it to the part as a blue mesh. It returns false when the loader gives no connected mesh
        /// or throws.
        /// </summary>
        public static bool LoadOpenVDB(string fileName, IDocument document, IPart part, IDesignContext designContext, bool visibility)
        {
            bool returnValue = false;
            try
            {
                ConnectedMesh cm = null;
                using (var task = new ProgressTrackerTask(Properties.Resources.LoadOpenVDBProgressTracker, 4, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    // One step is taken before loading, and the same task goes to the loader for
                    // its own progress.
                    task.Step();
                    // The as cast yields null when the loaded object is not a ConnectedMesh, which
                    // is then treated like a failed load.
                    cm = ConnectedMesh.LoadOpenVDB(fileName, task) as ConnectedMesh;
                }
                if (cm != null)
                {
                    var newBodyInfo = new List<LightWeightBodyInfo>();
                    var mesh = Mesh.Create(part, Matrix.Identity);
                    var color = ColorHsv.TransformColor(Color.Blue);
                    AppearanceHelper.SetColor(mesh, color, null);
                    var cmId = ((IEvaluation)mesh).Id;
                    var dId = new TargetId<ObjectId>(document, cmId);
                    var cmDisplay = BodyDisplay.CreateBodyDisplay(mesh, cm);
                    IncompleteBodyDisplays[dId] = cmDisplay;
                    newBodyInfo.Add(new LightWeightBodyInfo(cmDisplay, cmId, DesignBodyType.Solid, color, FillStyle.Solid));
                    LoadBodyDisplayList(document, part, visibility, newBodyInfo);
                    returnValue = true;
                }
            }
            catch (Exception)
            {
            }
            return returnValue;
        }

        /// <summary>
        /// Imports every solid from an already opened STL reader in one of three ways chosen by the
        /// user's STL import setting. Solid creates modeler bodies from the facets, ConnectedMesh
        /// builds a connected mesh, and any other setting stores the raw facets in a grey facet
        /// display. It returns true only when every position entry produced a body, and only then
        /// loads the collected displays into the scene.
        /// </summary>
        public static bool LoadSTL(StlReader reader, IDocument document, IPart part, IDesignContext designContext, bool visibility)
        {
            bool returnValue = false;
            try
            {
                var newBodyInfo = new List<LightWeightBodyInfo>();
                // Graphics-only import uses a progress tracker of one step; every other setting
                // uses two.
                var correctStepMulti = UserSettings.Default.FileSettings.Stl.ImportType == STLInputOptions.GraphicsOnly ? 1 : 2;
                using (var task = new ProgressTrackerTask(Properties.Resources.LoadStlProgressTracker, correctStepMulti, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    task.SetMessage(Properties.Resources.LoadObjReadingData);
                    if (reader.Read(task, part.Context))
                    {
                        var index = 0;
                        // index counts the entries that produced a result and also selects the
                        // solid name, so a null entry does not advance it and leaves the final
                        // count short of Positions.Count.
                        for (int i = 0; i < reader.Positions.Count; i++)
                        {
                            var vertices = reader.Positions[i];
                            if (vertices is not null)
                            {
                                if (UserSettings.Default.FileSettings.Stl.ImportType != STLInputOptions.Solid)
                                {
                                    if (UserSettings.Default.FileSettings.Stl.ImportType == STLInputOptions.ConnectedMesh)
                                    {
                                        using (var subTask = task.CreateSubTask(3))
                                        {
                                            // The reader's length factor scales the vertices to
                                            // model units here.
                                            var cm = ConnectedMesh.Create(vertices, reader.LengthFactor, subTask) as ConnectedMesh;
                                            if (cm != null)
                                            {
                                                var mesh = Mesh.Create(part, Matrix.Identity);
                                                var color = ColorHsv.TransformColor(Color.Blue);
                                                AppearanceHelper.SetColor(mesh, color, null);
                                                if (reader.SolidNames != null && !String.IsNullOrEmpty(reader.SolidNames[index]))
                                                    CaptionHelper.SetName(mesh, reader.SolidNames[index], false, true);
                                                var id = ((IEvaluation)mesh).Id;
                                                var dId = new TargetId<ObjectId>(document, id);
                                                var cmDisplay = BodyDisplay.CreateBodyDisplay(mesh, cm);
                                                IncompleteBodyDisplays[dId] = cmDisplay;
                                                newBodyInfo.Add(new LightWeightBodyInfo(cmDisplay, id, DesignBodyType.Solid, color, FillStyle.Solid));
                                                // After a successful connected mesh, continue skips
                                                // the facet code below; a null connected mesh stops
                                                // the whole loop through break.
                                                index++;
                                            }
                                            else break;
                                            continue;
                                        }
                                    }
                                    var normals = reader.Normals[i];
                                    // The facet display expects one normal per triangle, three
                                    // vertices each; for example, 12 vertices need exactly 4
                                    // normals, and any other count stops the import.
                                    if(normals.Length * 3 != vertices.Length) break;
                                    var part2 = Mesh.Create(part, Matrix.Identity);
                                    var facetColor = Color.FromArgb(150,150,150);
                                    AppearanceHelper.SetColor(part2, facetColor);
                                    if (reader.SolidNames != null && !String.IsNullOrEmpty(reader.SolidNames[index]))
                                        CaptionHelper.SetName(part2, reader.SolidNames[index], false, true);
                                    var facetId = ((IEvaluation)part2).Id;
                                    var facetDId = new TargetId<ObjectId>(document, facetId);
                                    // Facet imports use a grey color and a display built without a
                                    // mesh object, filled from raw vertices and normals.
                                    var m_Display = BodyDisplay.CreateBodyDisplay(false);
                                    if (!m_Display.ReadFacets(vertices, normals, reader.LengthFactor))
                                        break;
                                    IncompleteBodyDisplays[facetDId] = m_Display;
                                    newBodyInfo.Add(new LightWeightBodyInfo(m_Display, facetId, DesignBodyType.Solid, facetColor, FillStyle.Solid));
                                    index++;
                                }
                                else
                                {
                                    // Merging faces is given a larger share of the progress
                                    // sub-task, 25 steps against 6.
                                    var correctSteps = UserSettings.Default.FileSettings.Stl.MergeFaces ? 25 : 6;
                                    using (var subTask = task.CreateSubTask(correctSteps))
                                    {
                                        var design_body_results = DefaultModeler.Modeler.CreateSolidFromFacets(vertices, reader.LengthFactor, UserSettings.Default.FileSettings.Stl.MergeFaces, subTask, out var renderings);
                                        if (design_body_results is not null)
                                        {
                                            for (var j = 0; j < design_body_results.Length; j++)
                                            {
                                                // Every body the modeler returns for this entry
                                                // becomes a NominalBody with a presentation, and
                                                // each gets the same solid name because index
                                                // advances only once per entry.
                                                var nb = NominalBody.Create(part, design_body_results[j]);
                                                NominalBody.CreatePresentation(designContext, nb);
                                                if (reader.SolidNames != null && !string.IsNullOrEmpty(reader.SolidNames[index]))
                                                    CaptionHelper.SetName(nb, reader.SolidNames[index], false, true);
                                                if (renderings is not null)
                                                {
                                                    BodyDisplay ibi = new BodyDisplay(nb, part, renderings[j]);
                                                    // Add throws when the body is already registered,
                                                    // and the outer catch then turns the whole import
                                                    // into false.
                                                    nominalBodyToDisplay.Add(nb, ibi);
                                                }
                                            }
                                            index++;
                                        }
                                        else break;
                                    }
                                }
                            }
                        }

                        // A single failed or null entry therefore leaves every collected
                        // lightweight display unloaded.
                        if (index == reader.Positions.Count)
                        {
                            if (newBodyInfo.Count > 0)
                                LoadBodyDisplayList(document, part, visibility, newBodyInfo);

                            returnValue = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Reads an OBJ file into one faceted mesh body of the part, as the STL facets import does.
        /// The file's coordinates are in lengthType (metres when none is given, as the VRML/PLY reader
        /// takes them).
        /// </summary>
        public static bool LoadObj(string fileName, OblaLio.Numeric.LengthType? lengthType, IDocument document, IPart part, IDesignContext designContext, bool visibility)
        {
            bool returnValue = false;
            try
            {
                // The modeler length factor is inverted, so ReadFacets gets model units per file
                // unit; the ObjReader itself is built with a factor of 1.0 and leaves coordinates
                // unscaled.
                double lengthFactor = 1.0 / OblaLio.Numeric.UnitsHelper.GetModelerLengthFactor(lengthType ?? OblaLio.Numeric.LengthType.Meters, OblaLio.Numeric.LengthScale.Base);
                using (var task = new ProgressTrackerTask(Properties.Resources.LoadObjReadingData, 1, ProgressTrackerTask.Options.PopupNoDelay))
                using (var reader = new DxWrapper.ObjReader(1.0))
                {
                    // The reader gives three facet corners a facet, in facet order.
                    if (!reader.ReadObj(fileName) || reader.VertexCount < 3)
                        return false;
                    // Leftover corners that do not complete a facet are dropped; for example, 10
                    // vertices give 9 positions and 3 normals.
                    int count = reader.VertexCount - reader.VertexCount % 3;
                    var positions = new Point3D[count];
                    var normals = new Direction[count / 3];
                    for (int i = 0; i < count; i++)
                    {
                        var vertex = reader.GetVertex(i);
                        positions[i] = vertex.Position;
                        if (i % 3 == 0)
                            normals[i / 3] = vertex.Normal;
                    }
                    task.Step();

                    var mesh = Mesh.Create(part, Matrix.Identity);
                    var facetColor = Color.FromArgb(150, 150, 150);
                    AppearanceHelper.SetColor(mesh, facetColor);
                    var id = ((IEvaluation)mesh).Id;
                    var display = BodyDisplay.CreateBodyDisplay(false);
                    // A display that fails to read its facets is disposed here because it has not
                    // yet been handed to IncompleteBodyDisplays.
                    if (!display.ReadFacets(positions, normals, lengthFactor))
                    {
                        display.Dispose();
                        return false;
                    }
                    IncompleteBodyDisplays[new TargetId<ObjectId>(document, id)] = display;
                    var newBodyInfo = new List<LightWeightBodyInfo> { new LightWeightBodyInfo(display, id, DesignBodyType.Solid, facetColor, FillStyle.Solid) };
                    LoadBodyDisplayList(document, part, visibility, newBodyInfo);
                    returnValue = true;
                }
            }
            catch (Exception)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Exposes the STL progress resource string.
        /// </summary>
        public static string LoadStlProgressTracker { get { return Properties.Resources.LoadStlProgressTracker; } }

        /// <summary>
        /// Turns a simple mesh into a connected mesh by creating a new Mesh in the same parent with
        /// the same master transform, color and material id, and registers its display in
        /// IncompleteBodyDisplays. The simple mesh is left as it is, and no scene loading happens
        /// here. It returns true at once when the display already has a connected mesh, and false
        /// when ConnectedMesh.Create gives null; exceptions are not caught.
        /// </summary>
        public static bool ConvertMeshToConnected(IMesh simpleMesh)
        {
            var display = GetMeshDisplay(simpleMesh);
            if (display.ConnectedMesh is null)
            {
                var doc = simpleMesh.Context.Document;
                var part = simpleMesh.Parent;
                // The array is sized by the display's vertex count and filled from WalkPositions,
                // which must yield that many positions.
                var facets = new Point3D[display.VertexCount];
                var index1 = 0;
                // Positions are walked with the identity transform and passed with a length factor
                // of 1, so they stay in the mesh's own space and units, and the copied master
                // transform places the new mesh where the old one was.
                foreach (var v in display.WalkPositions(Matrix.Identity, false))
                    facets[index1++] = v;

                using (var task = new ProgressTrackerTask(Properties.Resources.LoadStlProgressTracker, 3, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    var cm = ConnectedMesh.Create(facets, 1, task) as ConnectedMesh;
                    if (cm != null)
                    {
                        var mesh = Mesh.Create(part, simpleMesh.MasterTransform);
                        var color = AppearanceHelper.GetColor(simpleMesh);
                        // The grey used by the facet imports is replaced with the blue of the
                        // connected-mesh imports, while any other color is kept.
                        if (color.ToArgb() == Color.FromArgb(150, 150, 150).ToArgb())
                            color = ColorHsv.TransformColor(Color.Blue);
                        AppearanceHelper.SetColor(mesh, color);
                        ((IHasMaterialDef)mesh.Definition).MaterialId = ((IHasMaterialDef)simpleMesh.Definition).MaterialId;
                        var index2 = ((IEvaluation)mesh).Id;
                        var dId = new TargetId<ObjectId>(doc, index2);
                        var cmDisplay = BodyDisplay.CreateBodyDisplay(mesh, cm);
                        IncompleteBodyDisplays[dId] = cmDisplay;
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Imports VRML or PLY data from an already opened reader, making one connected mesh for
        /// each non-null vertex set and coloring it from that set's colors. It returns true
        /// whenever the reader succeeds, even when no mesh was created, because a vertex set whose
        /// connected mesh comes back null is skipped.
        /// </summary>
        public static bool LoadVRMLetc(VrmlEtcReader reader, FileTypes type, IDocument document, IPart part, IDesignContext designContext, bool visibility)
        {
            bool returnValue = false;
            try
            {
                var newBodyInfo = new List<LightWeightBodyInfo>();
                int correctStepMulti = 2;
                int steps;
                string message = "";
                // Only VRML and PLY have a progress title; any other file type shows an empty one.
                if (type == FileTypes.VRML)
                {
                    message = Properties.Resources.LoadVrmlProgressTracker;
                }
                else if (type == FileTypes.PLY)
                {
                    message = Properties.Resources.LoadPlyProgressTracker;
                }
                using (var task = new ProgressTrackerTask(message, correctStepMulti, ProgressTrackerTask.Options.PopupNoDelay))
                {
                    task.SetMessage(Properties.Resources.LoadObjReadingData);
                    if (reader.Read(task))
                    {
                        // One vertex set gets three progress steps, and several sets get one step
                        // each.
                        steps = reader.AllVertices.Count > 1 ? 1 : 3;
                        foreach (var item in reader.allVertices)
                        {
                            if (item.Item1 is not null)
                            {
                                using (var subTask = task.CreateSubTask(steps))
                                {
                                    var count = item.Item1.Length;
                                    var corrected_vertices = new Point3D[count];
                                    // The vertices are copied into a new array of the same length
                                    // in the same order before the connected mesh is built, with a
                                    // length factor of 1.
                                    for (int i = 0, j = 0; i < count; i++)
                                        corrected_vertices[i] = item.Item1[j++];

                                    var cm = (ConnectedMesh.Create(corrected_vertices, 1, subTask) as ConnectedMesh);
                                    if (cm != null)
                                    {
                                        var mesh = Mesh.Create(part, Matrix.Identity);
                                        var color = Color.White;
                                        var cols = item.Item2 != null ? item.Item2.Length : 0; // pull the colors for the mesh
                                        // A single non-empty color colors the whole mesh; no
                                        // colors, one empty color or several colors give the
                                        // default blue.
                                        if (cols == 1 && item.Item2[0] != ColorValue.Empty) //just one color
                                            color = item.Item2[0].Color;
                                        else
                                            color = ColorHsv.TransformColor(Color.Blue); //needed to match the simple mesh color

                                        AppearanceHelper.SetColor(mesh, color, null);
                                        var cmId = ((IEvaluation)mesh).Id;
                                        var dId = new TargetId<ObjectId>(document, cmId);
                                        var cmDisplay = BodyDisplay.CreateBodyDisplay(mesh, cm);
                                        IncompleteBodyDisplays[dId] = cmDisplay;
                                        newBodyInfo.Add(new LightWeightBodyInfo(cmDisplay, cmId, DesignBodyType.Solid, color, FillStyle.Solid));
                                        // With more than one color, each color is paired with its
                                        // index and passed as a face color, so color i goes to
                                        // facet i.
                                        if (cols > 1)
                                        {
                                            var pairArray = new Collections.Pair<int, ColorValue>[cols];
                                            bool isFaceColor = true;
                                            for (int i = 0; i < cols; i++)
                                            {
                                                pairArray[i].First = i;
                                                pairArray[i].Second = item.Item2[i];
                                            }
                                            UpdateMeshFacetColor(mesh, pairArray, isFaceColor);
                                        }
                                    }

                                }
                            }
                        }

                        if (newBodyInfo.Count > 0)
                            LoadBodyDisplayList(document, part, visibility, newBodyInfo);

                        returnValue = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return returnValue;
        }
        /// <summary>
        /// Exposes the VRML progress resource string.
        /// </summary>
        public static string LoadVrmlProgressTracker { get { return Properties.Resources.LoadVrmlProgressTracker; } }
        /// <summary>
        /// Exposes the PLY progress resource string.
        /// </summary>
        public static string LoadPlyProgressTracker { get { return Properties.Resources.LoadPlyProgressTracker; } }

        /// <summary>
        /// Key for an unordered pair of evaluations: the two are stored in order of hash code, so
        /// (A, B) and (B, A) give the same fields and the same hash.
        /// </summary>
        public struct ContactPairKey
        {
            internal ContactPairKey(IEvaluation faceA, IEvaluation faceB)
            {
                var codeA = faceA.GetHashCode();
                var codeB = faceB.GetHashCode();
                // For example, with hash codes 7 for faceA and 3 for faceB, a becomes faceB and b
                // becomes faceA.
                if (codeA <= codeB)
                {
                    this.a = faceA;
                    this.b = faceB;
                }
                else
                {
                    this.a = faceB;
                    this.b = faceA;
                }
            }

            public override int GetHashCode()
            {
                // Continuing the example above, the hash is 3 * 19 + 7 = 64 for either argument
                // order.
                return (a.GetHashCode() * 19) + b.GetHashCode();
            }

            public readonly IEvaluation a;
            public readonly IEvaluation b;
        }

        /// <summary>
        /// Sets paintInternal to true for the lifetime of a using block; disposing sets it to false
        /// rather than to its earlier value, so nested uses end the flag when the inner one is
        /// disposed.
        /// </summary>
        internal class PaintingInternal : IDisposable
        {
            internal PaintingInternal()
            {
                paintInternal = true;
            }
            void IDisposable.Dispose()
            {
                paintInternal = false;
            }
        }


    }
}
