/*
 * Keeps the static registry of graphics scenes and the host windows that show them, holds the
 * shared tessellation settings, and loads faceted body data into display objects. The facet
 * loaders parse a XAML stream, a temporary binary stream or a versioned binary stream. They store
 * each parsed BodyDisplay in the static IncompleteBodyDisplays table, keyed by document and object
 * id, and TryGetIncompleteBodyDisplay later reads from that table. The XAML and temporary loaders
 * first collect bodies, colors and transforms by file index. CreateOblaLioObjects then turns each
 * body into a lightweight display, a mesh or solid bodies, according to the load option. Scene add
 * and remove calls keep a per-window count of non-loupe scenes, and a window stays registered only
 * while that count is above zero.
 */
#region Using directives

using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

using Color = System.Drawing.Color;

#endregion

namespace OblaLio.UserInterface
{

    public partial class GraphicsSceneContext : DisposableWithNotify, IGraphicsSceneContext, ISheetMetalTextEvent, IBodyFacetingProxy, IVisualDebug
    {
        #region Graphics Device
        //================================================================

        public static void UpdateAllScenes(UpdateSceneType updateSceneType, bool clearRenderList, bool now = false)
        {
            // Loops over the live scene dictionary, so UpdateScene must not add or remove scenes
            // during this loop; changing a Dictionary while enumerating it throws.
            foreach (GraphicsScene scene in graphicsScenes.Values)
            {
                scene.UpdateScene(updateSceneType, clearRenderList, now);
            }
        }
        /// <summary>
        /// Shared by every scene, because this and the other settings in this region are static
        /// rather than per instance.
        /// </summary>
        public static GraphicsDevice GraphicsDevice
        {
            get { return graphicsDevice; }
        }

        /// <summary>
        /// Read-only here; the only way to change it is SetTessellationQuality, which also raises
        /// TessellationQualityChanged.
        /// </summary>
        public static int TessellationQuality
        {
            get { return tessellationQuality; }
        }

        public static bool IncrementalTessellation
        {
            get { return incrementalTessellation; }
            set { incrementalTessellation = value; }
        }

        /// <summary>
        /// When true, the next SetTessellationQuality call retessellates every body even if the
        /// quality is unchanged; a successful rebuild resets this flag to false.
        /// </summary>
        public static bool ForceRetessellation
        {
            get { return forceRetessellation; }
            set { forceRetessellation = value; }
        }

        /// <summary>
        /// This flag and the three below are set to true together, and only after a forced
        /// retessellation finishes without an exception.
        /// </summary>
        public static bool OneTessellationQuality
        {
            get { return oneTessellationQuality; }
        }
        public static bool OneSurfaceDeviation
        {
            get { return oneSurfaceDeviation; }
        }

        public static bool OneNormalDeviation
        {
            get { return oneNormalDeviation; }
        }

        public static bool OneMaxEdgeLength
        {
            get { return oneMaxEdgeLength; }
        }
        /// <summary>
        /// Raised with the GraphicsSceneContext type as sender, because the event is static and
        /// there is no instance to pass.
        /// </summary>
        public static event EventHandler TessellationQualityChanged;

