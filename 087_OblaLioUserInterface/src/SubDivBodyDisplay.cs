/*
 * Keeps a linked pair of displays for one subdivision body: one facets the smooth surface and the
 * other facets the control cage. Each display holds the other in otherDisplay, so changing the
 * style keeps the faceting already built for both modes. SetDisplayStyle keeps the style the same
 * on both displays. BuildBodyFaceting tessellates either surface faces or cage faces, reusing
 * cached per-face data when incremental tessellation allows it, and then rebuilds the edge table.
 * Reading, writing and hit testing are sent to whichever display of the pair matches the current
 * style, and UpdateHit refines hits that GetHitListOrNull found.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// <para>
    /// A body display supporting subdiv bodies.
    /// </para>
    /// </summary>
    public class SubDivBodyDisplay : BodyDisplay
    {
        /// <summary>
        /// True when this display facets the limit surface and false when it facets the control
        /// cage. It is fixed at construction, and the partner display always holds the opposite
        /// value.
        /// </summary>
        internal readonly bool isSurface;
        /// <summary>
        /// Partner display with the opposite isSurface value. The two displays reference each
        /// other, so either one can reach the other's faceting and state.
        /// </summary>
        internal SubDivBodyDisplay otherDisplay;

        // Always create a display for both modes: this allows us to retain display data when toggling back and forth
        internal SubDivBodyDisplay(OblaLio.IDesignBody desBody, SubDivDisplayStyle style, bool surface,
            IPart part, SubDivBodyDisplay other = null)
            : base(desBody, part)
        {
            this.isSurface = surface;
            this.DisplayStyle = style;
            // Without a partner, one is created with the opposite surface flag and this display as
            // its partner. The partner's own constructor then takes the else branch, so only two
            // displays exist.
            if (other == null)
            {
                // Ensure the relative display is created
                this.otherDisplay = new SubDivBodyDisplay(desBody, style, !surface, null, this);
            }
            else
            {
                this.otherDisplay = other;
                // The partner is constructed with a null part, so it shares the creator's
                // partDisplay instead of getting one from the base constructor.
                this.partDisplay = other.partDisplay;
            }
        }

        // Ensure the relative display is created, build other display off incomplete body.
        internal SubDivBodyDisplay(OblaLio.IDesignBody desBody, bool surface, SubDivDisplayStyle style,
            BodyDisplay incomplete, SubDivBodyDisplay other = null)
        {
            // This constructor does not pass the body to a base constructor, so the body and the
            // settings below are copied by hand from the incomplete display.
            this.body = desBody;
            this.isSurface = surface;
            this.DisplayStyle = style;


            // Tessellation settings are copied to both displays of the pair, so they facet with
            // the same quality, tolerances and edge length.
            this.strideSize = incomplete.strideSize;
            this.buildEdgeRendering = incomplete.buildEdgeRendering;
            this.tessellationQuality = incomplete.tessellationQuality;
            this.surfaceTol = incomplete.surfaceTol;
            this.normalTol = incomplete.normalTol;
            this.maxEdgeLength = incomplete.maxEdgeLength;
            this.aspectRatio = incomplete.aspectRatio;
            // Faceting state goes only to the display whose mode matches the style: the surface
            // display when the style is not Cage, and the cage display when it is. For example,
            // with style Cage the surface display gets false here and keeps default state. The
            // cage display gets true and inherits the incomplete display's counts, box and
            // per-face and per-edge data.
            if ((isSurface && style != SubDivDisplayStyle.Cage) || (!isSurface && style == SubDivDisplayStyle.Cage))
            {
                this.updateState = incomplete.updateState;
                this.changeState = incomplete.changeState;
                this.isUVReady = incomplete.isUVReady;
                this.isFacetingReady = incomplete.isFacetingReady;
                this.meshVertexCount = incomplete.meshVertexCount;
                this.meshFacetCount = incomplete.meshFacetCount;
                this.meshBox = incomplete.meshBox;
                this.perEdgeInfoIncomplete = incomplete.perEdgeInfoIncomplete;
                this.perFaceInfoIncomplete = incomplete.perFaceInfoIncomplete;
            }
            if (other == null)
            {
                // The partner is always built with the opposite surface value. Passing this as "other" stops
                // the recursion after one level, so the pair holds exactly two displays.
                this.otherDisplay = new SubDivBodyDisplay(desBody, !surface, style, incomplete, this);
            }
            else
            {
                this.otherDisplay = other;
            }
        }

        /// <summary>Get the subdivision display style for drawing</summary>
        public SubDivDisplayStyle DisplayStyle
        {
            // The setter is internal so that callers outside go through SetDisplayStyle, which
            // keeps both displays of the pair on the same style.
            get;
            internal set;
        }

        /// <summary>
        /// Always succeeds. It hands back this display or its partner, whichever has isSurface set.
        /// </summary>
        public bool TryGetSurfaceDisplay(out BodyDisplay surfaceDisplay)
        {
            surfaceDisplay = this.isSurface ? (BodyDisplay)this : this.otherDisplay;
            return true;
        }
        /// <summary>
        /// Always succeeds. The out parameter receives the display without isSurface, which is the
        /// cage display of the pair.
        /// </summary>
        public bool TryGetCageDisplay(out BodyDisplay surfaceDisplay)
        {
            surfaceDisplay = this.isSurface ? this.otherDisplay : (BodyDisplay)this;
            return true;
        }

        /// <summary> Set the display style, and ensure the associated display is consistent</summary>
        internal SubDivDisplayStyle SetDisplayStyle(SubDivDisplayStyle style)
        {
            // The previous style is returned whether or not it changed. When the style differs,
            // both displays get the new style and both drop their graphics.
            SubDivDisplayStyle oldStyle = this.DisplayStyle;
            if (this.DisplayStyle != style)
            {
                this.DisplayStyle = style;
                this.otherDisplay.DisplayStyle = style;
                base.DisposeGraphics();
                this.otherDisplay.DisposeGraphics();
            }
            return oldStyle;
        }
        /// <summary> Disposes any rendering objects and caches faceted data</summary>
        protected internal override void Reset()
        {
            // Only this display is reset. Its partner keeps whatever it holds.
            base.ResetInternal(); // keep half-completed data
        }
        /// <summary> Updates all out-of-date data needed for rendering when this is rendering in the viewport.
        /// Only called by rendering. </summary>
        public override void Validate()
        {
            // Each display of the pair is checked on its own and validated only when its
            // updateState is not empty. Rendering either display therefore refreshes both.
            if (!updateState.IsEmpty)
                base.ValidateInternal();
            if (!otherDisplay.updateState.IsEmpty)
                this.otherDisplay.ValidateInternal();
        }

        internal override bool CompleteReadFacets(IDesignBody body, IPart part)
        {
            bool retval;
            // Which display does the reading depends only on the style, not on isSurface. Under
            // Cage the partner reads and this display copies its partDisplay. Otherwise this
            // display reads and pushes its partDisplay to the partner. partDisplay is shared only
            // when the read succeeds.
            if (this.DisplayStyle == SubDivDisplayStyle.Cage)
            {
                retval = this.otherDisplay.CompleteReadFacetsInternal(body, part);
                if (retval)
                    this.partDisplay = this.otherDisplay.partDisplay;
            }
            else
            {
                retval = CompleteReadFacetsInternal(body, part);
                if (retval)
                    this.otherDisplay.partDisplay = this.partDisplay;
            }
            return retval;
        }

        /// <summary>
        /// Build body faceting data. This only does the tessellated mesh, and is intended for non-rendering queries, such as approximating volume. It behaves similar to the BodyDisplay implementation for arguments and behavior.
        /// </summary>
        /// <param name="fullTessellation"> rebuild the faceted data</param>
        /// <param name="quality"> override display specified quality</param>
        /// <param name="edgeLength">maximum edge length of facets</param>
        /// <param name="progressProxy">Callback for tracking progress</param>
        public override void BuildBodyFaceting(bool fullTessellation, int quality, double edgeLength, ProgressTrackerTaskProxy progressProxy)
        {
            // Release faceting data
            this.meshBox = Box.Empty;
            // Existing faceting is dropped and every counter is zeroed, so the sums built below
            // start fresh. isFacetingReady stays false unless the build reaches its end.
            base.DisposeBoxMesh();
            base.DisposeBodyMesh();
            this.regularEdgesCount = 0;
            this.laminarEdgesCount = 0;
            this.tangentEdgesCount = 0;
            this.softEdgesCount = 0;
            this.otherEdgesCount = 0;
            this.flatBendEdgesCount = 0;
            this.meshVertexCount = 0;
            this.meshFacetCount = 0;
            this.perEdgeInfo = null;
            this.isFacetingReady = false;
            ISolidBody solidBody = this.SolidBody;
            // A missing or deleted body leaves the display emptied and not ready for faceting.
            if (solidBody != null && !solidBody.IsDeleted)
            {
                IBodyForm geomBody = this.Form;
                // The template is null when there is no design body. Newly rendered faces then get
                // no design face id.
                IRawFormTemplate template = body == null ? null : ((INominalBody)body).Definition.RawFormTemplate;
                // A positive quality argument overrides the stored quality. If no quality has been
                // set yet, the scene default is used and a full rebuild is forced.
                if (quality > 0)
                    this.InitTessellationQuality(quality);
                else if (this.tessellationQuality <= 0)
                {
                    this.InitTessellationQuality(GraphicsSceneContext.TessellationQuality);
                    fullTessellation = true;
                }
                BodyDisplay.FaceUpdateStateProxy faceUpdateStateProxy = this.GetFaceUpdateStateProxy();
                this.newFaces = null;
                // Cached faces are reused only when incremental tessellation is on, a full rebuild
                // was not requested and no transform is pending. Otherwise newFaces stays null,
                // which marks a full rebuild below.
                if (GraphicsSceneContext.IncrementalTessellation && !fullTessellation && !this.isTransformPending)
                {
                    // if no improments, at least we keep old faces
                    if (this.perFaceInfo != null)
                    {
                        // Collects the cached face data that still matches the body. It replaces
                        // perFaceInfo once the scan succeeds.
                        var retainedPerFaceInfo = new Dictionary<IFace, IFaceInfo>();

                        this.newFaces = new List<IFace>();
                        this.oldFaces = new List<ObjectId>();
                        foreach (IFace face in ((IBodyWithFacesInternal)solidBody).Faces)
                        {
                            ISubDivFace sdFace = face as ISubDivFace;
                            //if surface display ignore cage hole surface, if cage display ignore surface
                            if (sdFace != null && sdFace.IsHole && this.isSurface)
                                continue;
                            if (sdFace == null && !this.isSurface)
                                continue;
                            IFaceInfo value;
                            // A cached face whose update state still matches is kept. Its vertex,
                            // facet and box totals are added, and it is removed from perFaceInfo,
                            // so only stale entries remain there after the loop. Faces that are
                            // changed or not cached are queued in newFaces.
                            if (this.perFaceInfo.TryGetValue(face, out value))
                            {
                                FaceInfo faceInfo = (FaceInfo)value;
                                ObjectId updateState = faceUpdateStateProxy.GetUpdateState(face, geomBody);
                                if (faceInfo.updateState == updateState)
                                {
                                    // One cached face without UV-ready data stops reuse for the
                                    // whole body. newFaces set to null turns this pass into a full
                                    // rebuild.
                                    if (!faceInfo.IsUVReady)
                                    {
                                        //the faces are out of date in cache, so are the data
                                        this.newFaces = null;
                                        this.oldFaces = OblaLio.Collections.EmptyList<ObjectId>.Default;
                                        break;
                                    }
                                    this.meshVertexCount += faceInfo.FacetsVerticesCount;
                                    // Facets are triangles, so the index count is divided by
                                    // three. For example, 36 indices give 12 facets.
                                    this.meshFacetCount += faceInfo.FacetsIndicesCount / 3;
                                    this.meshBox += faceInfo.MeshBox;
                                    retainedPerFaceInfo.Add(face, faceInfo);
                                    this.perFaceInfo.Remove(face);
                                }
                                else this.newFaces.Add(face);
                            }
                            else this.newFaces.Add(face);
                        }
                        // Entries still in perFaceInfo belong to faces that were not kept. Their
                        // ids are added to oldFaces and their data is cleared before the retained
                        // dictionary replaces perFaceInfo.
                        if (this.newFaces != null)
                        {
                            if (this.perFaceInfo != null)
                            {
                                foreach (KeyValuePair<IFace, IFaceInfo> item in this.perFaceInfo)
                                {
                                    FaceInfo item2 = (FaceInfo)item.Value;
                                    if (!retainedPerFaceInfo.ContainsKey(item.Key))
                                        this.oldFaces.Add(item2.Id);
                                    item2.Clear();
                                }
                            }
                            this.perFaceInfo = retainedPerFaceInfo;
                        }
                        else
                        {
                            // After an abort, the retained entries must be cleared here, because
                            // they were already removed from perFaceInfo and the full-rebuild
                            // clearing below would not reach them.
                            foreach (IFaceInfo value in retainedPerFaceInfo.Values)
                                ((FaceInfo)value).Clear();
                        }
                    }
                }
                // This is the full-rebuild path. All cached face data is cleared, and any totals
                // gathered before an abort are thrown away.
                if (this.newFaces == null)
                {
                    if (this.perFaceInfo != null)
                    {
                        foreach (IFaceInfo value2 in this.perFaceInfo.Values)
                            ((FaceInfo)value2).Clear();
                        this.perFaceInfo.Clear();
                    }
                    this.meshVertexCount = 0;
                    this.meshFacetCount = 0;
                    this.meshBox = Box.Empty;
                }

                // Maps edge keys to edge data for this pass. It is passed to
                // BuildFaceEdgesRendering and filled from the edge ranges of every face below,
                // then stored as perEdgeInfo.
                Dictionary<int, EdgeInfo> dictionary = new Dictionary<int, EdgeInfo>();
                if (this.perFaceInfo == null)
                    this.perFaceInfo = new Dictionary<IFace, IFaceInfo>(); // single use dictionary
                // Tessellation runs for a full rebuild or when some faces changed. When
                // incremental reuse covered every face, newFaces becomes an empty list and only
                // the edge table is rebuilt.
                if (this.newFaces == null || this.newFaces.Count > 0)
                {
                    bool multi = OblaLio.UserSettings.Default.MultiThreadedFaceting;
                    // The custom quality level uses the stored tolerances, aspect ratio and edge
                    // length. Any other level is passed as a quality level.
                    TessellationInfo tessellation = this.tessellationQuality == TessellationInfo.CustomTessellationQuality ?
                        new TessellationInfo(this.surfaceTol, this.normalTol, this.aspectRatio, this.maxEdgeLength, multi) : new TessellationInfo(this.tessellationQuality, multi);
                    // A positive edgeLength argument overrides the maximum facet edge length from
                    // the quality settings.
                    if (edgeLength > 0)
                        tessellation.MaximumEdgeLength = edgeLength;
                    if (GraphicsSceneContext.SpecialResultsActive)
                        tessellation.BodyDiameter = this.diameter;
                    if (progressProxy != null)
                    {
                        tessellation.ProgressTracker = progressProxy.ProgressTracker;
                        tessellation.ProgressTrackerText = OblaLio.Properties.Resources.ProgressTrackerFacetingFace;
                    }
                    // The surface display requests facet rendering of the faces, and the cage
                    // display requests control cage rendering, both for the same newFaces list.
                    IBodyRendering rendering = isSurface ? ((IBodyWithFacesInternal)solidBody).GetFacetRendering(this.newFaces, tessellation)
                        : ((ISubDivBodyInternal)(ISubDivBody)solidBody).GetControlCageRendering(this.newFaces, tessellation);
                    if (rendering != null)
                    {
                        foreach (KeyValuePair<IFace, IFaceRendering> rend in rendering.FaceRendering)
                        {
                            // Each rendered face gets fresh data stamped with its current update
                            // state. The next incremental pass compares against this stamp.
                            FaceInfo wface = new FaceInfo() { updateState = faceUpdateStateProxy.GetUpdateState(rend.Key, geomBody) };
                            IFaceInfo value;
                            // Replacing an existing entry keeps its Id and disposes the old data.
                            // A face seen for the first time takes its Id from the template when
                            // one exists.
                            if (perFaceInfo.TryGetValue(rend.Key, out value))
                            {
                                wface.Id = ((FaceInfo)value).Id;
                                ((FaceInfo)value).Dispose();
                            }
                            else if (template != null)
                                wface.Id = template.GetDesignFaceId(rend.Key);
                            perFaceInfo[rend.Key] = wface;
                            // A face that returns no facets still gets an entry in perFaceInfo,
                            // but it adds nothing to the counts or the mesh box.
                            if (rend.Value != null && rend.Value.FacetCount > 0)
                            {
                                IFaceRendering faceRendering = rend.Value;
                                BuildFaceRendering(rend.Key, faceRendering, wface, ref this.meshBox, false); // building the rendering is needed for hit testing as well as rendering
                                if (this.buildEdgeRendering && faceRendering.EdgeRendering.Count > 0)
                                    BuildFaceEdgesRendering(faceRendering.EdgeRendering, wface, dictionary, null, (INominalForm)geomBody);
                                this.meshVertexCount += wface.FacetsVerticesCount;
                                this.meshFacetCount += wface.FacetsIndicesCount / 3;
                            }
                            else
                            {
                                if (Session.ShowDebugOptions)
                                {
                                    Trace.WriteLine(string.Format("no faceting for {0}", rend.Key.ToString()));
                                }
                            }

                            if (progressProxy != null)
                            {
                                progressProxy.Count++;
                                // Progress is an integer percentage, and the tracker is stepped
                                // only when the percentage changes. For example, Count 3 of Total
                                // 8 gives 300 / 8 = 37.
                                int step = progressProxy.Count * 100 / progressProxy.Total;
                                if (progressProxy.Step != step)
                                {
                                    progressProxy.Step = step;
                                    progressProxy.ProgressTracker.Step(progressProxy.Step);
                                }
                            }
                        }
                    }
                }
                else this.newFaces = OblaLio.Collections.EmptyList<IFace>.Default;

                // Counts distinct edges per type, indexed by the EdgeByType value cast to int.
                // Slot 15 is summed into otherEdgesCount.
                int[] edgeCounts = new int[16];
                foreach (KeyValuePair<IFace, IFaceInfo> item3 in this.perFaceInfo)
                {
                    FaceInfo value2 = (FaceInfo)item3.Value;
                    EdgesRanges edgesRanges = value2.GetEdgesRanges();
                    if (edgesRanges.Count <= 0)
                        continue;
                    for (int i = 0; i < edgesRanges.Count; i++)
                    {
                        if (edgesRanges[i].count == 0)
                            continue;
                        EdgeRange edgeRange = edgesRanges[i];
                        // An edge shared by several faces is counted once. The first face seen
                        // owns its EdgeInfo, and i is the edge's index in that face's range table,
                        // which hit testing later uses to find its segments.
                        if (!dictionary.ContainsKey(edgeRange.Key))
                        {
                            EdgeByType type = edgeRange.Type;
                            EdgeInfo wedge = new EdgeInfo(value2, type, i); // creates without initialization
                            dictionary.Add(edgeRange.Key, wedge);
                            edgeCounts[(int)type]++;
                        }
                    }
                }
                // The counters were zeroed at the start, so these additions give the totals for
                // this pass.
                this.regularEdgesCount += edgeCounts[(int)EdgeByType.Regular];
                this.laminarEdgesCount += edgeCounts[(int)EdgeByType.Laminar];
                this.tangentEdgesCount += edgeCounts[(int)EdgeByType.Tangent];
                this.softEdgesCount += edgeCounts[(int)EdgeByType.SoftMillable];
                this.flatBendEdgesCount += edgeCounts[(int)EdgeByType.FlatBend];
                this.otherEdgesCount += edgeCounts[15];
                // perEdgeInfo stays null when no face has any edge range.
                if (dictionary.Count > 0)
                    this.perEdgeInfo = dictionary;
                this.isFacetingReady = true;
                this.isUVReady = true;
                // The transform state is reset on this display, because the faceting that was
                // just built already reflects the current placement.
                this.pendingTransform = Matrix.Identity;
                // A pending transform is cleared because the faceting just built already reflects
                // the current placement.
                this.isTransformPending = false;
                // The definition's update and change states are recorded as the states this
                // faceting matches.
                if (body != null)
                {
                    IDefinition definition = body.Definition;
                    updateState = definition.UpdateState;
                    changeState = definition.ChangeState;
                }

                AssertMeshBoxValid();
                // After the box check, the body mesh is disposed again, so only the per-face data
                // built in this pass remains.
                base.DisposeBodyMesh();
            }
        }

        /// <summary>
        /// The cage display reports every edge as Regular. The surface display uses the base
        /// classification.
        /// </summary>
        protected override EdgeByType GetBodyDisplayEdgeType(IEdge edge)
        {
            if (!isSurface)
                return EdgeByType.Regular;
            return base.GetBodyDisplayEdgeType(edge);
        }

        /// <summary>
        /// Writes or output mesh data for a body.
        /// </summary>
        /// <param name="type"> Output targeting mode, either rendering, export, or topology</param>
        /// <param name="id"> ID of the GraphicsDefn holding this display</param>
        /// <param name="binWriter"> Stream to write to</param>
        /// <param name="masters"> Lookup used for instancing displays</param>
        /// <param name="incremental">Write a delta of the rendering information (for undo/redo)</param>
        internal override void WriteBodyInfo(GraphicsSceneContext.FacetsWriterType type, ObjectId id, BinaryStreamWriter binWriter, Dictionary<IntPtr, ObjectId> masters, bool incremental)
        {
            // The surface display always writes itself. The cage display writes itself only under
            // the Cage style and otherwise forwards to its surface partner. Because that partner
            // has isSurface set, forwarding happens at most once.
            if(isSurface || this.DisplayStyle == SubDivDisplayStyle.Cage)
            {
                base.WriteBodyInfo(type, id, binWriter, masters, incremental);
                return;
            }
            // this handles writing all sorts of stream output needed, as well as moving buffers to the gfx card
            otherDisplay.WriteBodyInfo(type, id, binWriter, masters, incremental);
        }

        /// <summary> Hit testing is used for selecting. </summary>
        public override SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            // Returns null from the display that is not being shown: the cage display under the
            // Surface style, and the surface display under Cage or any higher style.
            if ((this.DisplayStyle == SubDivDisplayStyle.Surface && !isSurface)
                || ((int)this.DisplayStyle >= (int)SubDivDisplayStyle.Cage && isSurface))
                return null;
            // The bounding box test rejects rays that cannot touch the body before any facets are
            // examined.
            if (cursorRay.QuickReject(this.BoundingBox))
                return null;
            SelectionHitList selectionHitList = null;
            GraphicsScene graphicsScene = renderer.OriginalScene as GraphicsScene;



            // Each face mesh the ray hits adds its own hit, so several faces along the ray can all
            // be listed. Cage hole faces and faces without vertices are skipped.
            if (this.perFaceInfo != null)
            {
                    RayInfo rayInfo = new RayInfo(cursorRay.Ray, cursorRay.HitRadius, false, false);
                    foreach (KeyValuePair<IFace, IFaceInfo> keyValuePair in this.perFaceInfo)
                    {
                        ISubDivFace fc = keyValuePair.Key as ISubDivFace;
                        if (fc != null && fc.IsHole)
                            continue;
                        if (keyValuePair.Value.FacetsVerticesCount <= 0)
                            continue;
                        MeshHitInfoInternal MeshHitInfoInternal;
                        if (D3DHelper.HitTestFaceMesh(ref rayInfo, (FaceInfoInternal)(keyValuePair.Value as FaceInfo), out MeshHitInfoInternal))
                        {
                            IDesignFace designFace = this.Form.GetDesignFace(keyValuePair.Key);
                            ICurveEvaluation curveEvaluation = cursorRay.Ray.ProjectPoint(MeshHitInfoInternal.HitPoint);
                            SelectionHitList.AddHit(ref selectionHitList, new SelectionHit(designFace, MeshHitInfoInternal.HitPoint, curveEvaluation.Param));
                        }
                    }
                if (this.perEdgeInfo != null)
                {
                    ILine line = cursorRay.Ray;
                    Point3D origin = line.Origin;
                    Direction direction = line.Direction;
                    double hitRadius = cursorRay.HitRadius;
                    INominalForm nominalForm = (INominalForm)this.Form;
                    foreach (IEdge edge in ((IBodyWithEdgesInternal)this.SolidBody).Edges)
                    {
                        EdgeInfo edgeInfo;
                        // Edges with no entry in the edge table were never faceted, so they cannot
                        // be hit.
                        if (this.perEdgeInfo.TryGetValue(edge.Key.Value, out edgeInfo))
                        {
                            FaceInfo faceInfo = edgeInfo.faceInfo;
                            EdgeRange edgeRange = faceInfo.GetEdgesRanges()[edgeInfo.faceEdgeTableIndex];
                            FacetsVertices facetsVertices = faceInfo.GetFacetsVertices();
                            EdgesIndices edgesIndices = faceInfo.GetEdgesIndices();
                            Point3D origin2 = Point3D.Origin;
                            double resultParam = double.MaxValue;
                            IEdge edge2 = null;
                            int i = 0;
                            int index = edgeRange.Start;
                            // An edge range holds Count segments, each made of two consecutive
                            // entries in edgesIndices, so index moves on by two per step. For
                            // example, Start 10 and Count 3 read the pairs 10–11, 12–13 and 14–15.
                            // The segment nearest along the ray wins.
                            while (i < edgeRange.Count)
                            {
                                FaceVertex faceVertex = facetsVertices[edgesIndices[index++]];
                                FaceVertex faceVertex2 = facetsVertices[edgesIndices[index++]];
                                Point3D a;
                                if (CurveHelper.SelectSegment(origin, direction, hitRadius, faceVertex.Position, faceVertex2.Position, out a))
                                {
                                    ICurveEvaluation curveEvaluation2 = cursorRay.Ray.ProjectPoint(a);
                                    if (resultParam > curveEvaluation2.Param)
                                    {
                                        resultParam = curveEvaluation2.Param;
                                        edge2 = edge;
                                        origin2 = a;
                                    }
                                }
                                i++;
                            }
                            if (edge2 != null)
                            {
                                double pixelSize = graphicsScene.GetPixelSize(origin2);
                                IDesignEdge designEdge = nominalForm.GetDesignEdge(edge2);
                                // The edge hit's ray parameter is reduced by five pixel sizes at
                                // the hit point, and vertex hits below by six. At equal depth a
                                // vertex therefore sorts before its edge, and an edge before the
                                // face behind it.
                                SelectionHitList.AddHit(ref selectionHitList, new SelectionHit(designEdge, origin2, resultParam - pixelSize * 5.0));
                                // Endpoints of the hit edge that lie near the cursor add vertex
                                // hits on top of the edge hit.
                                foreach (var vertexInfo in SelectVertex(isSurface, designEdge, edge2, cursorRay))
                                {
                                    resultParam = cursorRay.Ray.ProjectPoint(vertexInfo.point).Param - pixelSize * 6.0;
                                    SelectionHit hit = new SelectionHit(vertexInfo.edgePoint, vertexInfo.point, resultParam);
                                    SelectionHitList.AddHit(ref selectionHitList, hit);
                                }
                            }
                        }
                    }
                }
            }
            return selectionHitList;
        }

        /// <summary>
        /// Pairs the position that was tested against the cursor with the edge point to select for
        /// it.
        /// </summary>
        internal struct SelectVertexInfo
        {
            internal Point3D point;
            internal IEdgePoint edgePoint;
        }

        /// <summary>
        /// Yields up to two results: the start vertex first, then the end vertex. The surface
        /// display tests a vertex's limit position and the cage display its cage position. An
        /// endpoint is skipped when it is not a subdivision vertex, is not near the cursor, or has
        /// no curve point, and skipping the start still lets the end be tested.
        /// </summary>
        static IEnumerable<SelectVertexInfo> SelectVertex(bool isSurface, IDesignEdge desEdge, IEdge edge, ICursorRay cursorRay)
        {
            OblaLio.Modeler.ISubDivVertex vert = edge.Start as OblaLio.Modeler.ISubDivVertex;
            if (vert != null)
            {
                Point3D pt = isSurface ? vert.Position : vert.CageVertexPosition;
                if (CursorRay.IsSelectPoint(cursorRay, pt))
                {
                    EndPoint p = new EndPoint((ITrimmedCurve)edge, true);
                    IEdgePoint edgePt = desEdge.GetCurvePoint(p);
                    if (edgePt != null)
                        yield return new SelectVertexInfo{ point = pt, edgePoint = edgePt };
                }
            }
            vert = edge.End as OblaLio.Modeler.ISubDivVertex;
            if (vert == null)
                yield break;
            Point3D pt1 = isSurface ? vert.Position : vert.CageVertexPosition;
            if (!CursorRay.IsSelectPoint(cursorRay, pt1))
                yield break;
            EndPoint p1 = new EndPoint((ITrimmedCurve)edge, false);
            IEdgePoint edgePt1 = desEdge.GetCurvePoint(p1);
            if (edgePt1 == null)
                yield break;
            yield return new SelectVertexInfo{ point = pt1, edgePoint = edgePt1 };
        }

        /// <summary> Hit testing: only works on hit lists created by the GetHitListOrNull method.</summary>
        public override SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            // Recomputes the point and ray parameter of a hit found by GetHitListOrNull for the
            // current ray, choosing the method by the kind of target. It returns
            // SelectionHit.Empty when the target is deleted, there is no face data, or nothing is
            // hit.
            if (this.perFaceInfo != null && !((IDeleteStateProvider)hit.TargetEvaluation).IsDeleted)
            {
                // For a body target, every face mesh with vertices is tested and the hit nearest
                // along the ray is kept.
                if (hit.TargetEvaluation is IDesignBody)
                {
                    MeshHitInfoInternal MeshHitInfo = null;
                    double nearestParam = double.MaxValue;
                    RayInfo rayInfo = new RayInfo(cursorRay.Ray, cursorRay.HitRadius
                        , false, false);
                    foreach (KeyValuePair<IFace, IFaceInfo> keyValuePair in perFaceInfo)
                    {
                        if (keyValuePair.Value.FacetsVerticesCount > 0)
                        {
                            MeshHitInfoInternal mesh;
                            if (D3DHelper.HitTestFaceMesh(ref rayInfo, (FaceInfoInternal)(keyValuePair.Value as FaceInfo), out mesh))
                            {
                                double param = cursorRay.Ray.ProjectPoint(mesh.HitPoint).Param;
                                if (nearestParam > param)
                                {
                                    MeshHitInfo = mesh;
                                    nearestParam = param;
                                }
                            }
                        }
                    }
                    if (MeshHitInfo != null)
                        return new SelectionHit(hit, MeshHitInfo.HitPoint, nearestParam);
                }
                else
                {
                    // For a face target, only that face's mesh is tested, and its first hit gives
                    // the new point and parameter.
                    IDesignFace designFace = hit.TargetEvaluation as IDesignFace;
                    if (designFace != null)
                    {
                        IFace face = designFace.ModelerFace;
                        RayInfo rayInfo = new RayInfo(cursorRay.Ray, cursorRay.HitRadius, false, false);
                        IFaceInfo faceInfo;
                        if (perFaceInfo.TryGetValue(face, out faceInfo) && faceInfo.FacetsVerticesCount > 0)
                        {
                            MeshHitInfoInternal MeshHitInfoInternal;
                            if (D3DHelper.HitTestFaceMesh(ref rayInfo, (FaceInfoInternal)(faceInfo as FaceInfo), out MeshHitInfoInternal))
                            {
                                double param = cursorRay.Ray.ProjectPoint(MeshHitInfoInternal.HitPoint).Param;
                                return new SelectionHit(hit, MeshHitInfoInternal.HitPoint, param);
                            }
                        }
                    }
                    else
                    {
                        // For an edge target, the first segment within the hit radius is returned.
                        // It is not necessarily the nearest one. The same five-pixel offset as in
                        // GetHitListOrNull keeps the ranking the same.
                        IDesignEdge desEdge = hit.TargetEvaluation as IDesignEdge;
                        if (desEdge != null)
                        {
                            ILine line = cursorRay.Ray;
                            Point3D origin = line.Origin;
                            Direction direction = line.Direction;
                            double hitRadius = cursorRay.HitRadius;
                            GraphicsScene renderScene = renderer.OriginalScene as GraphicsScene;
                            IEdge edge2 = desEdge.ModelerEdge;
                            EdgeInfo edgeInfo;
                            if (perEdgeInfo.TryGetValue(edge2.Key.Value, out edgeInfo))
                            {
                                FaceInfo faceInfo = edgeInfo.faceInfo;
                                EdgeRange edgeRange = faceInfo.GetEdgesRanges()[edgeInfo.faceEdgeTableIndex];
                                FacetsVertices facetsVertices = faceInfo.GetFacetsVertices();
                                EdgesIndices edgesIndices = faceInfo.GetEdgesIndices();
                                int i = 0;
                                int index = edgeRange.Start;
                                while (i < edgeRange.Count)
                                {
                                    FaceVertex faceVertex = facetsVertices[edgesIndices[index++]];
                                    FaceVertex faceVertex2 = facetsVertices[edgesIndices[index++]];
                                    Point3D p;
                                    if (CurveHelper.SelectSegment(origin, direction, hitRadius, faceVertex.Position, faceVertex2.Position, out p))
                                    {
                                        ICurveEvaluation curveEvaluation = cursorRay.Ray.ProjectPoint(p);
                                        double pixelSize = renderScene.GetPixelSize(p);
                                        return new SelectionHit(hit, p, curveEvaluation.Param - pixelSize * 5.0);
                                    }
                                    i++;
                                }
                            }
                        }
                        else
                        {
                            // For an edge point target, the first vertex of its edge near the
                            // cursor is returned, start before end, with the same six-pixel offset
                            // used when the hit was created.
                            IEdgePoint edgePt = hit.TargetEvaluation as IEdgePoint;
                            if (edgePt != null)
                            {
                                IDesignEdge desginEd = edgePt.Parent;
                                IEdge edge2 = desginEd.ModelerEdge;
                                foreach (var vertexInfo in SelectVertex(isSurface, desginEd, edge2, cursorRay))
                                {
                                    double pixelSize1 = (renderer.OriginalScene as GraphicsScene).GetPixelSize(vertexInfo.point);
                                    double resultParam1 = cursorRay.Ray.ProjectPoint(vertexInfo.point).Param - pixelSize1 * 6.0;
                                    SelectionHit wpt = new SelectionHit(hit, vertexInfo.point, resultParam1);
                                    return wpt;
                                }
                            }
                        }
                    }
                }
            }
            return SelectionHit.Empty;
        }
    }
}
