/*
 * Imports AMF facet bodies into a part, rebuilds per-context shared topology display data for the
 * open host windows, and manages the boundary condition shape tables used while a special results
 * proxy is set. LoadAmfBodies picks one of three import paths from the user's AMF settings. Mesh
 * results go into IncompleteBodyDisplays and are then loaded as one batch, while solid results go
 * straight into nominalBodyToDisplay. UpdateSharedTopologyDisplays rebuilds
 * sharedTopologyContexts, which TryGetSharedTopo reads. The SpecialResultsProxy setter must run
 * with a non-null value before GetBcShapeId or GetBcShape is called, because only that setter
 * builds bcShapes and bcDisplayTypeToBcShapeId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DxWrapper;
using OblaLio;
using OblaLio.Api;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.SheetMetal;
using Renderer = OblaLio.Renderer;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// API not ready for public dissemination and subject to change
    /// </summary>
    public partial class GraphicsSceneContext : DisposableWithNotify, IGraphicsSceneContext, ISheetMetalTextEvent, IBodyFacetingProxy, IVisualDebug
    {
        /// <summary>
        /// Turns each imported body into part content, following the import type in the AMF file
        /// settings, and returns true only when every body succeeds. A failure on any body breaks
        /// out of the loop, leaving count below bodies.Count, so the method returns false and skips
        /// the batch load. Bodies built in earlier iterations are not undone here. An empty list
        /// returns true, because zero equals zero. lengthFactor scales the facet positions on all
        /// three paths.
        /// </summary>
        public static bool LoadAmfBodies(IList<Triple<IList<FaceVertex>, string, Color?>> bodies, IDocument document,
                                         IPart part, IDesignContext designContext, bool visibility, 
                                         IProgressTrackerTask progressTask, double lengthFactor)
        {
            // Stays false unless the count check after the loop passes.
            var result = false;
            // Collects display records from the two mesh paths so they can be loaded together once
            // all bodies succeed. The solid path never adds to it.
            var lwbList = new List<LightWeightBodyInfo>();
            // The import type is read once, so changing the setting during the import has no
            // effect on it. A value that matches none of the three branches leaves count
            // unchanged, so the method returns false.
            var choice = UserSettings.Default.FileSettings.Amf.ImportType;
            // Counts source bodies that finished, not created objects, so a solid body that splits
            // into several masters still adds only one.
            var count = 0;

            foreach (var b in bodies)
            {
                // Checked before each body, so an interruption stops the import between bodies and
                // throws rather than returning false.
                if (Session.Current.Interrupted)
                    throw new CommandInterruptedException(Properties.Resources.UserTermination);

                var data = b.First;
                var name = b.Second;
                var color = b.Third;
                // Keeps only the positions. The body and solid paths work from these, while the
                // graphics path scales the full vertices itself so it can keep the normals.
                var facePoints = data.ToArray(vt => vt.Position);

                if (choice == AmfInputOptions.LoadAsBodies)
                {
                    // Builds the connected facet mesh from the raw points and scales it by
                    // lengthFactor. A null result aborts the whole import.
                    var facetBody = ConnectedMesh.Create(facePoints, lengthFactor, null, null);
                    if (facetBody == null) break;
                    // The owning mesh object is placed at the identity matrix, because the facet
                    // data is already in model coordinates.
                    var sheetBody = Mesh.Create(part, Geometry.Matrix.Identity);
                    // Default color for this path is a transformed blue. A color carried by the
                    // file replaces it.
                    var c = ColorHsv.TransformColor(Color.Blue);
                    if (color != null) c = color.Value;
                    AppearanceHelper.SetColor(sheetBody, c);
                    if (!String.IsNullOrEmpty(name)) CaptionHelper.SetName(sheetBody, name);
                    var bodyId = sheetBody.Id;
                    // Keys the display by document and body id. The indexer assignment overwrites
                    // any display already stored under the same key instead of throwing.
                    var targetId = new TargetId<ObjectId>(document, bodyId);

                    var display = BodyDisplay.CreateBodyDisplay(sheetBody, facetBody);
                    IncompleteBodyDisplays[targetId] = display;
                    lwbList.Add(new LightWeightBodyInfo(display, bodyId, DesignBodyType.Facet, c, FillStyle.FilledUnconditional));
                    count++;
                }
                else if (choice == AmfInputOptions.LoadAsGraphicsEntities)
                {
                    var mesh = Mesh.Create(part, Geometry.Matrix.Identity);
                    // This path defaults to a neutral gray (150, 150, 150) rather than the blue
                    // used for plain bodies.
                    var c = Color.FromArgb(150, 150, 150);
                    if (color != null) c = color.Value;
                    AppearanceHelper.SetColor(mesh, c);
                    if (!String.IsNullOrEmpty(name)) CaptionHelper.SetName(mesh, name);
                    var bodyId = mesh.Id;
                    var targetId = new TargetId<ObjectId>(document, bodyId);

                    // Starts from an empty display that ReadFacets fills below, unlike the body
                    // path, which builds its display from a prepared facet mesh.
                    var display = BodyDisplay.CreateBodyDisplay(false);
                    // Only positions are scaled, because normals are directions. With lengthFactor
                    // 0.001, a vertex at (1000, 0, 0) becomes (1, 0, 0) and its normal stays the
                    // same.
                    var data2 = data.ConvertAll(vt => new FaceVertex(vt.Position * lengthFactor, vt.Normal));
                    // If the facets cannot be read, the display is disposed so it is never
                    // registered, and the import aborts. The mesh object created above stays in
                    // the part.
                    if (!display.ReadFacets(data2))
                    {
                        display.Dispose();
                        break;
                    }
                    IncompleteBodyDisplays[targetId] = display;
                    lwbList.Add(new LightWeightBodyInfo(display, bodyId, DesignBodyType.Facet, c, FillStyle.FilledUnconditional));
                    count++;
                }
                else if (choice == AmfInputOptions.LoadAsSolidBodies)
                {
                    IBodyRendering[] displays;
                    // The modeler may split one facet set into several solid masters. displays
                    // comes back as a parallel array, indexed by the same i as masters.
                    var masters = DefaultModeler.Modeler.CreateSolidFromFacets(facePoints, lengthFactor,
                                                                               UserSettings.Default.FileSettings.Amf.MergeFaces,
                                                                               null, out displays);

                    // Getting no solid counts as a failure and aborts the import.
                    if (masters == null || masters.Length == 0) break;

                    // Each master becomes its own nominal body with a presentation. They all get
                    // the same file color and name.
                    for (var i = 0; i < masters.Length; i++)
                    {
                        var master = masters[i];
                        var body = NominalBody.Create(part, master);
                        NominalBody.CreatePresentation(designContext, body);
                        // This path has no default color, so the body keeps whatever appearance it
                        // was created with unless the file supplies one.
                        if (color != null) 
                            AppearanceHelper.SetColor(body, color.Value);
                        if (!String.IsNullOrEmpty(name))
                            CaptionHelper.SetName(body, name);

                        // Rendering data is attached only when the modeler returned it, and
                        // displays[i] is paired with masters[i].
                        if (displays != null)
                        {
                            var display = new BodyDisplay(body, part, displays[i]);
                            nominalBodyToDisplay.Add(body, display);
                        }
                    }
                    count++;
                }

                // Steps once for each body that finished. A break skips the step for the failing
                // body.
                if (progressTask != null)
                    progressTask.Step();
            }

            // With three bodies where the second fails, count is 1, not 3, so nothing is batch
            // loaded. The first body's display then stays only in IncompleteBodyDisplays.
            if (count == bodies.Count)
            {
                // A solid-only import leaves the list empty, so the batch load is skipped but the
                // import still reports success.
                if (lwbList.Count > 0)
                    LoadBodyDisplayList(document, part, visibility, lwbList);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Exposes the resource text for the AMF load progress tracker, so callers do not need the
        /// resource class.
        /// </summary>
        public static string LoadAmfProgressTracker
        {
            get { return Properties.Resources.LoadAmfProgressTracker; }
        }

        /// <summary>
        /// Looks up the shared topology data recorded for the evaluation context of the window's
        /// document. Returns false when no context currently has any, because
        /// UpdateSharedTopologyDisplays leaves the field null in that case.
        /// </summary>
        internal static bool TryGetSharedTopo(IHostWindow hw, out SharedTopoContextInfo sharedTopo)
        {
            // The out value has to be assigned before the early false return.
            sharedTopo = null;
            if (sharedTopologyContexts != null)
            {
                IEvalContext context = DocManager.Instance.GetContext(hw.Document);
                return sharedTopologyContexts.TryGetValue(context, out sharedTopo);
            }
            return false;
        }

        /// <summary>
        /// Update the shared topology contexts that we are tracject
        /// </summary>
        private static void UpdateSharedTopologyDisplays()
        {
            // With the option off, nothing is rebuilt and sharedTopologyContexts keeps its
            // previous contents.
            if (IncubatorOptions.ShareTopo)
            {
                // Keep track of contexts we've already seen to avoid doing repeated work
                Set<IEvalContext> seenContexts = null;

                // Built lazily and swapped in at the end. It stays null when no context yields any
                // shared data.
                Dictionary<IEvalContext, SharedTopoContextInfo> newSharedTopologyContexts = null;

                // Each distinct evaluation context is processed once per call, however many
                // windows show it.
                foreach (IHostWindow hw in HostWindows)
                {
                    // if it is a drawingWindow, we always create a new context for the HW.
                    // Going out of the drawing view will bring you back to ModelingWindow
                    if (hw is IDrawingWindow)
                        continue;

                    if (seenContexts == null)
                        seenContexts = new Set<IEvalContext>();

                    IEvalContext context = DocManager.Instance.GetContext(hw.Document);
                    // Two windows on the same context would otherwise have their data computed
                    // twice, and newSharedTopologyContexts.Add would throw for the duplicate key.
                    if (seenContexts.Contains(context))
                        continue;
                    seenContexts.Add(context);

                    // Each category list stays null until its group type exists, and is set back
                    // to null when it ends up empty. The final checks use null to mean nothing to
                    // show.
                    List<INominalFace> sharedFaces = null;
                    List<INominalEdge> sharedMesh = null;
                    List<INominalEdge> sharedTwoFaceEdges = null;
                    List<INominalEdge> sharedThreeFaceEdges = null;
                    List<INominalEdge> sharedManyFaceEdges = null;
                    List<INominalEdge> sharedCurveEdges = null;

                    // All shared beams in body display form (so creation only takes place once)
                    // (facet count is filled in below, if non-zero at creation)
                    Set<IBeam> sharedIBeamSet = new Set<IBeam>();
                    // Maps each beam that gets a display to its polyline and shared count. Both
                    // the edge group pass and the later beam walk fill it.
                    Dictionary<IBeam, SharedBeamInfo> sharedBeams = new Dictionary<IBeam, SharedBeamInfo>();


                    // Shared points that pass the visibility and count test below, mapped to their
                    // display data.
                    Dictionary<ISharedBeamVertexConnection, SharedVertexInfo> sharedPoints = null;

                    // Maps every face in any face group to its group, whatever its visibility.
                    // Both the edge counting and the point counting use it.
                    Dictionary<INominalFace, ISharedTopologyFaceGroup> facesToFaceGroups = null;

                    // when stopping topo share, we check if any shared group is defined in a hidden body.
                    IHasVisualOverride visFlags = ((IHasVisualOverrideProvider)hw).VisualOverrides;

                    IDesign design = Design.GetDesign(context); // get any document to show this.
                    // Face groups, shared points and edge groups are all read as direct children
                    // of the root part.
                    IList<ISharedTopologyFaceGroup> faceGroups = design.RootPart.GetChildren<ISharedTopologyFaceGroup>();

                    // next gather up all the shared points (some of which might be spanned by shared edges)
                    IList<ISharedBeamVertexConnection> sharedPoi = design.RootPart.GetChildren<ISharedBeamVertexConnection>();

                    // gather up all the shared edge groups
                    IList<ISharedTopologyEdgeGroup> edgeGroups = design.RootPart.GetChildren<ISharedTopologyEdgeGroup>();

                    // Maps each edge and beam of every edge group to that group, so the point pass
                    // can count a whole group as one connection.
                    Dictionary<IEvaluation, ISharedTopologyEdgeGroup> evalToEdgeGroups = null;

                    // Every face of every group is mapped to its group. Only faces in groups with
                    // more than one member, on visible bodies, are listed as shared faces.
                    if (faceGroups.Count > 0)
                    {
                        // first create a copy of the shared face groups so we can remove those once we use them
                        sharedFaces = new List<INominalFace>();
                        facesToFaceGroups = new Dictionary<INominalFace, ISharedTopologyFaceGroup>();
                        bool faceVisibility = false;
                        INominalBody curBody = null;
                        foreach (ISharedTopologyFaceGroup faceGroup in faceGroups)
                        {
                            ICollection<INominalFace> fList = faceGroup.Faces;
                            int fCount = fList.Count;
                            foreach (INominalFace face in fList)
                            {
                                // A face that belongs to two face groups makes this Add throw.
                                facesToFaceGroups.Add(face, faceGroup);
                                if (fCount > 1)
                                {
                                    // Visibility is looked up again only when the parent body
                                    // changes from the previous face, which saves calls when a
                                    // body's faces come in a row.
                                    if (curBody != (INominalBody)face.Parent)
                                    {
                                        curBody = (INominalBody)face.Parent;
                                        faceVisibility = AppearanceHelper.IsVisible(curBody, visFlags);
                                    }
                                    if (faceVisibility)
                                        sharedFaces.Add(face);
                                }
                            }
                        }

                        if (sharedFaces.Count == 0)
                            sharedFaces = null;
                    }

                    // Sorts edges into shared categories by how many distinct faces and beams meet
                    // along their group. Then it lists every other visible edge as a plain mesh
                    // edge or a curve edge.
                    if (edgeGroups.Count > 0)
                    {
                        sharedMesh = new List<INominalEdge>();
                        sharedTwoFaceEdges = new List<INominalEdge>();
                        sharedThreeFaceEdges = new List<INominalEdge>();
                        sharedManyFaceEdges = new List<INominalEdge>();
                        sharedCurveEdges = new List<INominalEdge>();

                        // Edges placed in a shared category. The body walk below skips them so
                        // they are not drawn twice.
                        Set<INominalEdge> sharedEdgeSet = new Set<INominalEdge>();

                        evalToEdgeGroups = new Dictionary<IEvaluation, ISharedTopologyEdgeGroup>();
                        foreach (ISharedTopologyEdgeGroup edgeGroup in edgeGroups)
                        {
                            // for each edge, find out how many "faces" of attached to it.  This is the sum of the
                            // number of faces bounded by the edge's fins on non-periodic faces, plus the  number of
                            // faces connected to the edge by other shared properties.  If more than two, then we show this as a
                            // primary shared edge all the time, otherwise it is shown only
                            // when it is a boundary to a visible part
                            ICollection<INominalEdge> edges = edgeGroup.Edges;

                            Dictionary<Modeler.IFace, ICollection<Modeler.IFace>> modelerFaceToReplacingFaces;

                            // For this edge group, maps a face's master modeler face to the master
                            // faces of the other members of its face group. Those members coincide
                            // with it, so they must not be counted as extra faces.
                            modelerFaceToReplacingFaces = new Dictionary<Modeler.IFace, ICollection<Modeler.IFace>>();

                            // Once a face is handled, the other members of its face group are
                            // marked too. A face group reached from several edges is then recorded
                            // once, under the first face met.
                            HashSet<INominalFace> handledFaces = new HashSet<INominalFace>();
                            foreach (INominalEdge edge in edges)
                            {
                                // An edge that belongs to two edge groups makes this Add throw.
                                evalToEdgeGroups.Add(edge, edgeGroup);
                                foreach (INominalFace nfe in edge.Faces)
                                {
                                    ISharedTopologyFaceGroup grp;

                                    // handledFaces.Add runs first, so a face is marked handled
                                    // even when it belongs to no face group.
                                    if (handledFaces.Add(nfe) && facesToFaceGroups != null && facesToFaceGroups.TryGetValue(nfe, out grp))
                                    {
                                        // The edge has been given an extra face by virtue of a face being in the same shared face group

                                        // The real "extra" faces are the ones in the group other than this one
                                        HashSet<Modeler.IFace> realExtraFaces = new HashSet<Modeler.IFace>();
                                        foreach (INominalFace other in grp.Faces)
                                        {
                                            if (nfe != other)
                                            {
                                                Modeler.IFace mf = other.ModelerFace;
                                                // Unwrapped to the master so the key matches the fin
                                                // faces, which come from the master edge below.
                                                if (mf is TransformedFace)
                                                    mf = ((TransformedFace)mf).Master;
                                                realExtraFaces.Add(mf);
                                                handledFaces.Add(other);
                                            }
                                        }
                                        Modeler.IFace actualFace = nfe.ModelerFace;
                                        if (actualFace is TransformedFace)
                                            actualFace = ((TransformedFace)actualFace).Master;

                                        modelerFaceToReplacingFaces.Add(actualFace, realExtraFaces);
                                    }
                                }
                            }

                            // extraFaces totals the coincident faces to subtract. For two edges
                            // with faces A,B and C,D, where A and C share a face group,
                            // uniqueFaces holds 4, A maps to {C}, extraFaces is 1, and the count
                            // becomes 3.
                            int extraFaces = 0;
                            HashSet<Modeler.IFace> uniqueFaces = new HashSet<Modeler.IFace>();

                            foreach (INominalEdge edge in edges)
                            {
                                Modeler.IEdge modelerEdge = edge.ModelerEdge;
                                if (modelerEdge != null)
                                {
                                    TransformedEdge tEdge = modelerEdge as TransformedEdge;
                                    if (tEdge != null)
                                        modelerEdge = tEdge.Master;
                                    // Any exception while walking an edge's fins is swallowed.
                                    // Faces already added for that edge stay counted and its
                                    // remaining fins are skipped.
                                    try
                                    {
                                        foreach (Modeler.IFin fin in modelerEdge.Fins)
                                        {
                                            // A face already seen through another fin or edge is
                                            // counted only once, and so are its replacements.
                                            if (!uniqueFaces.Add(fin.Face))
                                                continue;
                                            ICollection<Modeler.IFace> replacements = null;

                                            modelerFaceToReplacingFaces.TryGetValue(fin.Face, out replacements);
                                            if (replacements != null)
                                                extraFaces += replacements.Count;
                                        }
                                    }
                                    catch { }
                                }
                            }
                            // Distinct faces minus coincident ones. Each beam in the group then
                            // adds one connection.
                            int actualExtraFaces = uniqueFaces.Count - extraFaces;

                            ICollection<IBeam> edgeBeams = edgeGroup.Beams;
                            actualExtraFaces += edgeBeams.Count;

                            // Groups with fewer than two connections get no shared display. Their
                            // edges are not in sharedEdgeSet, so they fall through to the plain
                            // edge lists, and their beams get a count of 0 in the beam walk.
                            if (actualExtraFaces >= 2)
                            {
                                // A group made only of beams has no face connections, so only its
                                // beams are processed.
                                if (uniqueFaces.Count - extraFaces > 0)
                                {
                                    bool visible = false;
                                    INominalBody prevBody = null;
                                    foreach (INominalEdge edge in edges)
                                    {
                                        // Visibility is cached per parent body, the same way as
                                        // for faces.
                                        if (prevBody != (INominalBody)edge.Parent)
                                        {
                                            prevBody = (INominalBody)edge.Parent;
                                            visible = AppearanceHelper.IsVisible(prevBody, visFlags);
                                        }
                                        if (visible)
                                        {
                                            sharedEdgeSet.Add(edge);
                                            // Exactly two, exactly three, or more connections pick
                                            // the list, so each visible edge lands in exactly one
                                            // of them.
                                            if (actualExtraFaces == 2)
                                                sharedTwoFaceEdges.Add(edge);
                                            else if (actualExtraFaces == 3)
                                                sharedThreeFaceEdges.Add(edge);
                                            else
                                                sharedManyFaceEdges.Add(edge);
                                        }
                                    }
                                }

                                // Right now, we only support curves in edge groups
                                // since there's no useful diplay for curves in face groups
                                if (edgeBeams.Count > 0)
                                {
                                    foreach (IBeam curveBeam in edgeBeams)
                                    {
                                        // Every beam of a qualifying group is recorded here, even
                                        // an invisible one, so the later beam walk does not add it
                                        // again with a count of 0.
                                        sharedIBeamSet.Add(curveBeam);

                                        // This Add throws if the beam is already mapped to another
                                        // edge group.
                                        evalToEdgeGroups.Add(curveBeam, edgeGroup);

                                        ISketchCurve sketchCurve = null;
                                        bool curveVisibility;

                                        // A beam that comes from a sketch curve takes that curve's
                                        // visibility. Otherwise the beam's own visibility is used.
                                        if (CurveFolder.TryGetSketchCurveFromBeam(curveBeam, out sketchCurve))
                                            curveVisibility = AppearanceHelper.IsVisible(sketchCurve, visFlags);
                                        else
                                            curveVisibility = AppearanceHelper.IsVisible(curveBeam, visFlags);

                                        if (curveVisibility)
                                        {
                                            IBeam masterCurve = Occurrence.GetMaster(curveBeam);
                                            ITrimmedCurve path;
                                            if (masterCurve.TryGetPath(out path))
                                            {
                                                // The polyline is taken from the master beam's path,
                                                // at an accuracy derived from the current
                                                // tessellation quality.
                                                Point3D[] points = path.GetPolyline((PolylineAccuracy)TessellationQuality);
                                                // Stores the master's update state together with the
                                                // group's connection count, which later drawing can
                                                // use to pick the share level.
                                                SharedBeamInfo bodyDisplay = new SharedBeamInfo(masterCurve.Definition.UpdateState, actualExtraFaces, points);
                                                sharedBeams.Add(curveBeam, bodyDisplay);
                                            }
                                        }
                                    }
                                }

                            }
                        }

                        if (design != null)
                        {
                            // Visible bodies contribute their remaining edges. Edges of hidden
                            // bodies are never listed.
                            foreach (INominalBody body in design.RootPart.WalkAllBodies)
                            {
                                if (AppearanceHelper.IsVisible(body, visFlags))
                                {
                                    foreach (INominalEdge edge in body.Edges)
                                    {
                                        // don't add back edges that were removed because they had shared faces.  This is even if one of the
                                        // faces remains in a different body
                                        if (!sharedEdgeSet.Contains(edge))
                                        {
                                            INominalEdge master = Occurrence.GetMaster(edge);
                                            // The edge type is read from the master's modeler
                                            // edge, so an occurrence is classed the same way as
                                            // its master.
                                            if ((((IDesignEdge)master).ModelerEdge).Type == EdgeType.CurveEdge)
                                                sharedCurveEdges.Add(edge);
                                            else
                                                sharedMesh.Add(edge);
                                        }
                                    }
                                }
                            }
                        }

                        // Empty lists become null, so the emptiness checks below work on null
                        // alone.
                        if (sharedMesh.Count == 0)
                            sharedMesh = null;
                        if (sharedCurveEdges.Count == 0)
                            sharedCurveEdges = null;
                        if (sharedTwoFaceEdges.Count == 0)
                            sharedTwoFaceEdges = null;
                        if (sharedThreeFaceEdges.Count == 0)
                            sharedThreeFaceEdges = null;
                        if (sharedManyFaceEdges.Count == 0)
                            sharedManyFaceEdges = null;
                    }

                    // Visible beams outside any qualifying edge group get an entry with a count of
                    // 0, but only when the design has some shared group or point. Without any,
                    // sharedBeams stays empty and becomes null.
                    if (faceGroups.Count > 0 || edgeGroups.Count > 0 || sharedPoi.Count > 0)
                    {
                        foreach (IBeam curveBeam in BeamReferenceHelper.WalkBeamsInPart(design.RootPart, true))
                        {
                            if (!sharedIBeamSet.Contains(curveBeam))
                            {
                                ISketchCurve sketchCurve;
                                bool curveVisibility;

                                if (CurveFolder.TryGetSketchCurveFromBeam(curveBeam, out sketchCurve))
                                    curveVisibility = AppearanceHelper.IsVisible(sketchCurve, visFlags);
                                else
                                    curveVisibility = AppearanceHelper.IsVisible(curveBeam, visFlags);

                                if (curveVisibility)
                                {
                                    IBeam masterCurve = Occurrence.GetMaster(curveBeam);
                                    ITrimmedCurve path;
                                    if (masterCurve.TryGetPath(out path))
                                    {
                                        Point3D[] points = path.GetPolyline((PolylineAccuracy)TessellationQuality);
                                        SharedBeamInfo bodyDisplay = new SharedBeamInfo(masterCurve.Definition.UpdateState, 0, points);
                                        sharedBeams.Add(curveBeam, bodyDisplay);
                                    }
                                }
                            }
                        }
                    }


                    // A shared point is shown only when at least one connected beam is visible and
                    // it has two or more connections. Connections that belong to the same face
                    // group or edge group count once.
                    if (sharedPoi.Count > 0)
                    {
                        sharedPoints = new Dictionary<ISharedBeamVertexConnection, SharedVertexInfo>();
                        foreach (ISharedBeamVertexConnection pt in sharedPoi)
                        {
                            bool visible = false;
                            // Counts connections outside any group one by one. The sets f and e
                            // hold groups, so each group is added once after the loop.
                            int count = 0;

                            Set<ISharedTopologyFaceGroup> f = new Set<ISharedTopologyFaceGroup>();
                            Set<ISharedTopologyEdgeGroup> e = new Set<ISharedTopologyEdgeGroup>();

                            foreach (IEvaluation evaluation in pt.GetConnectedEntities())
                            {
                                // Faces only add to the count and never make a point visible.
                                if (evaluation is INominalFace)
                                {
                                    ISharedTopologyFaceGroup fg;

                                    if (facesToFaceGroups != null && facesToFaceGroups.TryGetValue((INominalFace)evaluation, out fg))
                                        f.Add(fg);
                                    else
                                        count++;
                                }
                                else
                                {
                                    IBeam curveBeam = evaluation as IBeam;

                                    ISharedTopologyEdgeGroup eg;
                                    if (curveBeam != null)
                                    {
                                        ISketchCurve sketchCurve;
                                        // visible is OR-ed across every entity, so one visible
                                        // beam makes the point visible for all the entities after
                                        // it.
                                        if (CurveFolder.TryGetSketchCurveFromBeam(curveBeam, out sketchCurve))
                                            visible |= AppearanceHelper.IsVisible(sketchCurve, visFlags);
                                        else
                                            visible |= AppearanceHelper.IsVisible(curveBeam, visFlags);
                                        SharedBeamInfo beamInfo;
                                        // Beams that are not in a shared group, with a count of 0
                                        // or less, get their sharedCount lowered by one for each
                                        // such point. A beam hit at two points goes from 0 to -1
                                        // to -2. Beams from qualifying groups keep their positive
                                        // counts.
                                        if (visible && sharedBeams.TryGetValue(curveBeam, out beamInfo))
                                            if (beamInfo.sharedCount < 1)
                                                beamInfo.sharedCount -= 1;
                                    }
                                    // Edges and beams that belong to an edge group are counted
                                    // through that group. Any other entity counts on its own.
                                    if (evalToEdgeGroups != null && evalToEdgeGroups.TryGetValue(evaluation, out eg))
                                        e.Add(eg);
                                    else
                                        count++;
                                }
                            }

                            // For example, faces F1 and F2 in one face group plus a beam outside
                            // any edge group give f = {group}, count 1, and a total of 2.
                            count += f.Count + e.Count;
                            // A point connected only to faces never qualifies, because only beams
                            // can set visible.
                            if (visible && count >= 2)
                            {
                                // Display data uses the master point's update state, together with
                                // the connection total.
                                SharedVertexInfo vertexDisplay = new SharedVertexInfo(Occurrence.GetMaster(pt).Definition.UpdateState, count);
                                sharedPoints.Add(pt, vertexDisplay);
                            }
                        }
                        if (sharedPoints.Count == 0)
                            sharedPoints = null;
                    }
                    if (sharedBeams.Count == 0)
                        sharedBeams = null;

                    SharedTopoContextInfo topoInfo = null;

                    // An existing entry is taken out of the old map, which keeps it out of the
                    // Reset loop below. It is then refreshed from the new lists, or dropped when
                    // every category is empty.
                    if (sharedTopologyContexts != null && sharedTopologyContexts.TryGetValue(context, out topoInfo))
                    {
                        sharedTopologyContexts.Remove(context);
                        if (sharedFaces != null || sharedMesh != null || sharedTwoFaceEdges != null || sharedThreeFaceEdges != null
                            || sharedManyFaceEdges != null || sharedCurveEdges != null || sharedBeams != null || sharedPoints != null)
                        {
                            // topoInfo is passed by ref so CheckReset can swap in a different
                            // instance.
                            SharedTopoContextInfo.CheckReset(ref topoInfo, sharedFaces, sharedCurveEdges, sharedMesh, sharedTwoFaceEdges,
                                sharedThreeFaceEdges, sharedManyFaceEdges, sharedBeams, sharedPoints);
                        }
                        else
                            topoInfo = null;
                    }
                    else if (sharedFaces != null || sharedMesh != null || sharedTwoFaceEdges != null || sharedThreeFaceEdges != null
                        || sharedManyFaceEdges != null || sharedCurveEdges != null || sharedBeams != null || sharedPoints != null)
                        topoInfo = SharedTopoContextInfo.Create(sharedFaces, sharedCurveEdges, sharedMesh, sharedTwoFaceEdges,
                            sharedThreeFaceEdges, sharedManyFaceEdges, sharedBeams, sharedPoints);

                    // Only contexts with data enter the new map.
                    if (topoInfo != null)
                    {
                        if (newSharedTopologyContexts == null)
                            newSharedTopologyContexts = new Dictionary<IEvalContext, SharedTopoContextInfo>();
                        newSharedTopologyContexts.Add(context, topoInfo);
                    }
                }

                // Restore the bodies for any "remaining" contexts
                if (sharedTopologyContexts != null)
                {
                    // Anything left in the old map was not reached by this pass, so its displays
                    // are reset before the map is replaced.
                    foreach (SharedTopoContextInfo remainder in sharedTopologyContexts.Values)
                    {
                        remainder.Reset();
                    }
                }

                // Replaces the map in one assignment. It is null when no context has shared data.
                sharedTopologyContexts = newSharedTopologyContexts;
            }
        }

        /// <summary>
        /// Setting null disposes the boundary condition symbols and clears both tables. Setting a
        /// non-null proxy builds the tables once, if they do not exist yet. GetBcShapeId and
        /// GetBcShape depend on them.
        /// </summary>
        public static ISpecialResultsProxy SpecialResultsProxy
        {
            get { return GraphicsSceneContext.specialResultsProxy; }
            set
            {
                specialResultsProxy = value;
                if (specialResultsProxy == null)
                {
                    if (bcShapes != null)
                    {
                        DisposeConditionsSymbols();
                        bcShapes = null;
                        bcDisplayTypeToBcShapeId = null;
                    }
                }
                else
                {
                    if (bcShapes == null)
                    {
                        // GetBcShape indexes this array by (int)BcShapeId, so the order of entries
                        // must match the numeric values of the ids.
                        bcShapes = new BcShape[]
                                    {
                                        new BcShape("BcArrow"),

                                        new BcShape("BcRotationArrow"),
                                        new BcShape("BcSupportBall"),
                                        new BcShape("BcSupportCylindrical"),
                                        new BcShape("BcSupportHinged"),
                                        new BcShape("BcSupportPlanar"),

                                        new BcShape("BcRotationFixedArrow"),
                                        new BcShape("BcRotationArrowNoAxis"),
                                        new BcShape("BcRotationFreeArrow"),

                                        new BcShape("BcArrowFree"),
                                        new BcShape("BcArrowFixed"),
                                        new BcShape("BcArrowThin"),
                                        new BcShape("BcArrowFlow"),
                                        new BcShape("BcArrowAllDirectionalSolid"),
                                        new BcShape("BcArrowBiDirectionalSolid"),
                                        new BcShape("BcArrowBiDirectionalHollow"),
                                        new BcShape("BcArrowQuadDirectionalHollow"),
                                        new BcShape("BcArrowDouble"),
                                        new BcShape("BcArrowThinDouble"),
                                        new BcShape("BcArrowThinWithPlane"),

                                        new BcShape("BcCylRadialArrowSolid"),
                                        new BcShape("BcCylRotationArrowBiDirectionalSolid"),
                                        new BcShape("BcCylRotationArrowBiDirectionalHollow"),
                                    };

                        // Display types that are not listed fall back to the support ball shape in
                        // GetBcShapeId.
                        bcDisplayTypeToBcShapeId = new Dictionary<AnnotationDisplayType, BcShapeId>();

                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.DirectionArrow, BcShapeId.BcArrow);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.RotationArrow, BcShapeId.BcRotationArrow);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.SupportBall, BcShapeId.BcSupportBall);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.SupportCylindrical, BcShapeId.BcSupportCylindrical);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.SupportHinged, BcShapeId.BcSupportHinged);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.SupportPlaner, BcShapeId.BcSupportPlanar);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.FlowArrows, BcShapeId.BcArrowFlow);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.DirectionArrowFixed, BcShapeId.BcArrowFixed);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.DirectionArrowFree, BcShapeId.BcArrowFree);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.RotationArrowFixed, BcShapeId.BcRotationArrowFixed);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.RotationArrowNoAxis, BcShapeId.BcRotationArrowNoAxis);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.RotationFreeArrow, BcShapeId.BcRotationFreeArrow);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.DirectionArrowThin, BcShapeId.BcArrowThin);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.ArrowAllDirectionalSolid, BcShapeId.BcArrowAllDirectionalSolid);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.ArrowBiDirectionalSolid, BcShapeId.BcArrowBiDirectionalSolid);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.ArrowBiDirectionalHollow, BcShapeId.BcArrowBiDirectionalHollow);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.ArrowQuadDirectionalHollow, BcShapeId.BcArrowQuadDirectionalHollow);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.DirectionArrowDouble, BcShapeId.BcArrowDouble);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.DirectionArrowThinDouble, BcShapeId.BcArrowThinDouble);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.DirectionArrowThinWithPlane, BcShapeId.BcArrowThinWithPlane);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.CylRadialArrowSolid, BcShapeId.BcCylRadialArrowSolid);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.CylRotationArrowBiDirectionalSolid, BcShapeId.BcCylRotationArrowBiDirectionalSolid);
                        bcDisplayTypeToBcShapeId.Add(AnnotationDisplayType.CylRotationArrowBiDirectionalHollow, BcShapeId.BcCylRotationArrowBiDirectionalHollow);
                    }
                }
            }
        }

        public static bool SpecialResultsActive
        {
            // Needs both a proxy and the special results renderer. A proxy alone does not count as
            // active.
            get { return SpecialResultsProxy != null && Gx.Device.Renderer == Renderer.SpecialResults; }
        }

        /// <summary>
        /// Needs the table built by a non-null SpecialResultsProxy. If it is null, TryGetValue
        /// throws NullReferenceException. An unmapped type returns the support ball id.
        /// </summary>
        public static BcShapeId GetBcShapeId(AnnotationDisplayType type)
        {
            BcShapeId id;

            if (bcDisplayTypeToBcShapeId.TryGetValue(type, out id))
                return id;
            else
                return BcShapeId.BcSupportBall;
        }

        /// <summary>
        /// Also needs bcShapes from the proxy setter. An id outside the array, for example 40 with
        /// 23 entries, falls back to the support ball shape. hot selects the highlighted variant.
        /// </summary>
        public static global::DxWrapper.Mesh GetBcShape(BcShapeId id, bool hot)
        {
            int index = (int)id;
            if (index < 0 || index >= bcShapes.Length)
                index = (int)BcShapeId.BcSupportBall;
            BcShape shape = bcShapes[index];
            return hot ? shape.ShapeHot : shape.Shape;
        }
    }
}