        /// <summary>
        /// Stores the new quality; bodies are only rebuilt when forceRetessellation is set,
        /// otherwise only the event fires. For example, going from quality 2 to 3 without the force
        /// flag stores 3 and raises the event, while calling again with 3 and the force flag set
        /// rebuilds all bodies without raising the event.
        /// </summary>
        public static void SetTessellationQuality(int quality)
        {
            int oldQuality = tessellationQuality;

            if (oldQuality != quality || forceRetessellation)
            {
                tessellationQuality = quality;

                // A plain quality change skips this block, so existing facets stay as they are
                // until some later forced rebuild.
                if (forceRetessellation)
                {
                    try
                    {
                        // Graphics stay suspended for the whole rebuild, so no scene draws while
                        // bodies are only partly refaceted.
                        using (Session.Current.SuspendGraphics())
                        {
                            if (nominalBodyToDisplay.Count > 0)
                            {
                                // Adds up the current per-face entries of all bodies and passes
                                // the total to BuildFaceting with the body list.
                                int numFaces = 0;
                                // A set, so a document that owns several bodies is marked modified
                                // once rather than once per body.
                                HashSet<IDocument> documents = new HashSet<IDocument>();
                                foreach (KeyValuePair<INominalBody, IBodyDisplay> entry in nominalBodyToDisplay)
                                {
                                    documents.Add(entry.Key.Context.Document);
                                    numFaces += ((IBodyFaceting)entry.Value).PerFaceInfo.Count;
                                }

                                // Rebuilds all registered bodies at the requested quality in a
                                // single call before any window or scene is refreshed.
                                BuildFaceting(nominalBodyToDisplay.Values, numFaces, quality, true, true);

                                foreach (IDocument document in documents)
                                {
                                    document.SetModified();
                                }
                            }

                            // Render lists and body sections are built from the old facets, so
                            // each host window drops and rebuilds them after the refaceting.
                            foreach (IHostWindow window in hostWindows.Keys)
                            {
                                window.ClearRenderList();
                                window.UpdateBodySections();
                            }

                            foreach (GraphicsScene scene in GraphicsScenes.Values)
                            {
                                // Display caches are reset before the full redraw so scenes pick
                                // up the new facets instead of cached geometry.
                                scene.ResetDisplays();
                                scene.UpdateScene(UpdateSceneType.RedrawAll, false, false);
                            }
                        }

                        // These state updates sit inside the try block after the rebuild, so if an
                        // exception is thrown the force flag stays set and a later call tries
                        // again.
                        oneTessellationQuality = true;
                        oneSurfaceDeviation = true;
                        oneNormalDeviation = true;
                        oneMaxEdgeLength = true;
                        forceRetessellation = false;
                    }
                    catch (Exception ex)
                    {
                        // The exception goes to OnException instead of propagating, so the caller
                        // continues and the event check below still runs.
                        OnException(ex);
                    }
                }
            }

            // Compares against the value captured on entry, so a forced rebuild at the same
            // quality raises no event.
            if (oldQuality != quality)
            {
                // Copies the delegate to a local before the null check, so a handler removed on
                // another thread between check and call cannot cause a null invocation.
                EventHandler e = TessellationQualityChanged;
                if (e != null)
                {
                    e(typeof(GraphicsSceneContext), EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Does nothing when the setting already matches; when resetScenes is false only the flag
        /// changes, and existing facets stay until something rebuilds them.
        /// </summary>
        public static void SetIncrementalTessellation(bool incremental, bool resetScenes)
        {
            if (IncrementalTessellation != incremental)
            {
                IncrementalTessellation = incremental;

                if (resetScenes)
                {
                    // this toggle can be time consuming if there are complex bodies.
                    using (new SetWaitCursor(false))
                    {
                        HashSet<IDocument> documents = new HashSet<IDocument>();
                        foreach (KeyValuePair<INominalBody, IBodyDisplay> entry in nominalBodyToDisplay)
                        {
                            // Rebuilds each body's faceting without forcing it and with quality
                            // -1, the same arguments for every body, so that body displays pick up
                            // the new incremental setting.
                            entry.Value.BuildBodyFaceting(/*force:*/false, /*quality:*/-1, 0.0, null);
                            documents.Add(entry.Key.Context.Document);
                        }

                        foreach (IDocument document in documents)
                        {
                            document.SetModified();
                        }

                        foreach (GraphicsScene scene in GraphicsScenes.Values)
                        {
                            // Clears render lists and redraws fully, because they still refer to
                            // faceting built under the old setting.
                            scene.UpdateScene(UpdateSceneType.RedrawAll, true, /*now:*/false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Read through the shared GraphicsDevice property, so it reflects the device that every
        /// scene uses.
        /// </summary>
        public static int AntiAliasing
        {
            get { return GraphicsDevice.AntiAliasing; }
        }
        public static int MultiSampleLevels
        {
            get { return DxWrapper.Gx.Device.MultiSampleLevels; }
        }
        /// <summary>
        /// Returns the live dictionary itself; a caller that adds to it directly skips the
        /// host-window counting and device notification done by AddScene.
        /// </summary>
        public static Dictionary<uint, GraphicsScene> GraphicsScenes
        {
            get { return graphicsScenes; }
        }
        /// <summary>
        /// A live view of the dictionary keys, so it changes as scenes are added and removed.
        /// </summary>
        public static ICollection<IHostWindow> HostWindows
        {
            get
            {
                return hostWindows.Keys;
            }
        }
        /// <summary>
        /// SceneId must be unique: Dictionary.Add throws on a duplicate, before any window count or
        /// device notification happens.
        /// </summary>
        public static void AddScene(GraphicsScene scene)
        {
            graphicsScenes.Add(scene.SceneId, scene);
            // Loupe scenes are left out of the window count, so a window with only loupe scenes is
            // not listed in HostWindows.
            if (!scene.IsLoupe)
            {
                // Counts non-loupe scenes per host window; for example, a second scene in the same
                // window raises its count from 1 to 2.
                if (hostWindows.ContainsKey(scene.HostWindow))
                {
                    hostWindows[scene.HostWindow]++;
                }
                else
                {
                    hostWindows.Add(scene.HostWindow, 1);
                }
            }
            // The device is told about every scene, loupe or not, after the registry is updated.
            DxWrapper.Gx.Device.OnAddScene(scene.SceneId, scene.Handle);
        }
        /// <summary>
        /// Expects the scene to have been added earlier; for a non-loupe scene whose window has no
        /// count entry, the indexer throws KeyNotFoundException.
        /// </summary>
        public static void RemoveScene(GraphicsScene scene)
        {
            graphicsScenes.Remove(scene.SceneId);
            if (!scene.IsLoupe)
            {
                // Pre-decrements and compares, so the window is dropped only when its last
                // non-loupe scene goes; for example, a count of 2 becomes 1 and the window is
                // kept.
                if ((--hostWindows[scene.HostWindow]) == 0)
                {
                    hostWindows.Remove(scene.HostWindow);
                    if (sharedTopologyContexts != null)
                    {
                        // Once a window has no scenes left, the shared topology context of its
                        // document's evaluation context is dropped too, so it is not kept for a
                        // document that nothing shows.
                        IEvalContext context = DocManager.Instance.GetContext(scene.HostWindow.Document);
                        sharedTopologyContexts.Remove(context);
                    }
                }
            }
            // Clears the active scene so it never refers to a scene that has been removed from the
            // registry.
            if (activeScene == scene)
            {
                activeScene = null;
            }
            DxWrapper.Gx.Device.OnRemoveScene(scene.SceneId);
        }
        /// <summary>
        /// Returns null for an unknown id, because TryGetValue leaves the out value at its default.
        /// </summary>
        public static GraphicsScene TryGetScene(uint sceneId)
        {
            GraphicsScene scene;
            graphicsScenes.TryGetValue(sceneId, out scene);
            return scene;
        }

        //================================================================
        #endregion

        #region Facets Streaming
        //================================================================

        public static void BuildBodyDisplayList(IDocument document, IEnumerable<IList<FaceVertex>> vertices, IList<LightWeightBodyInfo> bodyDisplayList)
        {
            // Ids continue from the list's current length, so new bodies do not reuse ids already
            // in the list. For example, with 2 entries already present and vertex lists of 6, 4
            // and 3 vertices, the 4-vertex list is skipped and the others get minor ids 3 and 4.
            int id = bodyDisplayList.Count;
            foreach (IList<FaceVertex> faceVertices in vertices)
            {
                // Only non-empty lists whose length is a multiple of three are read, since each
                // triangle takes three vertices; a rejected list does not use up an id.
                if (faceVertices != null && faceVertices.Count > 0 && (faceVertices.Count % 3) == 0)
                {
                    // The id is incremented before ReadFacets, so a list that fails to read still
                    // uses up its id and leaves a gap.
                    ObjectId bodyId = new ObjectId(0, ++id);
                    TargetId<ObjectId> bodyTargetId = new TargetId<ObjectId>(document, bodyId);

                    BodyDisplay display = BodyDisplay.CreateBodyDisplay(/*triangleOption:*/false);
                    if (display.ReadFacets(faceVertices))
                    {
                        // The indexer replaces any display already stored under the same document
                        // and id.
                        IncompleteBodyDisplays[bodyTargetId] = display;

                        if (bodyDisplayList != null)
                        {
                            // Lightweight entries from raw vertices always get gray, shaded,
                            // solid-type display settings, because the vertex lists carry no
                            // color.
                            bodyDisplayList.Add(new LightWeightBodyInfo(display, bodyId, DesignBodyType.Solid, Color.Gray, FillStyle.Shaded));
                        }
                    }
                }
            }
        }

        public static void LoadBodyDisplayList(IDocument doc, IPart part, bool visibility, IList<LightWeightBodyInfo> bodyDisplayList)
        {
            // With no bodies there is nothing to render, so no render list is created and any
            // stored one stays as it is.
            if (bodyDisplayList.Count == 0)
            {
                return;
            }

            RenderListIncomplete renderListIncomplete = new RenderListIncomplete(doc);
            renderListIncomplete.BuildRenderList(part, EmptyArray<IComponent>.Default, visibility, bodyDisplayList);

            // Keyed by the document with an empty persistent id, so each document holds one
            // incomplete render list and a later call replaces it.
            TargetId<PersistentId> renderListTargetId = new TargetId<PersistentId>(doc, PersistentId.Empty);
            RenderListsIncomplete[renderListTargetId] = renderListIncomplete;
        }
        public static IXamlWriter GetXamlWriter(IPart rootPart, GraphicsScene view, IAbstractView abstractView)
        {
            return new XamlWriter(rootPart, view, abstractView);
        }
        /// <summary>
        /// bin and incremental are passed through unchanged to the FacetsWriter constructor.
        /// </summary>
        public static IFacetsWriter GetFacetsWriter(FacetsWriterType type, ICollection<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> bodyDisplays, bool bin, bool incremental)
        {
            return new FacetsWriter(type, bodyDisplays, bin, incremental);
        }
        public static void LoadFacetsXaml(XmlReader reader, IDocument document, IList<LightWeightBodyInfo> bodyDisplayList, Color defaultBodyColor)
                {
            // Lightweight loading with no design context or master part; the Lightweight branch of
            // CreateOblaLioObjects uses neither.
            LoadFacetsXaml(reader, document, bodyDisplayList, defaultBodyColor, null, null, LoadXamlOption.Lightweight, false);
        }
        /// <summary>
        /// Turns the parsed bodies into objects according to option, looking up color and transform
        /// by the same file index as the body. An index with no color entry falls back to
        /// defaultBodyColor, and one with no transform entry uses the identity matrix.
        /// </summary>
        private static bool CreateOblaLioObjects(IDocument document, IList<LightWeightBodyInfo> bodyDisplayList, Color defaultBodyColor,
            IDesignContext designContext, IPart masterPart, LoadXamlOption option, bool mergeFaces,
            IDictionary<int, Pair<TargetId<ObjectId>, BodyDisplay>> bodies,
            IDictionary<int, Color> colors,
            IDictionary<int, Matrix> matrixs)
        {
            foreach (var body in bodies)
            {
                int index = body.Key;
                Matrix transform = Matrix.Identity;
                Color color = defaultBodyColor;
                if (matrixs != null && matrixs.ContainsKey(index)) transform = matrixs[index];
                if (colors != null && colors.ContainsKey(index)) color = colors[index];
                // Lightweight mode keeps the parsed display as it is and registers it under the
                // body id read from the stream.
                if (option == LoadXamlOption.Lightweight)
                {
                    TargetId<ObjectId> bodyTargetId = body.Value.First;
                    BodyDisplay display = body.Value.Second;

                    IncompleteBodyDisplays[bodyTargetId] = display;

                    if (bodyDisplayList != null)
                    {
                        bodyDisplayList.Add(new LightWeightBodyInfo(display, bodyTargetId.Id, DesignBodyType.Solid, color, FillStyle.Shaded));
                    }
                }
                else
                {
                    BodyDisplay body0 = body.Value.Second;
                    // The same fixed edge-length value is passed to both the connected-mesh
                    // builder and the solid builder below.
                    double maxEdgeLength = 1.0;

                    // Positions are walked with the identity matrix, so the stored transform is
                    // applied only to the mesh created below and never to the points themselves.
                    Point3D[] positions = (body0.WalkPositions(Matrix.Identity, true).ToList()).ToArray();

                    if (option == LoadXamlOption.ConnectedMesh)
                    {
                        // If no connected mesh can be built, the body is skipped and no mesh
                        // object is created for it.
                        ConnectedMesh connectedMesh = ConnectedMesh.Create(positions, maxEdgeLength, null, null);
                        if (connectedMesh != null)
                        {
                            // The new mesh object is created in masterPart, so this option and the
                            // two after it need a non-null master part.
                            IMesh mesh = Mesh.Create(masterPart, transform);
                            // Color.Empty means no color was set, so the mesh keeps its default
                            // appearance.
                            if (color != Color.Empty) AppearanceHelper.SetColor(mesh, color, null);
                            // Registered under the new mesh's id rather than the id from the
                            // stream, so lookups must use the id of the created mesh.
                            TargetId<ObjectId> meshTargetId = new TargetId<ObjectId>(document, mesh.Id);
                            BodyDisplay display = BodyDisplay.CreateBodyDisplay(mesh, connectedMesh);
                            IncompleteBodyDisplays[meshTargetId] = display;

                            if (bodyDisplayList != null)
                            {
                                bodyDisplayList.Add(new LightWeightBodyInfo(display, mesh.Id, DesignBodyType.Solid, color, FillStyle.Shaded));
                            }
                        }
                    }
                    else if (option == LoadXamlOption.GraphicsOnly)
                    {
                        // Re-reads the parsed facets as per-facet vertices into a new display; an
                        // empty result creates no mesh at all.
                        IList<FaceVertex> faceVertices = (body0.WalkVerticesPerFacet().ToList());

                        if (faceVertices.Count != 0)
                        {
                            IMesh mesh = Mesh.Create(masterPart, transform);

                            if (color != Color.Empty) AppearanceHelper.SetColor(mesh, color, null);
                            TargetId<ObjectId> meshTargetId = new TargetId<ObjectId>(document, mesh.Id);

                            BodyDisplay display = BodyDisplay.CreateBodyDisplay(/*triangleOption:*/false);
                            if (display.ReadFacets(faceVertices))
                            {
                                IncompleteBodyDisplays[meshTargetId] = display;

                                if (bodyDisplayList != null)
                                {
                                    bodyDisplayList.Add(new LightWeightBodyInfo(display, mesh.Id, DesignBodyType.Solid, color, FillStyle.Shaded));
                                }
                            }
                        }
                    }
                    else if (option == LoadXamlOption.Solid)
                    {
                        IBodyRendering[] bodyRenderings;
                        // The modeler may return several solids from one facet set, and each
                        // becomes its own nominal body in masterPart.
                        ISolidBody[] solids = DefaultModeler.Modeler.CreateSolidFromFacets(positions, maxEdgeLength, mergeFaces, null, out bodyRenderings);
                        if (solids != null)
                        {
                            for (int i = 0; i < solids.Length; ++i)
                            {
                                INominalBody nominalBody = NominalBody.Create(masterPart, solids[i]);
                                // Uses designContext, so Solid loading needs a non-null design
                                // context as well as a master part.
                                NominalBody.CreatePresentation(designContext, nominalBody);

                                if (color != Color.Empty) AppearanceHelper.SetColor(nominalBody, color, null);
                                // Displays built from the modeler's renderings go into
                                // nominalBodyToDisplay rather than IncompleteBodyDisplays, so they
                                // take part in later retessellation.
                                if (bodyRenderings != null)
                                {
                                    // bodyRenderings is read at the same index as the solid, so
                                    // the two arrays are expected to line up one to one.
                                    BodyDisplay display = new BodyDisplay((IDesignBody)nominalBody, masterPart, bodyRenderings[i]);
                                    nominalBodyToDisplay.Add(nominalBody, display);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Reads, in order, a version header, a body count, then count body and mesh pairs, count
        /// materials and count transforms. If the version differs from xamlStreamVersion, nothing
        /// is loaded and no error is raised.
        /// </summary>
        public static void LoadFacetsXaml(XmlReader reader, IDocument document, IList<LightWeightBodyInfo> bodyDisplayList, Color defaultBodyColor, IDesignContext designContext, IPart masterPart, LoadXamlOption option, bool mergeFaces)
        {
            bool error = false;
            try
            {
                // The first s:String element carries the version as its first attribute in the
                // form Version:number.
                reader.ReadToFollowing("s:String"); //Version
                if (reader.HasAttributes)
                {
                    string[] version = reader[0].Split(':');
                    if (version[0] == "Version" && XmlConvert.ToDouble(version[1]) == xamlStreamVersion)
                    {
                        // The element text must be Bodies followed by the count, split on the
                        // colon; any other shape loads nothing.
                        string[] bodies = reader.ReadString().Split(':');
                        if (bodies.Length == 2 && bodies[0] == "Bodies")
                        {
                            int count = XmlConvert.ToInt32(bodies[1]);
                            IDictionary<int, Pair<TargetId<ObjectId>, BodyDisplay>> dictionaryBodies = new Dictionary<int, Pair<TargetId<ObjectId>, BodyDisplay>>();
                            IDictionary<int, Color> dictionaryColors = new Dictionary<int, Color>();
                            IDictionary<int, Matrix> dictionaryMatrixs = new Dictionary<int, Matrix>();

                            int i;
                            for (i = 0; i < count; ++i)
                            {
                                BodyDisplay display = BodyDisplay.CreateBodyDisplay(/*triangleOption:*/false);

                                // Each body starts with an s:String whose first attribute is
                                // Body:index:major:minor. For example, Body:3:0:7 gives file index
                                // 3 and object id (0, 7).
                                reader.ReadToFollowing("s:String"); //Body:
                                bodies = reader[0].Split(':');
                                if (bodies[0] == "Body")
                                {
                                    int index = XmlConvert.ToInt32(bodies[1]);
                                    int bodyIdMajor = XmlConvert.ToInt32(bodies[2]);
                                    int bodyIdMinor = XmlConvert.ToInt32(bodies[3]);
                                    ObjectId bodyId = new ObjectId(bodyIdMajor, bodyIdMinor);
                                    TargetId<ObjectId> bodyTargetId = new TargetId<ObjectId>(document, bodyId);
                                    // The element text holds facet data that ReadFacets combines
                                    // with the mesh attributes read below.
                                    string facetsString = reader.ReadString();
                                    // The following MeshGeometry3D must have Mesh first among its
                                    // attributes, then positions, facets and indices as its second
                                    // to fourth attributes.
                                    reader.ReadToFollowing("MeshGeometry3D"); //Mesh:
                                    bodies = reader[0].Split(':');
                                    if (bodies[0] == "Mesh")
                                    {
                                        string positions = reader[1];
                                        string facets = reader[2];
                                        string indices = reader[3];
                                        // A body whose facets fail to read is disposed and
                                        // skipped, but the loop counter still advances, so this
                                        // alone does not stop the loop early.
                                        if (!display.ReadFacets(facetsString, positions, facets, indices))
                                        {
                                            display.Dispose();
                                            continue;
                                        }

                                        // A repeated index makes Dictionary.Add throw an
                                        // ArgumentException, which the generic catch below
                                        // rethrows.
                                        dictionaryBodies.Add(index, new Pair<TargetId<ObjectId>, BodyDisplay>(bodyTargetId, display));
                                    }
                                    else
                                    {
                                        error = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    error = true;
                                    break;
                                }
                            }
                            // i stays below count only when a break ended the loop because an
                            // element had the wrong tag.
                            if(i < count)
                            {
                                error = true;
                            }
                            // Expects one material per body, even if some bodies were skipped;
                            // running out of DiffuseMaterial elements ends this loop early.
                            for (int j = 0; j < count; ++j)
                            {
                                bool m = reader.ReadToFollowing("DiffuseMaterial");
                                if (m)
                                {
                                    bodies = reader[0].Split(':');
                                    if (bodies[0] == "Material" || bodies[0] == "Fill")
                                    {
                                        int index = XmlConvert.ToInt32(bodies[1]);
                                        // The second attribute is a hex color with a leading #,
                                        // parsed as one ARGB integer. For example, #FF808080 gives
                                        // alpha 255 and red, green and blue of 128 each.
                                        Color color = Color.FromArgb(int.Parse(reader[1].TrimStart('#'), System.Globalization.NumberStyles.HexNumber));
                                        dictionaryColors.Add(index, color);
                                    }
                                    else
                                    {
                                        error = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    error = true;
                                    break;
                                }
                            }
                            for (int k = 0; k < count; ++k)
                            {
                                // Expects one MatrixTransform3D per body; a missing element ends
                                // the loop and the remaining bodies get the identity transform.
                                bool m = reader.ReadToFollowing("MatrixTransform3D");
                                if (m)
                                {
                                    bodies = reader[0].Split(':');
                                    if (bodies[0] == "Transform")
                                    {
                                        int index = XmlConvert.ToInt32(bodies[1]);
                                        string[] values = reader[1].Split(',');
                                        double[] v = new double[16];
                                        // More than 16 values cannot fit the 4 by 4 matrix, so the
                                        // loop stops there; fewer values leave the remaining slots
                                        // at zero.
                                        if (values.Length > v.Length)
                                        {
                                            error = true;
                                            break;
                                        }
                                        for (int ri = 0; ri < values.Length; ++ri)
                                        {
                                            // Invariant culture, so decimal points in the file
                                            // parse the same way under any system locale.
                                            v[ri] = Double.Parse(values[ri], NumberStyles.Float, CultureInfo.InvariantCulture);
                                        }
                                        Matrix transform = Matrix.Create(v);
                                        dictionaryMatrixs.Add(index, transform);
                                    }
                                    else
                                    {
                                        error = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    error = true;
                                    break;
                                }
                            }


                            // Runs even after an early break, using whatever bodies, colors and
                            // transforms were collected up to that point.
                            CreateOblaLioObjects(document, bodyDisplayList, defaultBodyColor, designContext, masterPart, option, mergeFaces, dictionaryBodies, dictionaryColors, dictionaryMatrixs);
                        }
                        else
                        {
                            error = true;
                        }
                    }
                }
            }
            catch (ArgumentOutOfRangeException e)
            {
                Trace.WriteLine(e);
                error = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lightweight loading with no design context or master part, the same defaults as the XAML
        /// overload.
        /// </summary>
        public static void LoadFacetsTmp(BinaryReader reader, IDocument document, IList<LightWeightBodyInfo> bodyDisplayList, Color defaultBodyColor)
        {
            LoadFacetsTmp(reader, document, bodyDisplayList, defaultBodyColor, null, null, LoadXamlOption.Lightweight, false);
        }

        /// <summary>
        /// Reads a 16-byte signature, a version and a count, then for each body a color, a flag and
        /// its facets. The stream carries no transforms, so every body is placed with the identity
        /// matrix.
        /// </summary>
        public static void LoadFacetsTmp(BinaryReader reader, IDocument document, IList<LightWeightBodyInfo> bodyDisplayList, Color defaultBodyColor, IDesignContext designContext, IPart masterPart, LoadXamlOption option, bool mergeFaces )
        {

            IDictionary<int, Color> dictionaryColors = new Dictionary<int, Color>();
            IDictionary<int, Pair<TargetId<ObjectId>, BodyDisplay>> dictionaryBodies = new Dictionary<int, Pair<TargetId<ObjectId>, BodyDisplay>>();
            reader.ReadBytes(16); //Signature
            int version = reader.ReadInt32();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                BodyDisplay display = BodyDisplay.CreateBodyDisplay(/*triangleOption:*/false);
                // Color and flag are read before the facets for every body, so the stream stays in
                // step even when that body's facets fail.
                int color = reader.ReadInt32();
                bool dynamic = reader.ReadBoolean();
                // Ids are assigned from position, so the third body gets object id (0, 3) whatever
                // the stream holds.
                ObjectId bodyId = new ObjectId(0, i+1);
                TargetId<ObjectId> bodyTargetId = new TargetId<ObjectId>(document, bodyId);
                if (display.ReadFacets(reader))
                {
                    dictionaryBodies.Add(i, new Pair<TargetId<ObjectId>, BodyDisplay>(bodyTargetId, display));
                    // Every kept body gets a color from the stream, so defaultBodyColor is not
                    // used on this path.
                    dictionaryColors.Add(i, Color.FromArgb(color));
                }
                else
                {
                    display.Dispose();
                }
            }
            CreateOblaLioObjects(document, bodyDisplayList, defaultBodyColor, designContext, masterPart, option, mergeFaces, dictionaryBodies, dictionaryColors, null);
        }

        internal static void LoadFacetsBin(Stream stream, IDocument document)
        {
            // Reads through a 256 KB buffer; disposing the reader at the end of the block follows
            // its using statement.
            using (BinaryStreamReader reader = new BinaryStreamReader(stream, 1 << 18 /*256KB*/))
            {
                Pair<int, int> streamGuid = new Pair<int, int>(reader.ReadInt32(), reader.ReadInt32());
                // A stream whose two leading integers do not match FacetsBinStreamId is ignored
                // without an error.
                if (streamGuid.First != FacetsBinStreamId.First || streamGuid.Second != FacetsBinStreamId.Second)
                    return;

                int streamVersion = reader.ReadInt32();
                // Picks the body reader by stream version; an unknown version reads nothing more
                // and loads nothing.
                if (streamVersion == FacetsBinStreamVersion1)
                {
                    LoadFacetsBinV1(reader, document);
                }
                else if (streamVersion == FacetsBinStreamVersion2)
                {
                    LoadFacetsBinV2(reader, document);
                }
                else if (streamVersion == FacetsBinStreamVersion3)
                {
                    LoadFacetsBinV3(reader, document);
                }
                else if (streamVersion == FacetsBinStreamVersion4)
                {
                    // Version 4 streams use the same reader as version 3.
                    LoadFacetsBinV3(reader, document);
                }
            }
        }

        /// <summary>
        /// Reads a count, then one body record per display with the version 1 layout; each display
        /// is stored under the object id read from its record.
        /// </summary>
        internal static void LoadFacetsBinV1(BinaryStreamReader reader, IDocument document)
        {
            BodyDisplay[] displays = null;
            try
            {
                int displayCount = reader.ReadInt32();
                // A zero or negative count loads nothing and leaves the table unchanged.
                if (displayCount > 0)
                {
                    displays = new BodyDisplay[displayCount];
                    for (int i = 0; i < displayCount; ++i)
                    {

                        BodyDisplay display = displays[i] = BodyDisplay.CreateBodyDisplay(/*triangleOption:*/true);
                        ObjectId objectId = display.ReadBodyInfoV1(reader);
                        TargetId<ObjectId> bodyTargetId = new TargetId<ObjectId>(document, objectId);
                        IncompleteBodyDisplays[bodyTargetId] = display;
                    }
                    // Clearing the array on success means the catch block has nothing to dispose
                    // for a completed load.
                    displays = null;
                }
            }
            catch (Exception ex)
            {
                // Only out of memory triggers cleanup: displays created so far are disposed and a
                // full forced collection runs before the error is logged and rethrown. Other
                // exceptions are logged and rethrown with no disposal.
                if (ex is System.OutOfMemoryException)
                {
                    if (displays != null)
                    {
                        foreach (BodyDisplay display in displays)
                        {
                            if (display != null)
                            {
                                display.Dispose();
                            }
                        }
                    }

                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                }
                displays = null;
                DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(ex));
                throw ex;
            }
        }

        /// <summary>
        /// Same flow as the version 1 reader, but each record is read with the version 2 layout.
        /// </summary>
        internal static void LoadFacetsBinV2(BinaryStreamReader reader, IDocument document)
        {
            BodyDisplay[] displays = null;
            try
            {
                int displayCount = reader.ReadInt32();
                if (displayCount > 0)
                {
                    displays = new BodyDisplay[displayCount];
                    for (int i = 0; i < displayCount; ++i)
                    {

                        BodyDisplay display = displays[i] = BodyDisplay.CreateBodyDisplay(/*triangleOption:*/true);

                        ObjectId objectId = display.ReadBodyInfoV2(reader);

                        // reading body properties
                        TargetId<ObjectId> bodyTargetId = new TargetId<ObjectId>(document, objectId);
                        // A later record with the same document and id replaces the earlier
                        // display in the table.
                        IncompleteBodyDisplays[bodyTargetId] = display;
                    }

                    // finished successfully
                    displays = null;
                }
            }
            catch (Exception ex)
            {
                // Same out-of-memory cleanup as the version 1 reader: dispose the partly built
                // displays and force a full collection before rethrowing.
                if (ex is System.OutOfMemoryException)
                {
                    if (displays != null)
                    {
                        foreach (BodyDisplay display in displays)
                        {
                            if (display != null)
                            {
                                display.Dispose();
                            }
                        }
                    }

                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                }

                displays = null;

                DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(ex));
                throw ex;
            }
        }

        /// <summary>
        /// Each record starts with flag bits and a body id; a record flagged as a clone copies an
        /// earlier body's display instead of carrying its own facets.
        /// </summary>
        internal static void LoadFacetsBinV3(BinaryStreamReader reader, IDocument document)
        {
            BodyDisplay[] displays = null;

            try
            {
                int displayCount = reader.ReadInt32();
                if (displayCount > 0)
                {
                    displays = new BodyDisplay[displayCount];

                    for (int index = 0; index < displayCount; ++index)
                    {

                        int bits = reader.ReadInt32();
                        int bodyIdMajor = reader.ReadInt32();
                        int bodyIdMinor = reader.ReadInt32();
                        // Major ids must be zero or more and minor ids at least 1; anything else
                        // aborts the whole load with an exception.
                        if (bodyIdMajor < 0 || bodyIdMinor <= 0)
                        {
                            throw new Exception("Invalid file format");
                        }
                        ObjectId bodyId = new ObjectId(bodyIdMajor, bodyIdMinor);
                        TargetId<ObjectId> bodyTargetId = new TargetId<ObjectId>(document, bodyId);

                        // A clone record carries a second id pair for the source body; that source
                        // must already be in the table, so it has to come earlier in the stream or
                        // from an earlier load.
                        if ((bits & ((int)FacetFileInfo.FacetBits.CloneId)) != 0)
                        {
                            bodyIdMajor = reader.ReadInt32();
                            bodyIdMinor = reader.ReadInt32();
                            if (bodyIdMajor < 0 || bodyIdMinor <= 0)
                            {
                                throw new Exception("Invalid file format");
                            }
                            TargetId<ObjectId> cloneTargetId = new TargetId<ObjectId>(document, new ObjectId(bodyIdMajor, bodyIdMinor));
                            BodyDisplay cloneDisplay;
                            if (IncompleteBodyDisplays.TryGetValue(cloneTargetId, out cloneDisplay))
                            {
                                BodyDisplay bodyDisplay;
                                // If the source is missing or the copy cannot be made, the clone
                                // gets no entry and loading continues with the next record.
                                if (cloneDisplay.TryCreateCopyToComplete(/*portion*/null, out bodyDisplay))
                                {
                                    IncompleteBodyDisplays[bodyTargetId] = bodyDisplay;
                                }
                            }
                        }
                        else
                        {
                            // Only records with their own facets take a slot in displays; clone
                            // slots stay null, which the cleanup loop below skips.
                            BodyDisplay display = displays[index] = BodyDisplay.CreateBodyDisplay(/*triangleOption:*/true);
                            display.ReadBodyInfoV3(bits, reader);

                            IncompleteBodyDisplays[bodyTargetId] = display;

                        }
                    }
                    // finished successfully
                    displays = null;
                }
            }
            catch (Exception ex)
            {
                // On out of memory, disposes the displays this call created and forces a full
                // collection before logging and rethrowing; copies made for clone records are not
                // in the array.
                if (ex is System.OutOfMemoryException)
                {
                    if (displays != null)
                    {
                        foreach (BodyDisplay display in displays)
                        {
                            if (display != null)
                            {
                                display.Dispose();
                            }
                        }
                    }

                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                }

                displays = null;

                DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(ex));
                throw ex;
            }
        }

        //=============================================================================
        #endregion

        public static bool TryGetIncompleteBodyDisplay(IDocument doc, ObjectId bodyId, out BodyDisplay bodyDisplay)
        {
            // Builds the same document and id key that the loaders use, so lookups match what they
            // stored; false means nothing was loaded for that body.
            TargetId<ObjectId> targetId = new TargetId<ObjectId>(doc, bodyId);
            return IncompleteBodyDisplays.TryGetValue(targetId, out bodyDisplay);
        }
    }
}
