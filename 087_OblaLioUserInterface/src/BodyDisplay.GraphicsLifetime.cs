/*
 * Keeps a body display's graphics in step with its body: it builds a copy of the display for a new
 * evaluation, turns a display into an incomplete form keyed by design ids, and releases graphics
 * and owned resources. It also builds the body's wire into flat vertex and index arrays grouped by
 * visibility set, and keeps the part mesh and the analysis mesh current. Several displays can
 * share one partDisplay through its count. The last display to let go of it removes the part from
 * GraphicsSceneContext.PartDisplays and disposes it. Faceting must be ready before the wire is
 * built when a transform is pending, and EnsureGraphics checks the analysis mesh before it builds
 * part and mesh graphics.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;

#pragma warning disable CS1591

namespace OblaLio.UserInterface
{
    public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay
    {
        /// <summary>
        /// Graphics are disposed first. A design body is then copied from the incomplete face info:
        /// a subdivision body gets a SubDivBodyDisplay, and any other body gets a StrideBodyDisplay
        /// or BodyDisplay with this display's settings. Any other evaluation becomes a MeshDisplay.
        /// The loop body runs once, since every branch returns; false comes with copy set to null.
        /// </summary>
        public bool TryCreateCopyToComplete(IEvaluation body, out BodyDisplay copy)
        {
            for (;;)
            {
                copy = null;

                // This runs before any check, so this display's graphics are released even when
                // the method then returns false.
                DisposeGraphics();

                IDesignBody designBody = body as IDesignBody;
                if (designBody != null)
                {
                    // Design bodies are copied only from the incomplete form that
                    // ConvertToIncomplete fills; a display that holds only perFaceInfo gives
                    // false.
                    if (perFaceInfoIncomplete == null)
                        return false;

                    var solidBody = designBody.Form.Body;
                    var subDivBody = solidBody as ISubDivBody;
                    if (subDivBody != null)
                    {
                        var style = ((ISubDivBodyInternal)subDivBody).GetDisplayStyle();
                        // This display is passed to the constructor, and none of the field copying
                        // of the other branch happens on this path.
                        SubDivBodyDisplay subDiv = new SubDivBodyDisplay(designBody, true, style, this, null);

                        copy = subDiv;
                    }
                    else
                    {
                        // The class of the copy follows the kind of the design body's solid body,
                        // not the class of this display.
                        if (solidBody is IStrideBody)
                            copy = new StrideBodyDisplay();
                        else
                            copy = new BodyDisplay();

                        // The copy takes the new body but keeps this display's update and change
                        // state, tessellation settings, readiness flags and mesh statistics.
                        copy.body = body;
                        copy.updateState = this.updateState;
                        copy.changeState = this.changeState;
                        copy.tessellationQuality = this.tessellationQuality;
                        copy.surfaceTol = this.surfaceTol;
                        copy.normalTol = this.normalTol;
                        copy.maxEdgeLength = this.maxEdgeLength;
                        copy.aspectRatio = this.aspectRatio;
                        copy.buildEdgeRendering = this.buildEdgeRendering;
                        copy.isUVReady = this.isUVReady;
                        copy.isMesh = this.isMesh;
                        copy.strideSize = this.strideSize;
                        copy.isFacetingReady = this.isFacetingReady;
                        copy.meshVertexCount = this.meshVertexCount;
                        copy.meshFacetCount = this.meshFacetCount;
                        copy.meshBox = this.meshBox;

                        // The edge map is shared by reference; face info is cloned, so the copy
                        // owns face info that its own Dispose frees.
                        copy.perEdgeInfoIncomplete = this.perEdgeInfoIncomplete;
                        // Each FaceInfo is cloned, so this display and the copy free separate
                        // objects; a value that is not a FaceInfo throws InvalidCastException at
                        // the cast.
                        Dictionary<ObjectId, IFaceInfo> copiedFaceInfo = new Dictionary<ObjectId, IFaceInfo>(perFaceInfoIncomplete.Count);
                        foreach (KeyValuePair<ObjectId, IFaceInfo> pair in perFaceInfoIncomplete)
                            copiedFaceInfo[pair.Key] = (IFaceInfo)((FaceInfo)pair.Value).Clone();
                        copy.perFaceInfoIncomplete = copiedFaceInfo;
                    }

                    return true;
                }
                else
                {
                    // A non-design evaluation needs at least one source to copy: incomplete face
                    // info, a connected mesh or a lattice.
                    if (perFaceInfoIncomplete == null && ConnectedMesh == null && lattice == null)
                        return false;

                    // The facet index is set up once; isMesh then stays true on this display, so
                    // later copies skip it, and the flag is copied to the mesh display below.
                    if (!isMesh)
                    {
                        InitializeMeshFacetIndex();
                        isMesh = true;
                    }

                    MeshDisplay meshDisplay = new MeshDisplay();
                    meshDisplay.isFacetingReady = this.isFacetingReady;
                    meshDisplay.meshBox = this.meshBox;
                    meshDisplay.meshVertexCount = this.meshVertexCount;
                    meshDisplay.meshFacetCount = this.meshFacetCount;
                    meshDisplay.isMesh = this.isMesh;
                    // The copy is marked UV ready whatever this display's own isUVReady holds.
                    meshDisplay.isUVReady = true;
                    meshDisplay.updateState = this.updateState;
                    // Only one source is copied, in this priority: connected mesh, then lattice,
                    // then face info.
                    if (ConnectedMesh != null)
                    {
                        meshDisplay.ConnectedMesh = ConnectedMesh.Clone(false);
                    }
                    else if (lattice != null)
                    {
                        // The lattice is copied, as the connected mesh is, so either display's
                        // Dispose frees only its own lattice.
                        meshDisplay.lattice = lattice.Clone(true);
                    }
                    else
                    {
                        // for MeshBody graphics display
                        Dictionary<ObjectId, IFaceInfo> faceInfo = new Dictionary<ObjectId, IFaceInfo>(perFaceInfoIncomplete.Count);
                        // Face info is cloned here, as in the design body path, so the mesh copy
                        // owns face info that its own Dispose frees.
                        foreach (KeyValuePair<ObjectId, IFaceInfo> pair in perFaceInfoIncomplete)
                            faceInfo[pair.Key] = (IFaceInfo)((FaceInfo)pair.Value).Clone();
                        meshDisplay.perFaceInfoIncomplete = faceInfo;
                    }
                    // Edge rendering is switched on for the mesh copy even when this display had
                    // it off.
                    meshDisplay.body = body;
                    meshDisplay.buildEdgeRendering = true;
                    copy = meshDisplay;

                    return true;
                }
            }
        }

        /// <summary>
        /// Restructure BodyDisplay to the incomplete form, including moving mappings, releasing 
        /// links
        /// </summary>
        internal void ConvertToIncomplete()
        {
            // The body must be an INominalBody, or the cast throws. Face info is rekeyed from
            // faces to design face ids, and edge keys are mapped to design edge ids. The body,
            // graphics and edge counts are then dropped, and this display's share of its part
            // display is released.
            var template = ((INominalBody)this.body).Definition.RawFormTemplate;
            var form = ((INominalBody)this.body).Form;

            updateState = body.Definition.UpdateState;
            if (perFaceInfo != null)
            {
                // The FaceInfo objects are moved, not cloned; perFaceInfo is set to null
                // afterwards so Dispose frees each of them once, through perFaceInfoIncomplete.
                perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>(perFaceInfo.Count);
                foreach (KeyValuePair<IFace, IFaceInfo> pair in perFaceInfo)
                {
                    INominalFace designFace = form.GetDesignFace(pair.Key);
                    ObjectId faceId = designFace.Id;
                    ((FaceInfo)pair.Value).updateState = designFace.Definition.UpdateState;
                    // Two faces with the same design face id leave only the last one's info in the
                    // map, and the indexer does not throw.
                    perFaceInfoIncomplete[faceId] = pair.Value;
                }

                perFaceInfo = null;
            }

            if (perEdgeInfo != null)
            {
                perEdgeInfoIncomplete = new Dictionary<int, ObjectId>(perEdgeInfo.Count);

                // Only the keys of perEdgeInfo are used: each one is looked up in the modeler of
                // the form's body, and the old values are dropped.
                foreach (int key in perEdgeInfo.Keys)
                {
                    IEdge designEdge = DefaultModeler.Modeler.GetByKey<IEdge>(key, form.Body.Key.Modeler);
                    ObjectId designEdgeId = template.GetDesignEdgeId(designEdge);

                    perEdgeInfoIncomplete[key] = designEdgeId;
                }

                perEdgeInfo = null;
            }

            body = null;

            // All mapping for nominal body display needs to be released/recreated
            DisposeGraphics();
            // The per-type edge counts are reset along with the graphics, since they describe
            // graphics that no longer exist.
            regularEdgesCount = 0;
            laminarEdgesCount = 0;
            tangentEdgesCount = 0;
            softEdgesCount = 0;
            otherEdgesCount = 0;
            flatBendEdgesCount = 0;

            buildEdgeRendering = false;

            // The shared count drops by one; the display that brings it to zero removes the part's
            // entry from the scene context and disposes the part display.
            if (--partDisplay.count == 0)
            {
                GraphicsSceneContext.PartDisplays.Remove(partDisplay.part);
                partDisplay.Dispose();
            }
            // A part display with no part makes Dispose skip the count decrement, because it tests
            // partDisplay.part for null.
            partDisplay = new PartDisplay(null);
        }

        #region IDisposable members

        /// <summary>
        /// The IsDisposed guard makes a second call do nothing here; base.Dispose runs in finally,
        /// so it runs even if releasing one resource throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!this.IsDisposed)
                {
                    // Detach and dispose the paired display of a subdivision body.
                    if (this is SubDivBodyDisplay subDiv && subDiv.otherDisplay != null)
                    {
                        subDiv.otherDisplay.partDisplay = null;
                        subDiv.otherDisplay.otherDisplay = null;
                        subDiv.otherDisplay.Dispose();
                    }

                    DisposeGraphics();

                    // Only displays that belong to a part hold a share of the count; after
                    // ConvertToIncomplete the part is null and nothing is decremented.
                    if (partDisplay != null && partDisplay.part != null)
                    {
                        if (--partDisplay.count == 0)
                        {
                            GraphicsSceneContext.PartDisplays.Remove(partDisplay.part);
                            partDisplay.Dispose();
                        }
                    }

                    if (metalTextDisplay != null)
                    {
                        metalTextDisplay.Dispose();
                        metalTextDisplay = null;
                    }

                    if (ConnectedMesh != null)
                    {
                        ConnectedMesh.Dispose();
                        ConnectedMesh = null;
                    }

                    if (lattice != null)
                    {
                        lattice.Dispose();
                        lattice = null;
                    }

                    if (melmedexMesh != null)
                    {
                        melmedexMesh.Dispose();
                        melmedexMesh = null;
                    }

                    // Face info is disposed from both maps; ConvertToIncomplete nulls perFaceInfo
                    // after moving its values, so no object sits in both.
                    if (perFaceInfo != null)
                    {
                        foreach (IFaceInfo faceInfo in perFaceInfo.Values)
                            ((IDisposable)faceInfo).Dispose();

                        perFaceInfo = null;
                    }
                    if (perFaceInfoIncomplete != null)
                    {
                        foreach (IFaceInfo faceInfo in perFaceInfoIncomplete.Values)
                            ((IDisposable)faceInfo).Dispose();

                        perFaceInfoIncomplete = null;
                    }

                    // The body and part display references are cleared last, after the part count
                    // has been handled.
                    body = null;
                    partDisplay = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region IDisposableWithNotify members

        /// <summary>
        /// Nulling the buffer after Dispose makes later calls do nothing, since DisposeGraphics can
        /// run many times.
        /// </summary>
        internal void DisposeBoxMesh()
        {
            if (boxVB != null)
            {
                boxVB.Dispose();
                boxVB = null;
            }
        }

        /// <summary>
        /// Releases the mesh graphics through the part display, the punch cap and wall displays and
        /// the vertex graphics. The edge-range fields are cleared along with bodyRendering, because
        /// they describe that rendering.
        /// </summary>
        internal void DisposeBodyMesh()
        {
            if (partDisplay != null)
            {
                partDisplay.DisposePartMesh();
            }

            // punchWallDisplay is called without a null check, so it has to exist whenever
            // punchCapDisplays does.
            if (punchCapDisplays != null)
            {
                foreach (var capDisplay in punchCapDisplays.Values)
                {
                    capDisplay.DisposeGraphics();
                }

                punchWallDisplay.DisposeGraphics();
            }

            if (bodyRendering != null)
            {
                // bodyRendering is dropped without Dispose being called on it here.
                bodyRendering = null;

                regularEdgesRange = null;
                laminarEdgesRange = null;
                tangentEdgesRange = null;
                softEdgesRange = null;
                otherEdgesRange = null;
                flatBendEdgesRange = null;
                nonManifoldEdgesRange = null;
            }

            if (bodyVertexGraphics != null)
            {
                bodyVertexGraphics.Dispose();
                bodyVertexGraphics = null;
            }
            // The count is set to -1 on every call, whether or not vertex graphics existed.
            bodyVertexGraphicsCnt = -1;
        }

        /// <summary>
        /// Disposes and nulls the thin, thick and thick-round wire renderings; the loop body runs
        /// once.
        /// </summary>
        private void DisposeBodyWire()
        {
            for (;;)
            {
                if (renderingThin != null)
                {
                    renderingThin.Dispose();
                    renderingThin = null;
                }
                if (renderingThick != null)
                {
                    renderingThick.Dispose();
                    renderingThick = null;
                }
                if (renderingThickRound != null)
                {
                    renderingThickRound.Dispose();
                    renderingThickRound = null;
                }
                return;
            }
        }

        /// <summary>
        /// Releases, in order, the box mesh, the wire, the body mesh and the analysis mesh's
        /// graphics. The melmedexMesh object itself stays alive and is freed only by Dispose.
        /// </summary>
        public virtual void DisposeGraphics()
        {
            DisposeBoxMesh();
            DisposeBodyWire();

            DisposeBodyMesh();

            if (melmedexMesh != null)
            {
                melmedexMesh.DisposeGraphics();
            }
        }
        #endregion

        #region IBodyDisplayBase Members

        /// <summary>
        /// Example: faceting ready and textured requested gives isUVReady; untextured gives true;
        /// faceting not ready gives false either way.
        /// </summary>
        public bool IsBodyFacetingReady(bool textured)
        {
            // Don't build render data only (Meshes), if textures are requested and not available
            if (isFacetingReady)
                return !textured || isUVReady;
            else
                return false;
        }

        public bool IsBodyWireReady()
        {
            return isBuildBodyWireReady;
        }

        /// <summary>
        /// Faceting is built once; later calls do nothing until isFacetingReady is cleared.
        /// </summary>
        public void EnsureBodyFaceting()
        {
            if (!isFacetingReady)
                BuildBodyFaceting(false, -1, 0, null);
        }

        public void EnsureBodyWire()
        {
            if (!isBuildBodyWireReady)
            {
                // A pending transform is applied by rebuilding the faceting before the wire, so
                // that the wire is built for the current placement.
                if (isTransformPending)
                    BuildBodyFaceting(false, -1, 0, null);

                BuildBodyWireFrame(SceneSpecificClippingEdges);
            }
        }
        #endregion

        /// <summary>
        /// The edges a scene clips the body with, drawn with its wire (ClippedBodyDisplay gives the
        /// clip edges of its view); a plain body display has none.
        /// </summary>
        protected virtual ICollection<IEdge> SceneSpecificClippingEdges
        {
            // A plain display has no clipping edges, and BuildBodyWireFrame adds none when given
            // null.
            get { return null; }
        }

        /// <summary>
        /// The body's wire as the scene sees it under transform: every edge of the body, with its
        /// polyline, curve and visibility, as the modeler gives it. ClippedBodyDisplay gives the wire
        /// of its clipped body instead when it has one.
        /// </summary>
        public virtual ICollection<ExtendedWireRendering> GetSceneSpecificWireFrameRendering(OblaLio.Geometry.Matrix transform)
        {
            // Unlike BuildBodyWireFrame, this asks for RenderingMode.All under the caller's
            // transform. A missing or deleted body, or a null rendering, gives an empty collection
            // rather than null.
            ISolidBody solidBody = SolidBody;
            if (solidBody != null && !solidBody.IsDeleted)
            {
                IWireRendering wireRendering = ((IBodyWithFacesInternal)solidBody).GetWireRendering(RenderingMode.All, transform, null);
                if (wireRendering != null)
                    return wireRendering.ExtendedWireRenderings;
            }
            return OblaLio.Collections.EmptyCollection<ExtendedWireRendering>.Default;
        }

        /// <summary>
        /// The visible sets of a body's wire, in the order renderingSet holds them.
        /// </summary>
        static readonly Visibility[] bodyWireSets =
        {
            Visibility.VisibleRegular, Visibility.VisibleThinRegular, Visibility.VisibleLaminar, Visibility.VisibleThinLaminar,
            Visibility.VisibleTangent, Visibility.VisibleThinTangent, Visibility.VisibleFlatBend, Visibility.VisibleThinFlatBend
        };

        /// <summary>
        /// Builds the body's wire from the modeler's wire rendering of the body and the scene's
        /// clipping edges (drawn as regular edges). Each wire goes to the visible set the modeler
        /// gives it, or else the set of its edge's type (laminar, tangent and soft, flat bend, the
        /// rest regular), thin where the modeler marks it thin. vertex and vertexIndex hold the
        /// polylines as segments, curve the wires that have a curve and poly the others (the items
        /// WalkCurve and WalkPoly give), renderingSet the sets DrawWire builds its runs from.
        /// </summary>
        protected void BuildBodyWireFrame(ICollection<IEdge> clippingEdges)
        {
            // The old wire state and renderings are cleared before the arrays are rebuilt from
            // scratch.
            ResetWire();
            DisposeBodyWire();
            // One list per entry of bodyWireSets, indexed the same way, so wires[i] collects the
            // wires of set bodyWireSets[i].
            List<ExtendedWireRendering>[] wires = new List<ExtendedWireRendering>[bodyWireSets.Length];
            for (int i = 0; i < wires.Length; i++)
                wires[i] = new List<ExtendedWireRendering>();
            List<ExtendedWireRendering> all = new List<ExtendedWireRendering>();
            ISolidBody solidBody = SolidBody;
            if (solidBody != null && !solidBody.IsDeleted)
            {
                IWireRendering wireRendering = ((IBodyWithFacesInternal)solidBody).GetWireRendering(RenderingMode.Wireframe, OblaLio.Geometry.Matrix.Identity, null);
                if (wireRendering != null)
                    all.AddRange(wireRendering.ExtendedWireRenderings);
            }
            if (clippingEdges != null)
            {
                foreach (IEdge edge in clippingEdges)
                {
                    OblaLio.Geometry.ITrimmedCurve edgeCurve = (OblaLio.Geometry.ITrimmedCurve)edge;
                    // Each clipping edge must also be an ITrimmedCurve, or the cast throws. Its
                    // Segment is set, so it is counted as a curve and drawn in the regular set.
                    all.Add(new ExtendedWireRendering { Topology = edge, Segment = edgeCurve, Polyline = edgeCurve.GetPolyline(OblaLio.Geometry.PolylineAccuracy.Default), Visibility = Visibility.VisibleRegular });
                }
            }
            // The first pass sizes the arrays: a wire of k points adds k vertices and 2(k-1)
            // indices. For example, 4 points give 4 vertices and 6 indices, and a single point
            // gives 1 vertex and no index.
            int vertexCount = 0, indexCount = 0, polyCount = 0, curveCount = 0;
            foreach (ExtendedWireRendering wire in all)
            {
                // Wires with no polyline are skipped in both passes, so they are neither counted
                // nor drawn.
                if (wire.Polyline == null || wire.Polyline.Length == 0)
                    continue;
                // GetBodyWireVisibility must return one of the eight values of bodyWireSets;
                // IndexOf would give -1 otherwise, and the array access would throw.
                wires[Array.IndexOf(bodyWireSets, GetBodyWireVisibility(wire))].Add(wire);
                vertexCount += wire.Polyline.Length;
                indexCount += 2 * (wire.Polyline.Length - 1);
                if (wire.Segment != null)
                    curveCount++;
                else
                    polyCount++;
            }
            vertex = new OblaLio.Geometry.Point3D[vertexCount];
            vertexIndex = new int[indexCount];
            poly = new IRenderingPoly[polyCount];
            curve = new IRenderingCurve[curveCount];
            ILayer layer = (body as IHasLayer)?.Layer;
            List<WireRenderingSet> sets = new List<WireRenderingSet>();
            // The second pass fills the arrays set by set, in bodyWireSets order, so each set owns
            // one contiguous slice. Example: a regular set with wires of 3 and 2 points takes
            // vertices 0 to 4 and indices 0 to 5, and the next set starts at vertex 5 and index
            // 5+1.
            int v = 0, n = 0, p = 0, c = 0;
            for (int i = 0; i < bodyWireSets.Length; i++)
            {
                // Empty sets are left out, so renderingSet holds only sets with wires, and
                // dxRenderingStart is the set's position in that array.
                if (wires[i].Count == 0)
                    continue;
                WireRenderingSet set = new WireRenderingSet(bodyWireSets[i]);
                set.vertexStart = v;
                set.indexStart = n;
                set.polyStart = p;
                set.curveStart = c;
                set.dxRenderingStart = sets.Count;
                foreach (ExtendedWireRendering wire in wires[i])
                {
                    if (wire.Segment != null)
                        curve[c++] = new HiddenLineCurve(bodyWireSets[i], 0, wire.Segment, layer);
                    else
                        poly[p++] = new HiddenLinePoly(bodyWireSets[i], 0, wire.Polyline, layer);
                    // Segments join neighbouring points of one wire only: j stops one short of v,
                    // so no segment links one wire's last point to the next wire's first.
                    int first = v;
                    foreach (OblaLio.Geometry.Point3D point in wire.Polyline)
                        vertex[v++] = point;
                    for (int j = first; j < v - 1; j++)
                    {
                        vertexIndex[n++] = j;
                        vertexIndex[n++] = j + 1;
                    }
                }
                set.vertexCount = v - set.vertexStart;
                set.indexCount = n - set.indexStart;
                set.polyCount = p - set.polyStart;
                set.curveCount = c - set.curveStart;
                sets.Add(set);
                // Only non-empty sets are stored in their named fields here.
                switch (bodyWireSets[i])
                {
                    case Visibility.VisibleRegular: visibleRegular = set; break;
                    case Visibility.VisibleThinRegular: visibleThinRegular = set; break;
                    case Visibility.VisibleLaminar: visibleLaminar = set; break;
                    case Visibility.VisibleThinLaminar: visibleThinLaminar = set; break;
                    case Visibility.VisibleTangent: visibleTangent = set; break;
                    case Visibility.VisibleThinTangent: visibleThinTangent = set; break;
                    case Visibility.VisibleFlatBend: visibleFlatBend = set; break;
                    case Visibility.VisibleThinFlatBend: visibleThinFlatBend = set; break;
                }
            }
            renderingSet = sets.ToArray();
            // DrawWire draws nothing while vertex is null: a body without edges has none.
            if (vertexCount == 0)
                vertex = null;
            isBuildBodyWireReady = true;
        }

        /// <summary>
        /// The visible set a wire of the body belongs to (see BuildBodyWireFrame).
        /// </summary>
        Visibility GetBodyWireVisibility(ExtendedWireRendering wire)
        {
            // Keeps just the four base visibility bits. Exactly one of them is used as it stands;
            // none or several fall back to the edge's type, and topology that is not an edge falls
            // back to regular. The Thin bit is then carried over from the modeler's value.
            Visibility visibility = wire.Visibility & (Visibility.VisibleRegular | Visibility.VisibleLaminar | Visibility.VisibleTangent | Visibility.VisibleFlatBend);
            if (visibility != Visibility.VisibleRegular && visibility != Visibility.VisibleLaminar && visibility != Visibility.VisibleTangent && visibility != Visibility.VisibleFlatBend)
            {
                visibility = Visibility.VisibleRegular;
                IEdge edge = wire.Topology as IEdge;
                if (edge != null)
                {
                    switch (GetBodyDisplayEdgeType(edge))
                    {
                        case EdgeByType.Laminar: visibility = Visibility.VisibleLaminar; break;
                        case EdgeByType.Tangent:
                        case EdgeByType.Soft: visibility = Visibility.VisibleTangent; break;
                        case EdgeByType.Bend: visibility = Visibility.VisibleFlatBend; break;
                    }
                }
            }
            // The result with Thin added has to match one of the thin entries of bodyWireSets for
            // BuildBodyWireFrame to find its set.
            return (wire.Visibility & Visibility.Thin) != 0 ? visibility | Visibility.Thin : visibility;
        }

        /// <summary>
        /// Wraps one display as the list BuildBodyMesh takes when the display belongs to no part.
        /// </summary>
        protected static IList<BodyDisplay> BodyDisplays(BodyDisplay display)
        {
            return new BodyDisplay[] { display };
        }

        /// <summary>
        /// The stride only grows. When the part's stride is below the request, faceting is reset
        /// for every affected display that lacks UVs, the body mesh is disposed and the stride is
        /// raised. Example: stride 8 asked for 12 resets and returns true; asked for 8, it returns
        /// false and changes nothing.
        /// </summary>
        public virtual bool ValidateBodyMesh(int strideSize)
        {
            for (;;)
            {
                if (partDisplay.strideSize < strideSize)
                {
                    if (partDisplay.part == null)
                    {
                        if (!IsUVReady)
                            ResetFaceting(true);
                    }
                    else
                    {
                        // Every display of the part is checked, since they share the part mesh
                        // being rebuilt.
                        foreach (BodyDisplay b in partDisplay.GetBodyDisplays())
                        {
                            if (!b.IsUVReady)
                                b.ResetFaceting(true);
                        }
                    }

                    DisposeBodyMesh();

                    partDisplay.strideSize = strideSize;
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Checks the analysis mesh for changes first. It then builds the part mesh once for all
        /// displays of the part, or for this display alone, and finally refreshes the analysis mesh
        /// graphics. The loop body runs once.
        /// </summary>
        public virtual void EnsureGraphics()
        {
            for (;;)
            {
                if (melmedexBodyMesh != null)
                {
                    CheckUpdateMelmedexMesh();
                }

                if (!partDisplay.meshReady)
                {
                    if (partDisplay.part != null)
                    {
                        IList<BodyDisplay> displays = partDisplay.GetBodyDisplays();
                        // The faces and edges are built into the part display's fields, so
                        // displays sharing the part use one mesh and meshReady stops a rebuild by
                        // each of them.
                        createMeshTime = BuildBodyMesh(partDisplay.strideSize, displays, ref partDisplay.dxFaces, ref partDisplay.dxEdges);
                    }
                    else
                    {
                        IList<BodyDisplay> displays = BodyDisplays(this);
                        createMeshTime = BuildBodyMesh(partDisplay.strideSize, displays, ref partDisplay.dxFaces, ref partDisplay.dxEdges);
                    }
                    partDisplay.meshReady = true;
                }

                if (melmedexMesh != null && !melmedexMesh.ready)
                {
                    // Stopwatch milliseconds spent on the analysis mesh graphics are added to the
                    // scene context's meshing total.
                    var tmp = GraphicsScene.Stopwatch.ElapsedMilliseconds;
                    TryUpdateMelmedexMeshGraphics();
                    tmp = GraphicsScene.Stopwatch.ElapsedMilliseconds - tmp;

                    GraphicsSceneContext.meshingGraphicsTime += tmp;
                }
                return;
            }
        }

        /// <summary>
        /// melmedexBodyMesh must be non-null, as EnsureGraphics checks before calling. The stored
        /// update state is taken first, so an empty region is handled once and is not looked at
        /// again until the state changes.
        /// </summary>
        internal virtual void CheckUpdateMelmedexMesh()
        {
            if (melmedexMeshUpdateState != melmedexBodyMesh.UpdateState)
            {
                melmedexMeshUpdateState = melmedexBodyMesh.UpdateState;

                #region ### fetch new data, check if mesh region empty and delete graphics ###
                // An empty mesh region deletes the analysis mesh graphics and leaves melmedexMesh not
                // re-created.
                if (melmedexBodyMesh.IsEmpty)
                {
                    DeleteMelmedexMesh();
                    return;
                }

                var pending = false;
                var pendingTransform = false;
                // The pending flags are carried from the old mesh into the new one before the old
                // one is disposed.
                if (melmedexMesh != null)
                {
                    pending = melmedexMesh.pending;
                    pendingTransform = melmedexMesh.pendingTransform;
                    melmedexMesh.Dispose();
                }
                melmedexMesh = new AnalysisMesh();
                melmedexMesh.meshstate = ((IMelmedexMeshState)melmedexBodyMesh).MeshState;
                melmedexMesh.pending = pending;
                melmedexMesh.pendingTransform = pendingTransform;
                melmedexMesh.displayState = (int)melmedexBodyMesh.RegionMesh.RegionMeshDisplay.GetDisplayState();
                melmedexMesh.coloringMode = (int)melmedexBodyMesh.RegionMesh.RegionMeshDisplay.GetActiveMeshColoring();

                if (GraphicsSceneContext.amiMeshingAutoUpdate)
                {
                    if (melmedexMesh.meshstate == MelmedexMeshState.Protected)
                    {
                        // no auto update
                    }
                    else
                    {
                        // With auto update on and the mesh not protected, a pending mesh is taken
                        // off the context's pending list and its flags are cleared.
                        if (pending)
                        {
                            GraphicsSceneContext.bodyDisplayWithPendingMelmedexMesh.Remove(this);
                            melmedexMesh.pending = false;
                            melmedexMesh.pendingTransform = false;
                        }
                    }
                }
                // A new mesh starts unready, so the next EnsureGraphics builds its graphics.
                melmedexMesh.ready = false;
                #endregion
            }
        }

        public void TrySetMelmedexMeshPending(bool pending)
        {
            // Does nothing while there is no analysis mesh, so a pending flag set before the mesh
            // exists is lost.
            if (melmedexMesh != null) melmedexMesh.pending = pending;
        }
    }
}
#pragma warning restore CS1591
