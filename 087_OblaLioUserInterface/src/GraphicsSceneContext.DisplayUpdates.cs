/*
 * Keeps the static display caches of GraphicsSceneContext in step with the model and hands out
 * displays on request. UpdateDisplays runs a fixed sequence of passes. Each pass walks one
 * dictionary (bodies, beams, thick shells, mesh points, meshes, blockings, reference images,
 * colour-material textures) and either validates an entry or removes and disposes it when its
 * object is gone. Lookups such as GetBodyDisplay and GetMeshDisplay create displays on demand.
 * Before building a new display, they first try to complete one held in IncompleteBodyDisplays
 * under the same document and id. Body lookups and UpdateBodyDisplays share the one* tessellation
 * flags. OnException tears down the graphics device and the caches after the first graphics
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DxWrapper;
using Filter = DxWrapper.Direct3D.Filter;
using OblaLio;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using System.Windows.Forms;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Geometry;
using DirectShow;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.Win32;

namespace OblaLio.UserInterface
{
    public partial class GraphicsSceneContext : DisposableWithNotify, IGraphicsSceneContext, ISheetMetalTextEvent, IBodyFacetingProxy, IVisualDebug
    {
        #region Global goodies
        /// <summary>
        /// Brings every kind of display up to date with the model: bodies (immediate and
        /// purgeIncomplete pass through to UpdateBodyDisplays), shared topology, reference images,
        /// beams, thick shells, mesh points, meshes and blockings; then drops the textures of
        /// colour materials no longer used.
        /// </summary>
        public static void UpdateDisplays(bool immediate, bool purgeIncomplete)
        {
            DebugOnUpdateBodyDisplays(immediate);
            UpdateBodyDisplays(immediate, purgeIncomplete);
            UpdateSharedTopologyDisplays();
            // Runs after the body passes, and for wrapped images it fetches body displays through
            // GetBodyDisplay, so it sees the body dictionaries as those passes left them.
            UpdateRefImageDisplays();
            UpdateBeamDisplays();
            UpdateThickShellDisplays();
            UpdateMeshPointDisplays();
            UpdateMeshDisplays();
            UpdateBlockingDisplays();
            // Runs last, dropping cached textures whose colour material has a usage count of zero.
            UpdateColorMaterialTextures();
        }

        /// <summary>
        /// Updates the primary (nominal) body dictionary only when undo is rolling or
        /// NominalBodyDef's global update state has changed since the last pass. The alternative
        /// dictionary is updated every time. Afterwards, incomplete displays that can no longer be
        /// completed are dropped.
        /// </summary>
        internal static void UpdateBodyDisplays(bool immediate, bool purgeIncomplete)
        {
            DefinitionGlobalUpdateState currentNominalBodyGlobalUpdateState = NominalBodyDef.GlobalUpdateState;
            // While undo is rolling, the primary dictionary is updated on every call without
            // resetting the flags. The stored state is set to Empty, so the next call outside
            // rolling compares the current state against Empty.
            if (UndoManagerBase.Instance.IsRolling)
            {
                UpdateBodyDisplayDictionary(nominalBodyToDisplayTrackingWrapper, ref oneTessellationQuality, ref oneSurfaceDeviation, ref oneNormalDeviation, ref oneMaxEdgeLength);
                lastNominalBodyGlobalUpdateState = DefinitionGlobalUpdateState.Empty;
            }
            else
            {
                if (currentNominalBodyGlobalUpdateState != lastNominalBodyGlobalUpdateState)
                {
                    // The four flags start as true before a full pass; UpdateBodyDisplayDictionary
                    // receives them by ref and can set them false.
                    oneTessellationQuality = true;
                    oneSurfaceDeviation = true;
                    oneNormalDeviation = true;
                    oneMaxEdgeLength = true;
                    UpdateBodyDisplayDictionary(nominalBodyToDisplayTrackingWrapper, ref oneTessellationQuality, ref oneSurfaceDeviation, ref oneNormalDeviation, ref oneMaxEdgeLength);
                    lastNominalBodyGlobalUpdateState = currentNominalBodyGlobalUpdateState;
                }
            }
            // The alternative dictionary gets its own flags, always starting at true, so its
            // result does not depend on earlier calls.
            bool designOneTessQuality = true;
            bool designOneSurfaceDeviation = true;
            bool designOneNormalDeviation = true;
            bool designOneMaxEdgeLength = true;
            UpdateBodyDisplayDictionary(bodyToAlternativeDisplayTrackingWrapper, ref designOneTessQuality, ref designOneSurfaceDeviation, ref designOneNormalDeviation, ref designOneMaxEdgeLength);
            // Only the tessellation-quality flag takes the alternative pass into account; the
            // surface, normal and edge-length flags keep the primary pass's values.
            oneTessellationQuality = oneTessellationQuality && designOneTessQuality;
            // Entries are removed through the modifier while the loop enumerates
            // IncompleteBodyDisplays itself; the using block ends the modifier after the loop.
            using (DictionaryModifier<TargetId<ObjectId>, BodyDisplay> incompleteBodyDisplaysModifier = IncompleteBodyDisplays.GetModifier<TargetId<ObjectId>, BodyDisplay>())
            {
                foreach (KeyValuePair<TargetId<ObjectId>, BodyDisplay> kvp in IncompleteBodyDisplays)
                {
                    // A display whose document still exists but is not yet complete is kept, since
                    // its body may still be completed later.
                    if (!kvp.Key.Document.IsRemoved && !kvp.Key.Document.IsComplete)
                    {
                        continue;
                    }
                    // In a complete document, a display is kept while its evaluation exists and is
                    // not deleted, so GetBodyDisplay or GetMeshDisplay can still complete it.
                    if (!kvp.Key.Document.IsRemoved)
                    {
                        IEvalContext context = DocManager.Instance.GetContext(kvp.Key.Document);
                        if (context != null)
                        {
                            IEvaluation eval = context.GetEvaluation(kvp.Key.Id);
                            if (eval != null && !eval.IsDeleted)
                            {
                                continue;
                            }
                        }
                    }
                    // Reached when the document is removed, or when it is complete but has no
                    // context, no evaluation, or a deleted evaluation.
                    incompleteBodyDisplaysModifier.Remove(kvp.Key);
                    // With purgeIncomplete the display is fully disposed; otherwise only
                    // DisposeGraphics is called on it.
                    if (purgeIncomplete)
                    {
                        kvp.Value.Dispose();
                    }
                    else
                    {
                        kvp.Value.DisposeGraphics();
                    }
                }
            }
        }
        /// <summary>
        /// Drops incomplete render lists whose document is removed or complete; unlike incomplete
        /// body displays, it does not check whether the object still exists.
        /// </summary>
        static void ClearIncompleteRenderLists()
        {
            using (DictionaryModifier<TargetId<PersistentId>, RenderListIncomplete> modifier = renderListsIncomplete.GetModifier<TargetId<PersistentId>, RenderListIncomplete>())
                foreach (KeyValuePair<TargetId<PersistentId>, RenderListIncomplete> kvp in renderListsIncomplete)
                    if (kvp.Key.Document.IsRemoved || kvp.Key.Document.IsComplete)
                        modifier.Remove(kvp.Key);
        }
        #endregion
        #region BodyDisplay utilities
        /// <summary>
        /// Resolves the master first, so every occurrence of a body gets the master's display
        /// rather than an alternative one.
        /// </summary>
        public static IBodyDisplay GetPrimaryBodyDisplay(IDesignBody body)
        {
            return GetBodyDisplay(body.GetMaster());
        }

        /// <summary>
        /// Reuses oldBodyDisplay while it is still in context and shows this same body, validating
        /// it first; any other case falls back to the full lookup.
        /// </summary>
        public static IBodyDisplay GetBodyDisplay(IDesignBody body, IBodyDisplay oldBodyDisplay)
        {
            if (oldBodyDisplay != null)
            {
                if (oldBodyDisplay.IsInContext && oldBodyDisplay.Body == body)
                {
                    SubDivBodyDisplay subDivBodyDisplay = oldBodyDisplay as SubDivBodyDisplay;
                    // DisplayStyle is compared by enum order: Limit and every style after it hand
                    // back otherDisplay instead of the sub-div display.
                    if (subDivBodyDisplay != null && subDivBodyDisplay.DisplayStyle >= SubDivDisplayStyle.Limit)
                        oldBodyDisplay = subDivBodyDisplay.otherDisplay;
                    oldBodyDisplay.Validate();
                    return oldBodyDisplay;
                }
            }
            return GetBodyDisplay(body);
        }

        /// <summary>
        /// The number of facets the body's display holds (0 when the body has no display).
        /// </summary>
        public static int GetFacetCount(INominalBody body)
        {
            IBodyDisplay display = GetBodyDisplay(body);
            return display == null ? 0 : display.FacetCount;
        }

        /// <summary>
        /// Lookup order: an occurrence's alternative display, then the master's primary display,
        /// then a completed copy of an incomplete display, and finally a newly created display.
        /// Whatever is found is validated before it is returned.
        /// </summary>
        public static IBodyDisplay GetBodyDisplay(IDesignBody body)
        {
            IBodyDisplay display;
            // Only occurrences consult AlternativeBodyDisplays; for other bodies, and on a miss,
            // the negated condition leaves display null.
            if (!(body is IOccurrence && AlternativeBodyDisplays.TryGetValue(body, out display)))
                display = null;

            if (display == null)
            {
                IDesignBody master = body.GetMaster();
                // A null master returns null with nothing created; an existing primary display
                // skips the whole creation block.
                if ((master != null) && !TryGetPrimaryBodyDisplay(master, out display))
                {
                    // The count check skips building a TargetId key when no incomplete displays
                    // exist at all.
                    if (IncompleteBodyDisplays.Count > 0)
                    {
                        TargetId<ObjectId> bodyId = new TargetId<ObjectId>(master.Context.Document, master.Id);
                        BodyDisplay oldBodyDisplay;
                        if (IncompleteBodyDisplays.TryGetValue(bodyId, out oldBodyDisplay))
                        {
                            ObjectId updateState = master.Definition.UpdateState;
                            // An incomplete display is reused only while its recorded update state
                            // equals the master definition's current one; a body changed since
                            // then gets a freshly created display.
                            if (oldBodyDisplay.updateState == updateState)
                            {
                                BodyDisplay newBodyDisplay;
                                if (oldBodyDisplay.TryCreateCopyToComplete(master, out newBodyDisplay))
                                {
                                    // If reading the facets fails, the copy is disposed and
                                    // display stays null, so CreateBodyDisplay below builds a new
                                    // one.
                                    if (newBodyDisplay.CompleteReadFacets(master, master.Parent as IPart))
                                    {
                                        display = newBodyDisplay;
                                        int readFacetSurfaceTessellationQuality = display.TessellationQuality;
                                        // The completed display keeps the tessellation quality its
                                        // facets were read with. A value differing from the
                                        // current TessellationQuality clears the shared
                                        // oneTessellationQuality flag.
                                        if (TessellationQuality != readFacetSurfaceTessellationQuality)
                                            oneTessellationQuality = false;
                                        // Only custom quality compares the three tolerances, each
                                        // mismatch clearing its own flag; if just the normal
                                        // tolerance differs, only oneNormalDeviation becomes
                                        // false.
                                        if (readFacetSurfaceTessellationQuality == TessellationInfo.CustomTessellationQuality)
                                        {
                                            var readFacetCustomTessQuality = display.CustomTessQuality;
                                            if (TessellationInfo.CustomSurfaceDeviation != readFacetCustomTessQuality.SurfaceTol)
                                                oneSurfaceDeviation = false;
                                            if (TessellationInfo.CustomNormalDeviation != readFacetCustomTessQuality.NormalTol)
                                                oneNormalDeviation = false;
                                            if (TessellationInfo.CustomMaxEdgeLength != readFacetCustomTessQuality.MaxEdgeLength)
                                                oneMaxEdgeLength = false;
                                        }
                                    }
                                    else
                                    {
                                        newBodyDisplay.Dispose();
                                    }
                                }
                            }
                        }
                    }
                    if (display == null)
                        display = BodyDisplay.CreateBodyDisplay(master);
                    // The master must be an INominalBody here; the cast throws otherwise.
                    SetPrimaryBodyDisplay((INominalBody)master, display);
                    SubDivBodyDisplay subDivBodyDisplay = display as SubDivBodyDisplay;
                    // The primary dictionary keeps the sub-div display itself, while callers in
                    // Limit style or later get its otherDisplay.
                    if (subDivBodyDisplay != null && subDivBodyDisplay.DisplayStyle >= SubDivDisplayStyle.Limit)
                        display = subDivBodyDisplay.otherDisplay;
                }
            }
            // Validate runs on cached and new displays alike, so callers always receive a
            // validated display.
            if (display != null)
                display.Validate();
            return display;
        }

        /// <summary>
        /// Follows the same lookup as GetBodyDisplay but never creates a display. Without one, it
        /// returns a TessellationInfo built from the default user settings.
        /// </summary>
        public static TessellationInfo GetBodyDisplayTessellationInfo(IDesignBody body)
        {
            IBodyDisplay display = null;
            if (body is IOccurrence)
                AlternativeBodyDisplays.TryGetValue(body, out display);

            if (display == null)
            {
                IDesignBody master = body.GetMaster();
                if (master != null)
                    TryGetPrimaryBodyDisplay(master, out display);
            }

            if (display != null)
                return display.TessellationInfo;
            return new TessellationInfo(UserSettings.Default.TessellationQuality,UserSettings.Default.MultiThreadedFaceting);
        }
        #endregion
        #region Solver utilities
        /// <summary>
        /// Hands a solver mesh to the display of a body or a beam, sets its state to Create, and
        /// lets the display check whether to rebuild. Deleted objects, and evaluations that are
        /// neither body nor beam, are ignored.
        /// </summary>
        public static void AttachAmiMeshInternal(IEvaluation eval, IMelmedexRegionMesh melmedexBodyMesh)
        {
            INominalBody body = eval as INominalBody;
            if (body != null)
            {
                if (body.IsDeleted)
                    return;
                BodyDisplay bodyDisplay;
                // GetBodyDisplay creates a display when none exists, so attaching a mesh can
                // itself trigger display creation.
                if (GetBodyDisplay((IDesignBody)body).TryGetActualBodyDisplay(out bodyDisplay))
                {
                    bodyDisplay.melmedexBodyMesh = melmedexBodyMesh;
                    bodyDisplay.melmedexMeshUpdateState = BodyDisplayMelmedexMeshUpdateState.Create;
                    bodyDisplay.CheckUpdateMelmedexMesh();
                }
            }
            else
            {
                IBeam beam = eval as IBeam;
                if (beam != null)
                {
                    BeamDisplay beamDisplay;
                    if (!beam.IsDeleted && TryGetBeamDisplay(beam, out beamDisplay))
                    {
                        beamDisplay.amiMesh = melmedexBodyMesh;
                        beamDisplay.amiMeshState = BeamDisplayMelmedexMeshUpdateState.Create;
                        beamDisplay.CheckUpdateMelmedexMesh();
                    }
                }
            }
        }
        #endregion
        #region Mesh display utilities
        /// <summary>
        /// Returns null when the mesh has no display or its display holds no ConnectedMesh.
        /// Otherwise it returns a copy placed by the mesh's master transform.
        /// </summary>
        public static ConnectedMesh GetTriangleIndexMesh(IMesh mesh)
        {
            ConnectedMesh connectedMesh = null;
            MeshDisplay display = GetMeshDisplay(mesh);
            if (null != display && null != display.ConnectedMesh)
            {
                Matrix transform;
                ITransformOcc occ = mesh as ITransformOcc;
                // For an occurrence, TransformFromMaster is combined with the master transform, so
                // the copy sits where the occurrence is shown.
                if (null != occ)
                    transform = occ.TransformFromMaster * mesh.MasterTransform;
                else
                    transform = mesh.MasterTransform;
                connectedMesh = display.ConnectedMesh.GetCopy(transform);
            }
            return connectedMesh;
        }

        /// <summary>
        /// Connected simply means the display holds a ConnectedMesh; a mesh without a display
        /// counts as not connected.
        /// </summary>
        public static bool IsMeshConnected(IMesh mesh)
        {
            bool connected = false;
            MeshDisplay display = GetMeshDisplay(mesh);
            if (null != display)
                connected = (null != display.ConnectedMesh);
            return connected;
        }
        /// <summary>
        /// isMeshSolid stays null unless the mesh is connected, so callers can tell "unknown" from
        /// "not solid".
        /// </summary>
        public static bool IsMeshConnected(IMesh mesh, out bool? isMeshSolid)
        {
            bool connected = false;
            isMeshSolid = null;
            MeshDisplay display = GetMeshDisplay(mesh);
            if (null != display)
            {
                connected = (null != display.ConnectedMesh);
                if (connected)
                    isMeshSolid = display.ConnectedMesh.IsSolid;
            }
            return connected;
        }

        /// <summary>
        /// Returns false both for a non-manifold mesh and when no connected mesh exists.
        /// </summary>
        public static bool IsMeshManifold(IMesh mesh)
        {
            bool manifold = false;
            MeshDisplay display = GetMeshDisplay(mesh);
            if (null != display && null != display.ConnectedMesh)
                manifold = display.ConnectedMesh.IsManifold;
            return manifold;
        }
        /// <summary>
        /// Gives null when there is no display or no connected mesh, else the connected mesh's
        /// IsSolid.
        /// </summary>
        public static bool? IsMeshSolid(IMesh mesh)
        {
            bool? solid = null;
            MeshDisplay display = GetMeshDisplay(mesh);
            if (null != display)
            {
                ConnectedMesh cMesh = display.ConnectedMesh;
                if (null != cMesh)
                    solid = cMesh.IsSolid;
            }
            return solid;
        }

        /// <summary>
        /// Displays are keyed by the master mesh. On a miss, an incomplete display under the same
        /// document and id is completed and cached. Unlike bodies, there is no update-state check,
        /// no facet reading and no fallback creation, so null can come back.
        /// </summary>
        public static MeshDisplay GetMeshDisplay(IMesh mesh)
        {
            MeshDisplay display = null;
            IMesh master = mesh.GetMaster();
            if (null != master)
            {
                if (!meshToDisplay.TryGetValue(master, out display))
                {
                    if (IncompleteBodyDisplays.Count > 0)
                    {
                        TargetId<ObjectId> bodyId = new TargetId<ObjectId>(master.Context.Document, master.Id);
                        BodyDisplay oldBodyDisplay;
                        if (IncompleteBodyDisplays.TryGetValue(bodyId, out oldBodyDisplay))
                        {
                            BodyDisplay newBodyDisplay;
                            if (oldBodyDisplay.TryCreateCopyToComplete(master, out newBodyDisplay))
                            {
                                // The completed copy must be a MeshDisplay; the cast throws
                                // otherwise.
                                display = (MeshDisplay)newBodyDisplay;
                                meshToDisplay[master] = display;
                            }
                        }
                    }
                }
            }
            return display;
        }

        /// <summary>
        /// Sets the colour of the given facets (null clears it) on the mesh's display and gives the
        /// mesh's whole facet colour table after the change, for IMesh.FacetColor; false when the
        /// mesh has no display, so nothing changed.
        /// </summary>
        public static bool UpdateMeshFacetColor(IMesh mesh, System.Drawing.Color? color, int[] facets, out Pair<int, ColorValue>[] facetColor)
        {
            MeshDisplay display = GetMeshDisplay(mesh);
            if (display == null)
            {
                facetColor = null;
                return false;
            }
            return display.UpdateFacetColor(color, facets, out facetColor);
        }
        
        /// <summary>
        /// Copies an incomplete display from the old document's mesh id to the new document's mesh
        /// id. Nothing happens if the old id has no entry or the new id already has one.
        /// </summary>
        public static void CopyMeshDisplay(IMesh newMesh, IMesh oldMesh, IDocument newDoc, IDocument oldDoc)
        {
            TargetId<ObjectId> bodyId = new TargetId<ObjectId>(oldDoc, oldMesh.Id);
            BodyDisplay oldBodyDisplay;
            if (IncompleteBodyDisplays.TryGetValue(bodyId, out oldBodyDisplay))
            {
                bodyId = new TargetId<ObjectId>(newDoc, newMesh.Id);
                BodyDisplay bodyDisplay;
                if (!IncompleteBodyDisplays.ContainsKey(bodyId))
                {
                    // The copy is made with no target object, so it stays incomplete under the new
                    // key.
                    if (oldBodyDisplay.TryCreateCopyToComplete(null, out bodyDisplay))
                    {
                        IncompleteBodyDisplays[bodyId] = bodyDisplay;
                    }
                }
            }
        }
        #endregion

        #region ThickShell utilities
        internal static ThickShellDisplay GetThickShellDisplay(INominalMidsurfaceBody thickShell)
        {
            ThickShellDisplay display;
            // A cached display is validated on lookup, while a newly created one is added without
            // a Validate call.
            if (thickShellToDisplay.TryGetValue(thickShell, out display))
                display.Validate();
            else
            {
                display = new ThickShellDisplay(thickShell);
                thickShellToDisplay.Add(thickShell, display);
            }
            return display;
        }
        #endregion

        #region RefImageDisplay utilities
        /// <summary>
        /// Skips null entries in Design.Designs, so walkers never receive a null design.
        /// </summary>
        static IEnumerable<IDesign> AllDesigns
        {
            get
            {
                return from design in Design.Designs
                       where design != null
                       select design;
            }
        }

        /// <summary>
        /// With a document, only that document's designs are walked; with null, every design.
        /// </summary>
        internal static IEnumerable<IRefImage> WalkRefImages(IDocument document)
        {
            // Walks lazily through yield, so designs and parts are read only as the caller
            // enumerates.
            foreach (IDesign design in AllDesigns)
            {
                if (document != null && design.Definition.Document != document)
                    continue;

                foreach (IPart part in design.Parts)
                    foreach (IRefImage refImage in part.RefImages)
                        yield return refImage;
            }
        }
        /// <summary>
        /// Gives the file extension (with its dot) of the format the image data is stored in,
        /// read from the data's leading signature bytes; empty when the format is not known.
        /// </summary>
        internal static string GetImageFormatExtension(byte[] image)
        {
            if (image == null)
                return string.Empty;
            // Each check compares the leading bytes against a signature; data shorter than a
            // signature never matches, so truncated data yields an empty string.
            if (StartsWith(image, 0, 0x89, 0x50, 0x4E, 0x47))
                return ".png";
            if (StartsWith(image, 0, 0xFF, 0xD8))
                return ".jpg";
            if (StartsWith(image, 0, 0x47, 0x49, 0x46, 0x38))
                return ".gif";
            if (StartsWith(image, 0, 0x42, 0x4D))
                return ".bmp";
            if (StartsWith(image, 0, 0x49, 0x49, 0x2A, 0x00) || StartsWith(image, 0, 0x4D, 0x4D, 0x00, 0x2A))
                return ".tif";
            // This format needs two matches: one signature at offset 0 and a second at offset 8.
            // Data matching only the first gives an empty string.
            if (StartsWith(image, 0, 0x52, 0x49, 0x46, 0x46) && StartsWith(image, 8, 0x41, 0x56, 0x49, 0x20))
                return ".avi";
            return string.Empty;
        }

        /// <summary>
        /// Checks the length before comparing; with offset 8 and a four-byte signature, data needs
        /// at least 12 bytes or the result is false.
        /// </summary>
        static bool StartsWith(byte[] data, int offset, params byte[] signature)
        {
            if (data.Length < offset + signature.Length)
                return false;
            for (int i = 0; i < signature.Length; i++)
            {
                if (data[offset + i] != signature[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the reference-image dictionary. Displays of live images are moved from the old
        /// dictionary into a new one, or newly created. Whatever stays behind in the old dictionary
        /// is disposed, and the new dictionary then replaces it.
        /// </summary>
        internal static void UpdateRefImageDisplays()
        {
            Dictionary<IRefImage, RefImageDisplay> newDisplays = new Dictionary<IRefImage, RefImageDisplay>();
            foreach (IRefImage refImage in WalkRefImages(null))
            {
                // Deleted images and images without data are not carried over, so their displays
                // are disposed at the end.
                if (!refImage.IsDeleted && refImage.Image != null)
                {
                    RefImageDisplay display;
                    if (refImageToDisplay.TryGetValue(refImage, out display))
                    {
                        // Removing the entry from the old dictionary keeps this display out of the
                        // disposal loop below.
                        refImageToDisplay.Remove(refImage);
                        // Only a change of colour keys rebuilds the texture; otherwise the
                        // existing texture is kept.
                        if (!ArrayHelper.Equals(display.colorKeys, refImage.ColorKeys))
                        {
                            display.Clear();
                            display.texture = CreateTexture(refImage.Image, refImage.ColorKeys,refImage.IsVideo);
                            // The clone keeps an array of its own, so the comparison above sees
                            // the keys as they were when the texture was built.
                            display.colorKeys = (int[])refImage.ColorKeys.Clone();
                            
                        }
                        newDisplays[refImage] = display;
                        if (refImage.WrapData != null)
                        {
                            IBodyDisplay bodyDisplay = GetBodyDisplay((IDesignBody)refImage.WrapData.Body);
                            if (bodyDisplay != null)
                                bodyDisplay.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
                        }
                    }
                    else if (!newDisplays.ContainsKey(refImage))
                    {
                        display = new RefImageDisplay();
                        display.texture = CreateTexture(refImage.Image, refImage.ColorKeys, refImage.IsVideo);
                        display.colorKeys = (int[])refImage.ColorKeys.Clone();
                        newDisplays[refImage] = display;
                        if (refImage.WrapData != null)
                        {
                            IBodyDisplay bodyDisplay = GetBodyDisplay((IDesignBody)refImage.WrapData.Body);
                            if (bodyDisplay != null)
                                bodyDisplay.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
                        }
                    }
                }
            }
            // Remaining entries belong to images that were deleted, lost their data, or were not
            // walked.
            foreach (RefImageDisplay display in refImageToDisplay.Values)
                display.Dispose();
            refImageToDisplay = newDisplays;
        }
        #endregion

        /// <summary>
        /// Removes and disposes beam displays whose beam is deleted or whose document is removed;
        /// every other display is validated.
        /// </summary>
        internal static void UpdateBeamDisplays()
        {
            using (DictionaryModifier<IBeam, BeamDisplay> modifier = beamToDisplay.GetModifier<IBeam, BeamDisplay>())
            {
                foreach (KeyValuePair<IBeam, BeamDisplay> kvp in beamToDisplay)
                {
                    if (kvp.Key.IsDeletedOrDocumentRemoved)
                    {
                        modifier.Remove(kvp.Key);
                        kvp.Value.Dispose();
                    }
                    else
                    {
                        kvp.Value.Validate();
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as for beams: thick-shell displays of deleted shells or removed documents are
        /// disposed, the rest validated.
        /// </summary>
        internal static void UpdateThickShellDisplays()
        {
            using (DictionaryModifier<INominalMidsurfaceBody, ThickShellDisplay> modifier = thickShellToDisplay.GetModifier<INominalMidsurfaceBody, ThickShellDisplay>())
            {
                foreach (KeyValuePair<INominalMidsurfaceBody, ThickShellDisplay> kvp in thickShellToDisplay)
                {
                    if (kvp.Key.IsDeletedOrDocumentRemoved)
                    {
                        modifier.Remove(kvp.Key);
                        kvp.Value.Dispose();
                    }
                    else
                    {
                        kvp.Value.Validate();
                    }
                }
            }
        }

        /// <summary>
        /// Mesh-point displays are not validated here. They are dropped when the point is gone, or
        /// when its own update state or its parent mesh's update state no longer matches the one
        /// stored in the display.
        /// </summary>
        internal static void UpdateMeshPointDisplays()
        {
            using (DictionaryModifier<IMeshPoint, MeshPointDisplay> modifier = meshPointToDisplay.GetModifier<IMeshPoint, MeshPointDisplay>())
            {
                foreach (KeyValuePair<IMeshPoint, MeshPointDisplay> kvp in meshPointToDisplay)
                {
                    if (kvp.Key.IsDeletedOrDocumentRemoved)
                    {
                        modifier.Remove(kvp.Key);
                        kvp.Value.Dispose();
                    }
                    else
                    {
                        IMeshPoint item = kvp.Key;
                        MeshPointDisplay display = kvp.Value;
                        if (display.meshPointUpdateState != item.Definition.UpdateState || display.meshUpdateState != item.Parent.Definition.UpdateState)
                        {
                            modifier.Remove(kvp.Key);
                            kvp.Value.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes facet colours when they differ from the mesh's or no colour texture exists
        /// yet. It also records a changed master transform; displays of deleted meshes are
        /// disposed.
        /// </summary>
        internal static void UpdateMeshDisplays()
        {
            using (DictionaryModifier<IMesh, MeshDisplay> modifier = meshToDisplay.GetModifier<IMesh, MeshDisplay>())
            {
                foreach (KeyValuePair<IMesh, MeshDisplay> kvp in meshToDisplay)
                {
                    IMesh item = kvp.Key;
                    if (item.IsDeletedOrDocumentRemoved)
                    {
                        modifier.Remove(item);
                        kvp.Value.Dispose();
                    }
                    else
                    {
                        MeshDisplay display = kvp.Value;
                        if (display.facetColor != item.FacetColor || display.facetColorTexture == null)
                        {
                            display.UpdateFacetColor(item.FacetColor);
                        }
                        // The new transform is not applied here: it is stored as pendingTransform,
                        // and a fresh runtime update state is created for the display.
                        if (display.pendingTransform != item.MasterTransform)
                        {
                            display.pendingTransform = item.MasterTransform;
                            display.runtimeUpdateState = BodyDisplayUpdateState.CreateRuntimeUpdateState();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as for beams: displays of deleted blockings or removed documents are disposed,
        /// the rest validated.
        /// </summary>
        internal static void UpdateBlockingDisplays()
        {
            using (DictionaryModifier<IBlocking, BlockingDisplay> modifier = blockingToDisplay.GetModifier<IBlocking, BlockingDisplay>())
            {
                foreach (KeyValuePair<IBlocking, BlockingDisplay> kvp in blockingToDisplay)
                {
                    if (kvp.Key.IsDeletedOrDocumentRemoved)
                    {
                        modifier.Remove(kvp.Key);
                        kvp.Value.Dispose();
                    }
                    else
                    {
                        kvp.Value.Validate();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes only the cage graphics of each blocking display; the entries themselves stay in
        /// the dictionary.
        /// </summary>
        public static void ResetBlockingDisplayCageGraphics()
        {
            foreach (BlockingDisplay bd in blockingToDisplay.Values)
                bd.DisposeCageGraphics();
        }

        /// <summary>
        /// Keyed by the master blocking. On a hit, the stored body and block mesh are replaced when
        /// they differ from the current ones, and the display is validated on every call.
        /// </summary>
        public static BlockingDisplay GetBlockingDisplay(IBlocking blocking)
        {
            IBlocking master = blocking.GetMaster();
            IMelmedexBlockMesh melmedexBlockMesh = blocking.GetBlockMesh();
            BlockingDisplay display;
            if (!blockingToDisplay.TryGetValue(master, out display))
            {
                display = new BlockingDisplay();
                display.melmedexBlockMesh = melmedexBlockMesh;
                display.body = master;
                blockingToDisplay.Add(master, display);
            }
            else
            {
                if (display.body != master)
                    display.body = master;
                if (display.melmedexBlockMesh != melmedexBlockMesh)
                    display.melmedexBlockMesh = melmedexBlockMesh;
            }
            display.Validate();
            return display;
        }
        #region ColorMaterialTextures

        /// <summary>
        /// Keys are gathered first and removed after the loop, so the dictionary is not changed
        /// while it is enumerated.
        /// </summary>
        static void UpdateColorMaterialTextures()
        {
            List<string> removeList = new List<string>();
            foreach (KeyValuePair<string, ColorMaterialAndTexture> kvp in colorMaterialToTexture)
            {
                if (kvp.Value.ColorMaterial.UsageCount == 0)
                {
                    if (kvp.Value.Texture != null)
                        kvp.Value.Texture.Dispose();
                    removeList.Add(kvp.Key);
                }
            }
            foreach (string k in removeList)
                colorMaterialToTexture.Remove(k);
        }

        /// <summary>
        /// Resolves the path with the same rules as GetFullPathToTexture; a null path, as when
        /// TexturesPath is null, makes File.Exists return false.
        /// </summary>
        public static bool PathToTextureExists(IColorMaterial material)
        {
            String textureFile = null;

            if (material is IKeyShotMaterial)
            {
                if (KeyShot.TexturesPath != null)
                {
                    // Searches TexturesPath and its subfolders using TextureFile as the search
                    // pattern. The first hit is used only when MajorVersion is above 4; otherwise
                    // the file name is appended to TexturesPath by plain concatenation, so that
                    // path needs a trailing separator.
                    var foundFiles = Directory.GetFiles(KeyShot.TexturesPath, material.TextureFile, System.IO.SearchOption.AllDirectories);

                    if (foundFiles.Length > 0 && KeyShot.MajorVersion > 4)
                        textureFile = foundFiles.ElementAt(0);
                    else
                        textureFile = KeyShot.TexturesPath + Path.GetFileName(material.TextureFile);
                }
            }
            else
            {
                textureFile = material.TextureFile;
            }

            return File.Exists(textureFile);
        }

        /// <summary>
        /// Returns null for an IKeyShotMaterial when TexturesPath is null; other materials return
        /// their TextureFile unchanged.
        /// </summary>
        public static string GetFullPathToTexture(IColorMaterial material)
        {
            String textureFile = null;

            if (material is IKeyShotMaterial)
            {
                if (KeyShot.TexturesPath != null)
                {
                    var foundFiles = Directory.GetFiles(KeyShot.TexturesPath, material.TextureFile, System.IO.SearchOption.AllDirectories);

                    if (foundFiles.Length > 0 && KeyShot.MajorVersion > 4)
                        textureFile = foundFiles.ElementAt(0);
                    else
                        textureFile = KeyShot.TexturesPath + Path.GetFileName(material.TextureFile);
                }
            }
            else
            {
                textureFile = material.TextureFile;
            }

            return (textureFile);
        }

        /// <summary>
        /// Textures are cached by the TextureFile string, so materials naming the same file share
        /// one texture. A missing or disposed cached texture is reloaded from the resolved path,
        /// and the new entry replaces the old one under that key.
        /// </summary>
        public static bool TryGetColormaterialTexture(IColorMaterial colorMaterial, out Texture texture)
        {
            string key = colorMaterial.TextureFile;
            ColorMaterialAndTexture cmAndTexture;
            if (colorMaterialToTexture.TryGetValue(key, out cmAndTexture) && !cmAndTexture.Texture.IsDisposed)
                texture = cmAndTexture.Texture;
            else
            {
                string fileName = GetFullPathToTexture(colorMaterial);
                if (fileName != null && File.Exists(fileName))
                {
                    using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        int size = (int)stream.Length;
                        byte[] data = new byte[size];
                        stream.Read(data, 0, size);
                        // Built without colour keys, unlike reference-image textures.
                        texture = CreateTexture(data, (int[])null, false);
                        colorMaterialToTexture[key] = new ColorMaterialAndTexture(colorMaterial, texture);
                    }
                }
                else
                    texture = null;
            }

            return texture != null;
        }


        /// <summary>
        /// Reloads the texture of an existing cache entry into that same entry. For
        /// IKeyShotMaterial materials, the file name is joined to TexturesPath with Path.Combine.
        /// Otherwise only the file name part is used, so the file is looked up relative to the
        /// current directory. Returns false when no file is found.
        /// </summary>
        internal static bool TryRestoreMaterialTexture(ColorMaterialAndTexture cmt)
        {
            bool success = false;

            string fileName;

            if (KeyShot.TexturesPath != null && cmt.ColorMaterial is IKeyShotMaterial)
            {
                fileName = Path.Combine(KeyShot.TexturesPath, Path.GetFileName(cmt.ColorMaterial.TextureFile));
            }
            else
            {
                fileName = Path.GetFileName(cmt.ColorMaterial.TextureFile);
            }

            if (File.Exists(fileName))
            {

                DxWrapper.Usage usage = 0;
                DxWrapper.Format format = DxWrapper.Format.A8R8G8B8;
                int colorKey = -1;
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    int size = (int)stream.Length;
                    byte[] data = new byte[size];
                    stream.Read(data, 0, size);
                    // Unlike TryGetColormaterialTexture, this calls the device directly with a
                    // fixed A8R8G8B8 format and default filters.
                    cmt.Texture = Gx.Device.CreateTexture(data, -1, -1, colorKey, usage, format, Filter.Default, Filter.Default, 0, true);
                    success = true;
                }
            }
            return success;
        }

        #endregion


        #region Public Accessor Methods and Propertys



        public static DirectShow.DirectShow DirectShow
        {
            get { return directShow; }
        }

        /// <summary>
        /// True from the first OnException that stored its exception onward.
        /// </summary>
        public static bool IsException
        {
            get { return Exception != null; }
        }
        #endregion


        #region Events


        /// <summary>
        /// Turns off the performance report on every call. Only the first failure, and only while
        /// graphics are not suspended, does the rest: it tells host windows, destroys the device,
        /// purges undo for every document, drops the display caches, traces the error, forces a
        /// collection and asks each scene to redraw.
        /// </summary>
        internal static void OnException(Exception e)
        {
            showPerformanceReport = false;
            // Once Exception is set, later failures skip the teardown, so only the first exception
            // is recorded.
            if (Exception == null && !Session.Current.GraphicsSuspended)
            {
                Exception = e;
                try
                {
                    foreach (IHostWindow window in hostWindows.Keys)
                        window.OnException();
                    // Read before the helper is disposed, so the traced memory size reflects the
                    // state before teardown.
                    long memSize = D3DHelper.MemSize;
                    if (d3dHelper != null)
                    {
                        d3dHelper.Dispose();
                        d3dHelper = null;
                    }
                    graphicsDevice.DestroyDevice();
                    // Passing null purges undo history for every document, not just one.
                    UndoManagerBase.Instance.Purge((IDocument)null);
                    foreach (IBodyDisplay display in nominalBodyToDisplay.Values)
                        display.Dispose();
                    nominalBodyToDisplay.Clear();
                    foreach (BodyDisplay display in IncompleteBodyDisplays.Values)
                        display.Dispose();
                    // IncompleteBodyDisplays is replaced by a new instance rather than cleared.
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
                    environmentTextures.Clear();
                    RenderSketchItem.CleanupSketchDisplays(false);
                    CleanupDatumDisplays(null);

                    // The error is traced after the caches are dropped: message, inner message if
                    // any, stack trace and the memory size read earlier.
                    Trace.WriteLine("\n<Critical error>");
                    Trace.WriteLine(e.Message);
                    if (e.InnerException != null)
                        Trace.WriteLine(e.InnerException.Message);
                    Trace.WriteLine(e.StackTrace);
                    Trace.WriteLine(memSize);
                    Trace.WriteLine("</Critical error>\n");
                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                    // Each scene gets a RedrawMsc update after the device and caches are gone.
                    foreach (GraphicsScene scene in graphicsScenes.Values)
                        scene.UpdateScene(UpdateSceneType.RedrawMsc);
                }
                catch
                {
                    // this exception handler should never fail
                }
            }
        }
        #endregion
    }
}
