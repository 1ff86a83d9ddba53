/*
 * Turns the per-curve line-style data of one sketch rendering group into screen or printer
 * drawing. Update and UpdateSpecificCurves fill curveLineStyleData with one ObjectLineStyleData
 * per curve and raise updateState. Draw then runs CheckUpdateGraphicsBuffers: for drafting keys it
 * repacks the curves into paged vertex buffers whenever updateState or the display settings differ
 * from the last build, then hands off to DrawWithLineWeights or DrawNormal. During a mouse drag,
 * UpdateSpecificCurves moves changed curves into the static PendingSketchLineStyleRenderingData
 * table with their own buffers and fades the old vertices in place; the drag-end handler merges
 * them back so the next Draw rebuilds. Ordinary curves, points and construction curves are drawn
 * in separate passes, and printing takes its own paths.
 */
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using Plane = OblaLio.Geometry.Plane;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds one rendering key's per-curve data and the vertex buffers built from it. Dispose
    /// releases those buffers and empties the table, and IsDisposed reports that it ran.
    /// </summary>
    public class SketchLineStyleRenderingData : IDisposable
    {
        /// <summary>
        /// Shared by every instance: it maps an instance to the curves it recomputed during the
        /// current drag and to the SketchGraphics built for them. UpdateSpecificCurves adds an
        /// entry on its first drag-path call. DrawWithLineWeights, DrawNormal and GetRendering read
        /// it, and GraphicsScene_OnEndMouseDrag merges and clears every entry at once. An entry
        /// keeps its instance reachable until that drag ends.
        /// </summary>
        internal static Dictionary<SketchLineStyleRenderingData, Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics>> PendingSketchLineStyleRenderingData = new Dictionary<SketchLineStyleRenderingData, Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics>>();

        /// <summary>
        /// Parent group data. It supplies CheckUpdate, the override line weight and style given to
        /// every new ObjectLineStyleData, the curve-visibility flag and the Parent sketch used for
        /// section-plane lookups.
        /// </summary>
        readonly MasterSketchRenderingData masterSketchRenderingData;
        readonly LineStyleRenderingKey renderingKey;

        /// <summary>
        /// Current data per curve. UpdateGraphicsBuffers gives each non-construction entry an Index
        /// equal to its slot in dxRanges, assigned in this dictionary's enumeration order. While a
        /// drag is pending, the curves being changed are removed from here and live in the pending
        /// table instead.
        /// </summary>
        internal readonly IDictionary<ISketchCurve, ObjectLineStyleData> curveLineStyleData;

        /// <summary>
        /// Raised by each Update and UpdateSpecificCurves call. CheckUpdateGraphicsBuffers compares
        /// it with graphicsBuffersUpdateState to decide whether to rebuild.
        /// </summary>
        int updateState;
        bool isDisposed;
        /// <summary>
        /// Set when this instance gets a pending-table entry and cleared in EndMouseDragInternal.
        /// While it is set, CheckUpdateGraphicsBuffers leaves the existing buffers untouched and
        /// GetRendering also looks in the pending table.
        /// </summary>
        internal bool pendingGraphics;
        /// <summary>
        /// The updateState value the current buffers were built from.
        /// </summary>
        long graphicsBuffersUpdateState;
        /// <summary>
        /// Together with the next two fields, this records the settings used at the last build:
        /// line-weight mode, whether construction curves were treated as shown off plane, and the
        /// plane used for hiding them. CheckConstructionUpToDate and CheckUpdateGraphicsBuffers
        /// compare them again before reusing the buffers.
        /// </summary>
        bool lastIsLineWeightEnabled;
        bool lastShowOffPlaneConstructionCurves;
        IPlane lastSketchPlaneForConstructionCurveHiding;

        /// <summary>
        /// Paged vertex buffers with one RenderingRun per curve slot. It is null before the first
        /// build, after DisposeGraphics, and when a build produced no vertices.
        /// </summary>
        internal SketchGraphics sketchGraphics;
        /// <summary>
        /// Construction curves found during the last build. They are kept as pairs because they are
        /// drawn per curve with the custom line rather than from the vertex buffers. DrawNormal
        /// uses them when it is called without a RenderSketchItem.
        /// </summary>
        List<Pair<ISketchCurve, ObjectLineStyleData>> constructionCurves;

        /// <summary>
        /// Point diameter that PrintSketchPoints falls back to when the key is not drafting or the
        /// point has no positive line weight.
        /// </summary>
        static float sketchPointPrintSize = 1.4173229f;

        /// <summary>
        /// Runs once, before the type is first used, so the drag handlers are attached a single
        /// time for all instances.
        /// </summary>
        static SketchLineStyleRenderingData()
        {
            GraphicsSceneContext.OnStartMouseDrag += GraphicsScene_OnStartMouseDrag;
            GraphicsSceneContext.OnEndMouseDrag += GraphicsScene_OnEndMouseDrag;
        }

        /// <summary>
        /// Nothing is done at drag start; pending entries are created lazily by
        /// UpdateSpecificCurves.
        /// </summary>
        private static void GraphicsScene_OnStartMouseDrag()
        {
        }

        /// <summary>
        /// Merges each pending entry back into its owner. The table is cleared only after the loop,
        /// because removing entries from a Dictionary while enumerating it throws.
        /// </summary>
        private static void GraphicsScene_OnEndMouseDrag()
        {
            if (PendingSketchLineStyleRenderingData.Count > 0)
            {
                foreach (KeyValuePair<SketchLineStyleRenderingData, Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics>> entry in PendingSketchLineStyleRenderingData)
                    entry.Key.EndMouseDragInternal(entry.Value);
                PendingSketchLineStyleRenderingData.Clear();
            }
        }

        /// <summary>
        /// Only stores the parent and key. The curve table starts empty and is filled by Update,
        /// UpdateSpecificCurves or GetRendering.
        /// </summary>
        internal SketchLineStyleRenderingData(MasterSketchRenderingData masterSketchRenderingData, LineStyleRenderingKey renderingKey)
        {
            this.masterSketchRenderingData = masterSketchRenderingData;
            this.renderingKey = renderingKey;

            // The kind of dictionary depends on the parent's HasCurveVisibility. Its enumeration
            // order matters: dxRanges slots are assigned in that order, and
            // GetSketchItemRenderingRuns reads the index pairs in
            // RenderSketchItem.curveVisibilityRanges as dxRanges slot numbers.
            this.curveLineStyleData = RenderSketchItem.GetPossiblySortedDictionary<ObjectLineStyleData>(masterSketchRenderingData.HasCurveVisibility);
        }

        public LineStyleRenderingKey RenderingKey { get { return this.renderingKey; } }

        public int UpdateState { get { return this.updateState; } }

        public IDictionary<ISketchCurve, ObjectLineStyleData> CurveLineStyleData
        {
            get
            {
                // CheckUpdate runs first so the parent can refresh the table before a read-only
                // view of it is handed out.
                this.masterSketchRenderingData.CheckUpdate();
                return this.curveLineStyleData.AsReadOnly();
            }
        }

        public void Dispose()
        {
            // A second call skips the cleanup and only sets the flag again.
            if (!this.isDisposed)
            {
                this.DisposeGraphics();
                this.curveLineStyleData.Clear();
            }
            this.isDisposed = true;
        }

        public bool IsDisposed
        {
            get { return this.isDisposed; }
        }

        /// <summary>
        /// Disposes the buffers and drops the construction list together, since both come from the
        /// same build; UpdateGraphicsBuffers produces both again.
        /// </summary>
        void DisposeGraphics()
        {
            if (this.sketchGraphics != null)
            {
                this.sketchGraphics.Dispose();
                this.sketchGraphics = null;
            }
            this.constructionCurves = null;
        }

        // Called when in mouse up we preform color adjustment, so we can render correct colors rather than wait for recalc.
        void EndMouseDragInternal(Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics> pendingCurveLineStyleData)
        {
            // The pending curves were removed from curveLineStyleData when they were moved aside,
            // so copying them back restores a full table. The indexer replaces an existing entry
            // for the same curve instead of throwing. UpdateSpecificCurves raised updateState
            // during the drag while CheckUpdateGraphicsBuffers returned early, so the next Draw
            // finds the two states unequal and rebuilds once pendingGraphics is false.
            foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in pendingCurveLineStyleData.First)
                this.curveLineStyleData[entry.Key] = entry.Value;
            // The pending buffers only served drawing during the drag, so they are released here.
            pendingCurveLineStyleData.Second.Dispose();

            this.pendingGraphics = false;
            if (this.sketchGraphics != null)
                this.sketchGraphics.Dispose();
        }

        /// <summary>
        /// Applies a partial change to the table. The table is edited directly when no drag is in
        /// progress, when no buffers exist yet, or when 1000 or more curves changed: 1000 curves
        /// take the direct path, while 999 during a drag take the pending path. Otherwise each
        /// changed curve is taken out of curveLineStyleData, its old vertices are faded in the live
        /// buffers, and its new data goes into this instance's pending entry. Every curve in
        /// curvesToUpdate must have an entry in polylineDataTable, or the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public void UpdateSpecificCurves(IDictionary<ISketchCurve, SketchCurvePolylineData> polylineDataTable, List<ISketchCurve> curvesToUpdate, List<ISketchCurve> removedCurves)
        {
            if (GraphicsSceneContext.IsMouseDrag && this.sketchGraphics != null && curvesToUpdate.Count < 1000)
            {
                Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics> entry;
                // This is the first drag-path call for this instance in the drag. It creates the
                // pending entry with an empty table and a fresh SketchGraphics, which
                // UpdatePendingGraphics fills when DrawNormal asks for it.
                if (!PendingSketchLineStyleRenderingData.TryGetValue(this, out entry))
                {
                    entry = new Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics>(new Dictionary<ISketchCurve, ObjectLineStyleData>(), new SketchGraphics());
                    PendingSketchLineStyleRenderingData.Add(this, entry);
                    // Stops CheckUpdateGraphicsBuffers from rebuilding the live buffers until
                    // EndMouseDragInternal, so the fading written below is what the drag shows.
                    this.pendingGraphics = true;
                    // No helper is created when the live buffers have no run table, and a using
                    // statement with a null resource simply skips Dispose. The helper keeps vertex
                    // blocks locked until the using block ends, so all fades in this call share
                    // one lock per block.
                    using (var dimmingHelper = this.sketchGraphics.dxRanges == null ? null : new DimPendingRenderingData(this.sketchGraphics))
                    {
                        foreach (ISketchCurve curve in curvesToUpdate)
                        {
                            ObjectLineStyleData oldData;
                            if (this.curveLineStyleData.TryGetValue(curve, out oldData))
                            {
                                // Construction curves are skipped: UpdateGraphicsBuffers gives
                                // their slots no vertices and never assigns their Index.
                                if (dimmingHelper != null && !oldData.ObjectPolylineData.IsConstruction)
                                    dimmingHelper.DimPendingRendering(oldData.Index, (uint)oldData.Color.ToArgb());
                                this.curveLineStyleData.Remove(curve);
                            }
                            // Built from the new polyline with the same key and overrides that
                            // Update uses. The indexer lets a repeated curve in curvesToUpdate
                            // replace its earlier pending entry.
                            entry.First[curve] = new ObjectLineStyleData(curve, polylineDataTable[curve], this.renderingKey, masterSketchRenderingData.OverrideLineWeight, masterSketchRenderingData.OverrideLineStyle);
                        }
                    }
                }
                else
                {
                    // Later calls in the same drag drop the curves removed since the previous call
                    // from the pending table, so they stop being drawn.
                    foreach (ISketchCurve curve in removedCurves)
                        entry.First.Remove(curve);

                    using (var dimmingHelper = this.sketchGraphics.dxRanges == null ? null : new DimPendingRenderingData(this.sketchGraphics))
                    {
                        foreach (ISketchCurve curve in curvesToUpdate)
                        {
                            ObjectLineStyleData curent;
                            // A curve moved to the pending table on an earlier call is no longer
                            // in curveLineStyleData. It is therefore faded only once, and only its
                            // pending entry is replaced.
                            if (this.curveLineStyleData.TryGetValue(curve, out curent))
                            {
                                if (dimmingHelper != null && !curent.ObjectPolylineData.IsConstruction)
                                    dimmingHelper.DimPendingRendering(curent.Index, (uint)curent.Color.ToArgb());
                                this.curveLineStyleData.Remove(curve);
                            }
                            entry.First[curve] = new ObjectLineStyleData(curve, polylineDataTable[curve], this.renderingKey, masterSketchRenderingData.OverrideLineWeight, masterSketchRenderingData.OverrideLineStyle);
                        }
                    }
                    // The pending buffers were built for the earlier pending contents, so they are
                    // disposed. DrawNormal refills pending buffers through UpdatePendingGraphics
                    // when the pending elementCount reads -1.
                    entry.Second.Dispose();
                }
            }
            else
            {
                // Direct path: removals run first, then inserts or replacements, so a curve in
                // both lists ends up present with new data.
                foreach (ISketchCurve curve in removedCurves)
                    this.curveLineStyleData.Remove(curve);

                foreach (ISketchCurve curve in curvesToUpdate)
                    this.curveLineStyleData[curve] = new ObjectLineStyleData(curve, polylineDataTable[curve], this.renderingKey, masterSketchRenderingData.OverrideLineWeight, masterSketchRenderingData.OverrideLineStyle);
            }
            // Raised on both paths, so the next build, at the next Draw or after the drag, sees a
            // change.
            this.updateState++;
        }

        /// <summary>
        /// Fades the vertices of replaced curves inside the live buffers. Each vertex block is
        /// locked the first time a run touches it and stays locked until Dispose unlocks every
        /// block at once, which is why callers wrap it in a using statement.
        /// </summary>
        private class DimPendingRenderingData : IDisposable
        {
            SketchGraphics sg;
            /// <summary>
            /// Maps a block index to its locked data, so a block touched by several runs is locked
            /// only once.
            /// </summary>
            Dictionary<int, GraphicsBuffer> table;

            internal DimPendingRenderingData(SketchGraphics sg)
            {
                this.sg = sg;
                this.table = new Dictionary<int, GraphicsBuffer>();
            }

            /// <summary>
            /// Walks entryCount vertices of the run, starting at startIndex in block blockIndex,
            /// keeping each vertex's RGB and setting its alpha byte to 40. A run may continue into
            /// the next block when the build flushed a page in the middle of a curve. Example: with
            /// 100 vertices per block, a run starting at 98 with 4 entries writes 98 and 99 in
            /// block b, then 0 and 1 in block b+1. Runs with no entries are left alone.
            /// </summary>
            internal unsafe void DimPendingRendering(int runIndex, uint color)
            {
                GraphicsBuffer buffer;
                RenderingRun run = this.sg.dxRanges[runIndex];
                if (run.entryCount > 0)
                {
                    int blockIndex = run.blockIndex;
                    if (!this.table.TryGetValue(blockIndex, out buffer))
                    {
                        VertexBuffer vb = this.sg.dxCurves[blockIndex];
                        buffer = vb.Lock(vb.Size, LockFlags.NoSystemLock);
                        this.table.Add(blockIndex, buffer);
                    }
                    CustomVertex.PositionColoredTextured* ptr = (CustomVertex.PositionColoredTextured*)buffer.Data;
                    int ptrCountMax = buffer.Size / CustomVertex.PositionColoredTextured.StrideSize;
                    int ptrIndex = run.startIndex;
                    int entryCount = run.entryCount;
                    while (true)
                    {
                        // Clears the top byte and ORs in 40 << 24, since the shift binds tighter
                        // than the OR; for example 0xFF336699 becomes 0x28336699.
                        ptr[ptrIndex++].Color = (int)((color & ~0xFF000000) | 40 << 24);
                        if (--entryCount == 0)
                            break;
                        // Reached only while entries remain, so the next block is needed; it is
                        // locked and cached the same way as the first.
                        if (ptrIndex >= ptrCountMax)
                        {
                            if (!this.table.TryGetValue(++blockIndex, out buffer))
                            {
                                VertexBuffer vb = this.sg.dxCurves[blockIndex];
                                buffer = vb.Lock(vb.Size, LockFlags.NoSystemLock);
                                this.table.Add(blockIndex, buffer);
                            }
                            ptr = (CustomVertex.PositionColoredTextured*)buffer.Data;
                            ptrCountMax = buffer.Size / CustomVertex.PositionColoredTextured.StrideSize;
                            ptrIndex = 0;
                        }
                    }
                }
            }

            /// <summary>
            /// Unlocks each locked block once. Nulling the table makes a second call do nothing.
            /// </summary>
            public void Dispose()
            {
                if (this.table != null)
                {
                    foreach (int blockIndex in this.table.Keys)
                        this.sg.dxCurves[blockIndex].Unlock();
                    this.table = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole table from the polyline data and raises updateState, so the next Draw
        /// rebuilds the buffers. Add meets no duplicate here, because the table was just cleared
        /// and the source keys are unique.
        /// </summary>
        public void Update(IDictionary<ISketchCurve, SketchCurvePolylineData> polylineDataTable)
        {
            this.curveLineStyleData.Clear();

            foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> entry in polylineDataTable)
                this.curveLineStyleData.Add(entry.Key, new ObjectLineStyleData(entry.Key, entry.Value, this.renderingKey, masterSketchRenderingData.OverrideLineWeight, masterSketchRenderingData.OverrideLineStyle));

            this.updateState++;
        }

        /// <summary>
        /// Compares the construction-curve filter with the one recorded at the last build. It
        /// returns false when the off-plane flag differs. When both flags are false it returns true
        /// without comparing planes. When both are true, the answer is whether the recorded plane
        /// and info.MasterSpacePlane are coincident.
        /// </summary>
        bool CheckConstructionUpToDate(bool showOffPlaneConstructionCurves, SectionPlaneInfo info)
        {
            if (showOffPlaneConstructionCurves != this.lastShowOffPlaneConstructionCurves)
                return false;
            if (!showOffPlaneConstructionCurves)
                return true;
            if (Plane.Coincident(this.lastSketchPlaneForConstructionCurveHiding, info.MasterSpacePlane))
                return true;
            return false;
        }

        /// <summary>
        /// Decides whether the buffers must be rebuilt and, if so, rebuilds them and records the
        /// settings used. Reuse needs the same updateState, the same line-weight mode, the same
        /// construction filter, and buffers not flagged NeedUpdate.
        /// </summary>
        void CheckUpdateGraphicsBuffers(GraphicsScene scene, RenderSketchItem item, bool showOffPlaneConstructionCurves, SectionPlaneInfo info, bool hideAllConstructionCurves)
        {

            // If graphics are pending, then they were calculated while dragging and should be ignored for now. They will
            // be recalculated after the drag completes in EndMouseDragInternal.
            if (this.pendingGraphics)
                return;

            if (this.graphicsBuffersUpdateState == this.updateState && scene.IsLineWeightEnabled == this.lastIsLineWeightEnabled && CheckConstructionUpToDate(showOffPlaneConstructionCurves, info)
                && (this.sketchGraphics == null || !this.sketchGraphics.NeedUpdate))
            {
                if (item == null)
                    return;

                // Even with everything unchanged, a container implementing
                // ISketchCurveContainerOcc forces a rebuild when ClippedRenderingUpdated is set;
                // any other item keeps the current buffers.
                var item2 = item.SketchCurveContainer as ISketchCurveContainerOcc;
                if (item2 == null || !item2.ClippedRenderingUpdated)
                    return;
            }

            if (item != null)
            {
                // Clearing the item's cached runs makes GetSketchItemRenderingRuns rebuild them,
                // since it recomputes whenever gid differs from the new sketchGraphics.id.
                item.gid = -2;
                item.rendering = null;
            }

            // The old buffers go first. If the build below is skipped or produces no vertices,
            // sketchGraphics stays null and DrawNormal's buffered path has nothing to draw from
            // it.
            this.DisposeGraphics();

            this.graphicsBuffersUpdateState = this.updateState;

            // The recorded flag and plane come from hideAllConstructionCurves and info, not from
            // the showOffPlaneConstructionCurves argument. Hide-all records false with no plane, a
            // non-empty section plane records false with that plane, and an empty one records true
            // with no plane.
            if (hideAllConstructionCurves)
            {
                this.lastShowOffPlaneConstructionCurves = false;
                this.lastSketchPlaneForConstructionCurveHiding = null;
            }
            else if (!info.IsEmpty)
            {
                this.lastShowOffPlaneConstructionCurves = false;
                this.lastSketchPlaneForConstructionCurveHiding = info.MasterSpacePlane;
            }
            else
            {
                this.lastShowOffPlaneConstructionCurves = true;
                this.lastSketchPlaneForConstructionCurveHiding = null;
            }
            this.lastIsLineWeightEnabled = scene.IsLineWeightEnabled;

            // Buffers are built only for drafting keys with at least one curve; otherwise
            // sketchGraphics and constructionCurves stay null after DisposeGraphics.
            if (this.curveLineStyleData.Count > 0)
            {
                if (this.renderingKey.IsDrafting)
                    UpdateGraphicsBuffers(item, this.curveLineStyleData, info, ref this.sketchGraphics, ref this.constructionCurves, this.lastIsLineWeightEnabled);
            }
        }

        /// <summary>
        /// Copies the first vc vertices of the shared staging buffer D3DHelper.GraphicsBuffer into
        /// a new write-only vertex buffer and appends it. It resets both counters so filling
        /// restarts at the top of the staging buffer. The returned page count is the index the next
        /// page will get: after the first flush it returns 1, so runs recorded afterwards use
        /// blockIndex 1.
        /// </summary>
        static int AddPage(List<VertexBuffer> vbPagesList, ref int vc, ref int ic)
        {
            VertexBuffer vb = Gx.Device.CreateVertexBuffer(vc * CustomVertex.PositionColoredTextured.StrideSize, Usage.WriteOnly);
            vb.Lock(vb.Size, LockFlags.None).Write(D3DHelper.GraphicsBuffer, vb.Size);
            vb.Unlock();
            vbPagesList.Add(vb);
            vc = 0;
            ic = 0;
            return vbPagesList.Count;
        }

        /// <summary>
        /// Packs every non-construction curve of the table into line-list vertices, filling the
        /// staging buffer through a raw pointer and flushing it into a new vertex buffer page when
        /// it is full. Each table entry gets one dxRanges slot, in enumeration order, holding the
        /// page, start vertex and vertex count of that curve; construction curves get an empty slot
        /// and go to a separate list. The ref parameters are written only when there is something
        /// to store, so callers null them beforehand.
        /// </summary>
        static unsafe void UpdateGraphicsBuffers(
            RenderSketchItem item,
            IDictionary<ISketchCurve, ObjectLineStyleData> curveLineStyleData,
            SectionPlaneInfo info,
            ref SketchGraphics sketchGraphics,
            ref List<Pair<ISketchCurve, ObjectLineStyleData>> constructionCurves,
            bool isLineWeightEnabled)
        {
            SketchGraphics graphics = new SketchGraphics();
            // One slot per entry, construction curves included, so slot numbers match enumeration
            // positions.
            graphics.dxRanges = new RenderingRun[curveLineStyleData.Count];
            List<VertexBuffer> dxCurveList = new List<VertexBuffer>();
            List<Pair<ISketchCurve, ObjectLineStyleData>> constructionCurveList = new List<Pair<ISketchCurve, ObjectLineStyleData>>();
            Device device = Gx.Device;
            int vc = 0, ic = 0, dxCurveIndex = 0;
            // Both limits keep two entries in reserve below the capacity of the index buffer and
            // the staging buffer. The check runs after each pair is written. Example: with room
            // for 1000 vertices, pvcmax is 998, and the pair that takes vc from 998 to 1000
            // triggers the flush, so pages fill completely.
            int ictmax = D3DHelper.IndexBuffer.Length - 2;
            int pvcmax = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionColoredTextured.StrideSize - 2;
            CustomVertex.PositionColoredTextured* ptr = (CustomVertex.PositionColoredTextured*)D3DHelper.GraphicsBuffer.Data;
            int rangeIndex = 0, ecount = 0;
            foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in curveLineStyleData)
            {
                // The slot stays zeroed, so GetSketchItemRenderingRuns and DimPendingRendering see
                // no entries in it; the entry's Index is left as it was.
                if (entry.Value.ObjectPolylineData.IsConstruction)
                {
                    rangeIndex++;
                    constructionCurveList.Add(new Pair<ISketchCurve, ObjectLineStyleData>(entry.Key, entry.Value));
                }
                else if (entry.Value.ObjectPolylineData.IsPoint)
                {
                    // ic and vc rise and reset together, so ic is also the vertex offset inside
                    // the current page.
                    graphics.dxRanges[rangeIndex].blockIndex = (ushort)dxCurveIndex;
                    graphics.dxRanges[rangeIndex].startIndex = (ushort)ic;
                    Color color = entry.Value.Color;
                    OblaLio.ILineStyle style = entry.Value.LineStyle;
                    // A NoDraw system style keeps the RGB but takes
                    // GraphicsScene.InvisibleLineAlpha as its alpha, so the curve still gets its
                    // slot and vertices.
                    if (style != null && (style.StyleId as SystemLineStyleId)?.Type == SystemLineStyleId.SystemLineStyleType.NoDraw)
                        color = Color.FromArgb(GraphicsScene.InvisibleLineAlpha, color);
                    int argb = color.ToArgb();
                    Point3D p = entry.Value.ObjectPolylineData.Center.Value;
                    // Two vertices at the same position. The last constructor argument comes from
                    // offset++ + shift, giving 9 and then 10. Points use 3.2 as the fifth
                    // argument, single-point line-style elements use 2.0, and segments use 1.0.
                    float shift = 10.0f;
                    float offset = -1;
                    CustomVertex.PositionColoredTextured point
                        = new CustomVertex.PositionColoredTextured((float)p.X, (float)p.Y, (float)p.Z, argb, 3.2f, offset++ + shift);
                    CustomVertex.PositionColoredTextured negativePoint
                        = new CustomVertex.PositionColoredTextured((float)p.X, (float)p.Y, (float)p.Z, argb, 3.2f, offset++ + shift);
                    ptr[vc++] = point;
                    ptr[vc++] = negativePoint;
                    ic += 2;
                    // The flush comes after the pair, so a run can begin in one page and continue
                    // at vertex 0 of the next; readers of dxRanges follow it across pages.
                    if (vc > pvcmax || ic > ictmax)
                        dxCurveIndex = AddPage(dxCurveList, ref vc, ref ic);
                    ecount += 2;
                    graphics.dxRanges[rangeIndex].entryCount = 2;
                    // Index links the curve data to its slot, which DimPendingRendering uses
                    // during a drag.
                    entry.Value.Index = rangeIndex++;
                }
                else
                {
                    graphics.dxRanges[rangeIndex].blockIndex = (ushort)dxCurveIndex;
                    graphics.dxRanges[rangeIndex].startIndex = (ushort)ic;
                    // Counts this curve's vertices across every polyline its line style produces.
                    int processedCount = 0;
                    Color color = entry.Value.Color;
                    OblaLio.ILineStyle style = entry.Value.LineStyle;
                    if (style != null && (style.StyleId as SystemLineStyleId)?.Type == SystemLineStyleId.SystemLineStyleType.NoDraw)
                        color = Color.FromArgb(GraphicsScene.InvisibleLineAlpha, color);
                    int argb = color.ToArgb();

                    // The following line is where the rendering decides to use the "line style", e.g dashed lines, thick lines etc
                    foreach (ICollection<Point3D[]> lineStyleCollections in entry.Value.GetLineStyleRendering(isLineWeightEnabled, entry.Key, item?.SketchCurveContainer))
                    {
                        foreach (Point3D[] lines in lineStyleCollections)
                        {

                            // shift is reset for every polyline and zeroed after its first
                            // segment. The first segment's vertices therefore get 9 and 10 as the
                            // last argument, and later segments get -1 and 0.
                            float shift = 10.0f;
                            Point3D startPoint = lines[0];

                            // A one-point element becomes a pair at the same position, like a
                            // sketch point but with 2.0 as the fifth argument.
                            if (lines.Length == 1)
                            {
                                // this is a simple point (not a line)
                                float offset = -1;
                                CustomVertex.PositionColoredTextured point
                                    = new CustomVertex.PositionColoredTextured((float)startPoint.X, (float)startPoint.Y, (float)startPoint.Z, argb, 2.0f, offset++ + shift);
                                CustomVertex.PositionColoredTextured negativePoint
                                    = new CustomVertex.PositionColoredTextured((float)startPoint.X, (float)startPoint.Y, (float)startPoint.Z, argb, 2.0f, offset++ + shift);
                                ptr[vc++] = point;
                                ptr[vc++] = negativePoint;
                                ic += 2;
                                if (vc > pvcmax || ic > ictmax)
                                    dxCurveIndex = AddPage(dxCurveList, ref vc, ref ic);
                                processedCount += 2;

                            }
                            else
                            {
                                // Each pair of consecutive points becomes its own vertex pair: a
                                // 4-point polyline gives 3 segments and 6 vertices, adding 6 to
                                // processedCount.
                                for (int j = 1; j < lines.Length; j++)
                                {
                                    Point3D endPoint = lines[j];
                                    float offset = -1;
                                    CustomVertex.PositionColoredTextured cvpct0
                                        = new CustomVertex.PositionColoredTextured(
                                            (float)startPoint.X,
                                            (float)startPoint.Y,
                                            (float)startPoint.Z,
                                            argb,
                                            1.0f,
                                            offset++ + shift);
                                    CustomVertex.PositionColoredTextured cvpct1
                                        = new CustomVertex.PositionColoredTextured(
                                            (float)endPoint.X,
                                            (float)endPoint.Y,
                                            (float)endPoint.Z,
                                            argb,
                                            1.0f,
                                            offset++ + shift);
                                    ptr[vc++] = cvpct0;
                                    ptr[vc++] = cvpct1;
                                    ic += 2;
                                    if (vc > pvcmax || ic > ictmax)
                                        dxCurveIndex = AddPage(dxCurveList, ref vc, ref ic);
                                    startPoint = endPoint;
                                    processedCount += 2;
                                    shift = 0.0f;
                                }
                            }
                        }
                    }

                    // ecount totals the vertices over all runs. It becomes elementCount, the
                    // length of the single run used when everything is drawn at once.
                    ecount += processedCount;
                    graphics.dxRanges[rangeIndex].entryCount = processedCount;
                    entry.Value.Index = rangeIndex++;
                }
            }
            // Flushes the last, partly filled page.
            if (vc > 0)
            {
                VertexBuffer vb = Gx.Device.CreateVertexBuffer(vc * CustomVertex.PositionColoredTextured.StrideSize, Usage.WriteOnly);
                vb.Lock(vb.Size, LockFlags.None).Write(D3DHelper.GraphicsBuffer, vb.Size);
                vb.Unlock();
                dxCurveList.Add(vb);
            }
            // With no vertices at all, sketchGraphics stays null and this dxRanges table is
            // discarded with the rest of the new object.
            if (dxCurveList.Count > 0)
            {
                graphics.dxCurves = new VertexBuffer[dxCurveList.Count];
                dxCurveList.CopyTo(graphics.dxCurves);
                graphics.elementCount = ecount;
                sketchGraphics = graphics;
            }
            if (constructionCurveList.Count > 0)
                constructionCurves = constructionCurveList;
        }
        
        /// <summary>
        /// Draws a drafting key with line weights. On screen, it first draws ordinary curves as
        /// thick lines from the visible ranges and, during a drag, from this instance's pending
        /// entries. Next come construction curves lying on the section plane, drawn with the custom
        /// line, and then points in a second thick-line pass. On a printer it draws only the
        /// visible ranges and sends points to PrintSketchPoints.
        /// </summary>
        void DrawWithLineWeights(GraphicsScene scene, RenderSketchItem item, ICustomLine customLine, SectionPlaneInfo info, bool hideAllConstructionCurves, bool adjustColor, bool isDimmed, Color overrideColor)
        {
            bool isDrafting = this.renderingKey.IsDrafting;
            List<Pair<int, int>> curveVisibilityRanges = item == null ? null : item.curveVisibilityRanges;
            // Construction curves and points are gathered during the main walk and drawn after it,
            // with different pens or line settings.
            LazyList<KeyValuePair<ISketchCurve, ObjectLineStyleData>> deferredConstruction = new LazyList<KeyValuePair<ISketchCurve, ObjectLineStyleData>>();
            LazyList<ObjectLineStyleData> pointSet = new LazyList<ObjectLineStyleData>();
            if (scene.PrinterGraphics == null)
            {
                Gx.Device.BeginThickLine(false, scene.IsClipping, false);
                foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in MasterSketchRenderingData.WalkRanges(curveLineStyleData, curveVisibilityRanges))
                {
                    ISketchCurve curve = entry.Key;
                    ObjectLineStyleData data = entry.Value;
                    if (data.ObjectPolylineData.IsConstruction)
                    {
                        // A construction curve is deferred only when not all of them are hidden
                        // and the section-plane info places it on its plane.
                        if (!hideAllConstructionCurves && info.IsCurveOnPlaneNoUpdate(curve))
                            deferredConstruction.Add(entry);
                    }
                    else if (data.ObjectPolylineData.IsPoint)
                        pointSet.Add(data);
                    else
                    {
                        // An override color replaces the curve color. Dimming then keeps the RGB
                        // and sets the alpha to 130.
                        Color color = !overrideColor.IsEmpty ? overrideColor : data.Color;
                        if (isDimmed)
                            color = Color.FromArgb(130, color);
                        data.DrawWithLineWeights(scene, curve, color, customLine, isDrafting == true, false, item);
                    }
                }
                // Curves in the pending table were removed from curveLineStyleData, so they have
                // to be walked separately or they would vanish while dragging.
                if (GraphicsSceneContext.IsMouseDrag && PendingSketchLineStyleRenderingData.TryGetValue(this, out var value))
                {
                    foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in value.First)
                    {
                        ISketchCurve curve = entry.Key;
                        ObjectLineStyleData data = entry.Value;
                        if (data.ObjectPolylineData.IsConstruction)
                        {
                            if (!hideAllConstructionCurves && info.IsCurveOnPlaneNoUpdate(curve))
                                deferredConstruction.Add(entry);
                        }
                        else if (data.ObjectPolylineData.IsPoint)
                            pointSet.Add(data);
                        else
                        {
                            Color color = !overrideColor.IsEmpty ? overrideColor : data.Color;
                            if (isDimmed)
                                color = Color.FromArgb(130, color);
                            data.DrawWithLineWeights(scene, curve, color, customLine, isDrafting == true, false, item);
                        }
                    }
                }
                Gx.Device.EndThickLine();
                if (deferredConstruction.Count > 0)
                {
                    Box? box = null;
                    // One pen scope covers all construction curves, and the extension box is
                    // computed at most once for the pass.
                    using (CustomLine.Pen pen = new CustomLine.Pen(customLine, -1.0f, unchecked((int)0xFCFCFCFC), 1.0f, false))
                    {
                        foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in deferredConstruction)
                        {
                            if (info.IsCurveOnPlaneNoUpdate(entry.Key))
                            {
                                // Unlike ordinary curves here, construction colors go through
                                // GraphicsScene.GetSketchColor, which receives the override flag,
                                // the adjust setting and the dim setting.
                                Color color = !overrideColor.IsEmpty ? overrideColor : GraphicsScene.GetSketchColor(entry.Value.Color, entry.Value.IsColorOverriden, adjustColor, isDimmed);
                                foreach (ICollection<Point3D[]> elements in entry.Value.GetLineStyleRendering(false, entry.Key, item?.SketchCurveContainer))
                                    foreach (Point3D[] points in elements)
                                        customLine.Draw(ConvertPosition.ArrayToDirectX(points), color);
                                if (scene.HostWindow.ExtendConstructionLines)
                                {
                                    if (!box.HasValue)
                                        box = CalculateConstructionLineExtensionBox(scene);
                                    DrawConstructionLineExtension(entry.Key, color, box.Value, customLine);
                                }
                            }
                        }
                    }
                }
                if (pointSet.Count > 0)
                {
                    Gx.Device.BeginThickLine(false, scene.IsClipping, false);
                    // Points get their own thick-line pass with a minimum width of 2.75.
                    Gx.Device.SetLineMinWidth(2.75f);
                    foreach (ObjectLineStyleData data in pointSet)
                    {
                        Color color = !overrideColor.IsEmpty ? overrideColor : data.Color;
                        if (isDimmed)
                            color = Color.FromArgb(130, color);
                        data.DrawWithLineWeights(scene, null, color, customLine, isDrafting == true, false, item);
                    }
                    Gx.Device.EndThickLine();
                }
            }
            else if (this.curveLineStyleData.Count > 0)
            {
                // Printing with PolyLine width, required for dragging.
                foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in MasterSketchRenderingData.WalkRanges(curveLineStyleData, curveVisibilityRanges))
                {
                    // Printer path: the same three-way split, but pending drag entries are not
                    // drawn and no thick-line pass is opened.
                    ISketchCurve curve = entry.Key;
                    ObjectLineStyleData data = entry.Value;
                    if (data.ObjectPolylineData.IsConstruction)
                    {
                        if (!hideAllConstructionCurves && info.IsCurveOnPlaneNoUpdate(curve))
                            deferredConstruction.Add(entry);
                    }
                    else if (data.ObjectPolylineData.IsPoint)
                        pointSet.Add(data);
                    else
                    {
                        Color color = !overrideColor.IsEmpty ? overrideColor : data.Color;
                        if (isDimmed)
                            color = Color.FromArgb(130, color);
                        data.DrawWithLineWeights(scene, curve, color, customLine, isDrafting == true, false, item);
                    }
                }
                foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in deferredConstruction)
                {
                    Color color = !overrideColor.IsEmpty ? overrideColor : GraphicsScene.GetSketchColor(entry.Value.Color, entry.Value.IsColorOverriden, adjustColor, isDimmed);
                    // Here the pen and the box are created inside the loop, so each construction
                    // curve gets its own pen scope and its own box computation.
                    using (CustomLine.Pen pen = new CustomLine.Pen(customLine, -0.75f, unchecked((int)0xFCFCFCFC), 1.0f, false))
                    {
                        Box? box = null;
                        foreach (ICollection<Point3D[]> elements in entry.Value.GetLineStyleRendering(false, entry.Key, item?.SketchCurveContainer))
                            foreach (Point3D[] points in elements)
                                customLine.Draw(ConvertPosition.ArrayToDirectX(points), color);
                        if (scene.HostWindow.ExtendConstructionLines)
                        {
                            if (!box.HasValue)
                                box = CalculateConstructionLineExtensionBox(scene);
                            DrawConstructionLineExtension(entry.Key, color, box.Value, customLine);
                        }
                    }
                }
                // Printed points are filled circles placed through the scene projection rather
                // than thick-line points.
                if (pointSet.Count > 0)
                    PrintSketchPoints(pointSet.List, scene, overrideColor, adjustColor, isDimmed);
            }
        }

        /// <summary>
        /// Draws without line weights, or draws a non-drafting key. A drafting key on screen
        /// without sketch-constraint colors takes the buffered path. That path draws the prebuilt
        /// vertex runs with a shader chosen by selection, override color and clipping, adds the
        /// pending drag buffers, draws construction curves one by one and returns. Every other case
        /// walks the curves: through the custom line when printing, otherwise as thick polylines
        /// and points with optional constraint colors, constraint point markers, arc extensions and
        /// vertex markers. Construction curves follow with the custom line, and printed points come
        /// last.
        /// </summary>
        void DrawNormal(
            GraphicsScene scene,
            RenderSketchItem item,
            ICustomLine customLine,
            SectionPlaneInfo info,
            bool hideAllConstructionCurves,
            SectionPlaneInfo dimmingInfo,
            bool adjustColor,
            bool isDimmed,
            SelectionStyle selectionStyle,
            Color overrideColor,
            bool ssDatumIsActive)
        {
            // Holds the inverse of the scene setting; this value is what every
            // GetLineStyleRendering call in this method receives.
            bool isLineWeightEnabled = !scene.IsLineWeightEnabled;
            List<Pair<int, int>> curveVisibilityRanges = null;
            List<Pair<ISketchCurve, ObjectLineStyleData>> constructionCurves = null;
            Device device = Gx.Device;
            bool isSketchConstraintRendering = false;
            bool ssDatumIsCurrent = false;
            bool isDrafting;
            // Starts with a null table so the construction pass can test First even when no
            // pending entry was read.
            Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics> pendingCurveLineStyleData = new Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics>(null, null);
            // With an item, the visibility ranges and the visible construction list come from the
            // item. Without one, the construction list recorded at the last build is used and all
            // curves are walked.
            if (item != null)
            {
                curveVisibilityRanges = item.curveVisibilityRanges;

                if (!hideAllConstructionCurves)
                    constructionCurves = item.visibleConstructionCurves;
                
                IDCMSketchCurveContainer dcmSketchCurveContainer = item.SketchCurveContainer as IDCMSketchCurveContainer;
                // Constraint colors apply only to containers implementing IDCMSketchCurveContainer
                // when the host window shows them. The datum counts as current when it is active
                // for sketching or when no datum is active. An inactive sketch is drawn dimmed.
                isSketchConstraintRendering = dcmSketchCurveContainer != null && scene.HostWindow.ShowSketchConstraintColors;
                if(isSketchConstraintRendering)
                {
                    ssDatumIsCurrent = ssDatumIsActive || scene.HostWindow.ActiveDatumForSketching == null;
                    isDimmed = isDimmed || !dcmSketchCurveContainer.ActiveSketch;
                }
            }
            else
                constructionCurves = this.constructionCurves;
            isDrafting = this.renderingKey.IsDrafting;

            if (!isSketchConstraintRendering && isDrafting)
            {
                if (scene.PrinterGraphics == null)
                {
                    // Reclaim (maybe) if Dragging
                    pendingCurveLineStyleData = new Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics>(null, null);

                    bool bSecondarySelectionHighlight = false;
                    bool noSelection = selectionStyle == null || selectionStyle.IsEmpty;
                    if (this.sketchGraphics != null)
                    {
                        RenderingRun[] entries = GetSketchItemRenderingRuns(item);
                        // Dimming halves the W component of the LSA vectors used in the selection
                        // passes.
                        float factor = isDimmed ? 0.5f : 1.0f;
                        EffectHandle effect;
                        // Without a selection, the shader depends on clipping, the FindPoint
                        // technique and whether an override color is given. The variants numbered
                        // 4 are chosen with an override color, which SetLineColor then supplies.
                        if (noSelection)
                        {
                            if (overrideColor.IsEmpty)
                            {
                                if (scene.IsClipping)
                                    effect = Device.ShaderLineClip3;
                                else if (Device.TechniqueInternal == Technique.FindPoint)
                                    effect = Device.ShaderLine3FindPoint;
                                else
                                    effect = Device.ShaderLine3;
                            }
                            else
                            {
                                if (scene.IsClipping)
                                    effect = Device.ShaderLineClip4;
                                else if (Device.TechniqueInternal == Technique.FindPoint)
                                    effect = Device.ShaderLine3FindPoint;
                                else
                                    effect = Device.ShaderLine4;
                            }
                            if (overrideColor.IsEmpty)
                            {
                                device.BeginDrawCurves(false, false);
                                // SetProgram returns the previous program, and effect keeps it so
                                // it can be restored after EndProgram.
                                effect = device.SetProgram(effect);
                                device.SetLineColorLSA(new Vector4(1.0f, 1.0f, 0.0f, 1.0f));
                                device.SetLineWidth(0.0f);
                                device.BeginProgram();
                                device.DrawCurves(entries, this.sketchGraphics.dxCurves, CustomVertex.PositionColoredTextured.StrideSize);
                                // Pending curves were removed from the main table, so their own
                                // buffers are drawn after the live ones, as a single run from page
                                // 0 covering all pending vertices.
                                if (GraphicsSceneContext.IsMouseDrag && PendingSketchLineStyleRenderingData.TryGetValue(this, out pendingCurveLineStyleData))
                                {
                                    // redraw in case of rendering in constructor was aborted
                                    if (pendingCurveLineStyleData.Second.elementCount == -1)
                                        UpdatePendingGraphics(pendingCurveLineStyleData.First, pendingCurveLineStyleData.Second, scene);
                                    if(pendingCurveLineStyleData.Second.elementCount > 0)
                                        device.DrawCurves(new RenderingRun(0, 0, pendingCurveLineStyleData.Second.elementCount),
                                            pendingCurveLineStyleData.Second.dxCurves, CustomVertex.PositionColoredTextured.StrideSize);
                                }
                                device.EndProgram();
                                device.SetProgram(effect);
                            }
                            else
                            {
                                device.BeginDrawCurves(false, false);
                                effect = device.SetProgram(effect);
                                Gx.Device.SetLineColor(OblaLio.ColorValue.FromColor(overrideColor));
                                device.SetLineColorLSA(new Vector4(1.0f, 1.0f, 0.0f, 1.0f));
                                device.SetLineWidth(0.0f);
                                device.BeginProgram();
                                device.DrawCurves(entries, this.sketchGraphics.dxCurves, CustomVertex.PositionColoredTextured.StrideSize);
                                if (GraphicsSceneContext.IsMouseDrag && PendingSketchLineStyleRenderingData.TryGetValue(this, out pendingCurveLineStyleData))
                                {
                                    // redraw in case of rendering in constructor was aborted
                                    if (pendingCurveLineStyleData.Second.elementCount == -1)
                                        UpdatePendingGraphics(pendingCurveLineStyleData.First, pendingCurveLineStyleData.Second, scene);
                                    if (pendingCurveLineStyleData.Second.elementCount > 0)
                                        device.DrawCurves(new RenderingRun(0, 0, pendingCurveLineStyleData.Second.elementCount),
                                            pendingCurveLineStyleData.Second.dxCurves, CustomVertex.PositionColoredTextured.StrideSize);
                                }
                                device.EndProgram();
                                device.SetProgram(effect);
                            }
                        }
                        else
                        {
                            // Bit 0x2 of NextSelectionType, combined with a highlight style,
                            // selects the secondary highlight color.
                            bSecondarySelectionHighlight = ((int)scene.HostWindow.NextSelectionType & 0x2) != 0 && selectionStyle.IsHighlight;
                            Color overlayColor;
                            // An overlay color is set for an override color, a secondary highlight
                            // or a secondary non-highlight style. The choice runs in this order:
                            // the secondary highlight color, then light blue for a secondary
                            // style, then the override. Other selections use the shader numbered 3
                            // with the vertex colors.
                            if (!overrideColor.IsEmpty || bSecondarySelectionHighlight || selectionStyle.IsSecondary && !selectionStyle.IsHighlight)
                            {
                                overlayColor = bSecondarySelectionHighlight ? GraphicsScene.SecondarySelectionColor : selectionStyle.IsSecondary ? System.Drawing.Color.LightBlue : overrideColor;
                                effect = device.SetProgram(Device.ShaderAdjustedLine4);
                                Gx.Device.SetLineColor(OblaLio.ColorValue.FromColor(overlayColor));
                            }
                            else
                                effect = device.SetProgram(Device.ShaderAdjustedLine3);
                            
                            device.BeginDrawCurves(false, false);
                            // Every selection style draws the runs twice inside one program: a
                            // wide pass whose LSA W is a fraction of factor, then a narrow pass
                            // with W equal to factor. Highlights use width 4 then 1.5 for primary
                            // or secondary styles, and width 4 then 1 otherwise.
                            if (selectionStyle.IsHighlight)
                            {
                                // We want to highlight
                                if (selectionStyle.IsPrimary || selectionStyle.IsSecondary)
                                {
                                    device.SetLineWidth(4.0f);
                                    device.SetLineColorLSA(new Vector4(0.5f, 0.75f, -1.0f, factor * 0.47f));
                                    device.BeginProgram();
                                    device.DrawCurves(entries, this.sketchGraphics.dxCurves, CustomVertex.PositionColoredTextured.StrideSize);
                                    device.SetLineWidth(1.5f);
                                    device.SetLineColorLSA(new Vector4(0.15f, 0.75f, -1.0f, factor));
                                    device.DrawCurves(entries, this.sketchGraphics.dxCurves, CustomVertex.PositionColoredTextured.StrideSize);
                                    device.EndProgram();
                                }
                                else
                                {
                                    device.SetLineWidth(4.0f);
                                    device.SetLineColorLSA(new Vector4(0.6f, 0.75f, -1.0f, factor * 0.47f));
                                    device.BeginProgram();
                                    device.DrawCurves(entries, this.sketchGraphics.dxCurves, CustomVertex.PositionColoredTextured.StrideSize);
                                    device.SetLineWidth(1.0f);
                                    device.SetLineColorLSA(new Vector4(0.15f, 0.75f, -1.0f, factor));
                                    device.DrawCurves(entries, this.sketchGraphics.dxCurves, CustomVertex.PositionColoredTextured.StrideSize);
                                    device.EndProgram();
                                }
                            }
                            else
                            {
                                // Non-highlight selection: width 3 with W = factor * 0.51, then
                                // width 1 with W = factor. X and Y stay -1 for a secondary style
                                // and become 0.75 and 0.875 otherwise, and the second pass sets X
                                // to 0.15. Example: dimming gives factor 0.5, so the first pass
                                // uses W 0.255.
                                device.SetLineWidth(3.0f);
                                Vector4 v4 = new Vector4(-1.0f, -1.0f, -1.0f, factor * 0.51f);
                                if (!selectionStyle.IsSecondary)
                                {
                                    v4.X = 0.75f;
                                    v4.Y = 0.875f;
                                }
                                device.SetLineColorLSA(v4);
                                device.BeginProgram();
                                device.DrawCurves(entries, this.sketchGraphics.dxCurves, CustomVertex.PositionColoredTextured.StrideSize);
                                device.SetLineWidth(1.0f);
                                v4.X = 0.15f;
                                v4.W = factor;
                                device.SetLineColorLSA(v4);
                                device.DrawCurves(entries, this.sketchGraphics.dxCurves, CustomVertex.PositionColoredTextured.StrideSize);
                                device.EndProgram();
                            }
                            device.SetProgram(effect);
                        }
                    }
                    // In the buffered path, construction curves come from the item's visible list
                    // or from the last build, not from the vertex buffers.
                    if (constructionCurves != null)
                    {
                        if (noSelection)
                        {
                            using (CustomLine.Pen pen = new CustomLine.Pen(customLine, -1.0f, unchecked((int)0xFCFCFCFC), 1.0f, false))
                            {
                                Box? box = null;
                                foreach (Pair<ISketchCurve, ObjectLineStyleData> entry in constructionCurves)
                                {
                                    if (info.IsCurveOnPlaneNoUpdate(entry.First))
                                    {
                                        // Curves now in the pending table are skipped here.
                                        // UpdatePendingGraphics writes vertices for pending curves
                                        // without separating construction ones, so these curves
                                        // are drawn from the pending buffers.
                                        bool bUsePendingGraphics = pendingCurveLineStyleData.First != null && pendingCurveLineStyleData.First.ContainsKey(entry.First);
                                        if (!bUsePendingGraphics)
                                        {
                                            Color color = !overrideColor.IsEmpty ? overrideColor : GraphicsScene.GetSketchColor(entry.Second.Color, entry.Second.IsColorOverriden, adjustColor, isDimmed);
                                            foreach (ICollection<Point3D[]> elements in entry.Second.GetLineStyleRendering(isLineWeightEnabled, entry.First, item?.SketchCurveContainer))
                                                foreach (Point3D[] points in elements)
                                                    customLine.Draw(ConvertPosition.ArrayToDirectX(points), color);
                                            if (scene.HostWindow.ExtendConstructionLines)
                                            {
                                                if (!box.HasValue)
                                                    box = CalculateConstructionLineExtensionBox(scene);
                                                DrawConstructionLineExtension(entry.First, color, box.Value, customLine);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With a selection, each on-plane construction curve draws itself
                            // through ObjectLineStyleData.DrawNormal; the color and width it
                            // reports are not used.
                            foreach (Pair<ISketchCurve, ObjectLineStyleData> entry in constructionCurves)
                            {
                                if (info.IsCurveOnPlaneNoUpdate(entry.First))
                                {
                                    Color color;
                                    float width;
                                    entry.Second.DrawNormal(scene, selectionStyle, bSecondarySelectionHighlight, false, overrideColor, adjustColor, out color, out width);
                                }
                            }
                        }
                    }
                    // The buffered path ends here even when no buffers exist. The per-curve walk
                    // below therefore only serves a printer target, constraint colors and
                    // non-drafting keys.
                    return;
                }
            }
            if (curveLineStyleData.Count == 0)
                return;

            // The datum is the master of the container's parent. Constraint colors are looked up
            // against it, so constraint rendering without a datum draws nothing.
            IDatum datum = item == null ? null : ((IEvaluation)item.SketchCurveContainer).Parent.GetMaster() as IDatum;
            if (isSketchConstraintRendering && datum == null)
                return;

            LazyList<KeyValuePair<ISketchCurve, ObjectLineStyleData>> curves = new LazyList<KeyValuePair<ISketchCurve, ObjectLineStyleData>>();
            LazyList<ObjectLineStyleData> pointSet = new LazyList<ObjectLineStyleData>();
            // Printing: ordinary curves go through the custom line, while construction curves and
            // points are gathered for later.
            bool bPrinting = scene.IsPrinting;
            if(bPrinting)
            {
                foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in MasterSketchRenderingData.WalkRanges(curveLineStyleData, curveVisibilityRanges))
                {
                    ISketchCurve curve = entry.Key;
                    ObjectLineStyleData data = entry.Value;
                    if (data.ObjectPolylineData.IsConstruction)
                    {
                        if (!hideAllConstructionCurves && info.IsCurveOnPlaneNoUpdate(curve))
                            curves.Add(entry);
                    }
                    else if (data.ObjectPolylineData.IsPoint)
                        pointSet.Add(data);
                    else
                    {
                        Color color = !overrideColor.IsEmpty ? overrideColor : GraphicsScene.GetSketchColor(data.Color, data.IsColorOverriden, adjustColor, isDimmed);
                        foreach (ICollection<Point3D[]> elements in data.GetLineStyleRendering(isLineWeightEnabled, entry.Key, item?.SketchCurveContainer))
                        {
                            foreach (Point3D[] points in elements)
                            {
                                // With PrintCurves on, a polyline of more than two points from a
                                // printable trimmed curve may be printed as a true curve. When
                                // PrintPolyAsCurve succeeds, the polyline itself is skipped.
                                if(IncubatorOptions.PrintCurves && points.Length > 2)
                                {
                                    var trimCurve = entry.Key.TrimmedCurve;
                                    if(trimCurve != null && GraphicsScene.CanPrintAsCurve(trimCurve.Curve)
                                        && scene.PrintPolyAsCurve(points, entry.Key.IsPeriodic, color, customLine.Width))
                                        continue;
                                }
                                customLine.Draw(ConvertPosition.ArrayToDirectX(points), color);
                            }
                        }
                        // Crosshairs for reference sketches
                        foreach (Point3D[] points in SketchRenderingHelper.GetCrossHairRenderings(info, scene.GetCrossSize(), entry.Key))
                            customLine.Draw(ConvertPosition.ArrayToDirectX(points), color);
                    }
                }
            }
            else
            {
                // On screen, everything in this walk is drawn with thick-line calls between
                // BeginThickLine and EndThickLine, including the constraint point markers.
                device.BeginThickLine(false, scene.IsClipping, scene.HostWindow.IsClipViewSet);

                Color color = Color.Empty;
                foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in MasterSketchRenderingData.WalkRanges(curveLineStyleData, curveVisibilityRanges))
                {
                    ISketchCurve curve = entry.Key;
                    ObjectLineStyleData data = entry.Value;
                    bool isConstruction = false;
                    if (data.ObjectPolylineData.IsConstruction)
                    {
                        isConstruction = true;
                        if (!hideAllConstructionCurves && info.IsCurveOnPlaneNoUpdate(curve))
                            curves.Add(entry);
                        // In constraint rendering, construction curves fall through. A
                        // construction point still gets a constraint-colored marker, but the
                        // polyline draws below are guarded by !isConstruction, so construction
                        // lines are left for the custom-line pass.
                        if (!isSketchConstraintRendering)
                            continue;
                    }

                    if (data.ObjectPolylineData.IsPoint)
                    {
                        if (isSketchConstraintRendering)
                        {
                            // Dimming halves the alpha by integer division, so 255 / 2 = 127.
                            // Points are silver unless the datum is current.
                            int i = isDimmed ? 2 : 1;
                            Color c = Color.Silver;
                            if (ssDatumIsCurrent)
                            {
                                int index;
                                c = DCMSketchCurveProxyHelper.GetConstraintColor(datum, curve, out index);
                            }
                            device.DrawThickPoint(entry.Value.ObjectPolylineData.Center.Value, -7.6f, Color.FromArgb(255 / i, c));
                        }
                        else
                        {
                            color = !overrideColor.IsEmpty ? overrideColor : GraphicsScene.GetSketchColor(data.Color, data.IsColorOverriden, adjustColor, isDimmed);
                            // With DimView on, a point that neither lies on the dimming plane nor
                            // pierces it keeps only a quarter of its alpha; for example, 255
                            // becomes 63.
                            if (scene.DimView && !dimmingInfo.IsCurveOnPlaneNoUpdate(curve) && dimmingInfo.GetPiercePointsNoUpdate(curve).Length == 0)
                                color = Color.FromArgb(color.A / 4, color);
                            device.DrawThickPoint(entry.Value.ObjectPolylineData.Center.Value, -5.6f, color);
                        }
                    }
                    else if(!data.ObjectPolylineData.IsBeam)
                    {
                        // Reached for curves that are neither points nor beams; beams get no
                        // drawing in this walk.
                        if (overrideColor.IsEmpty)
                            color = GraphicsScene.GetSketchColor(data.Color, data.IsColorOverriden, adjustColor, isDimmed);
                        else
                            color = overrideColor;

                        if (scene.DimView && !dimmingInfo.IsCurveOnPlaneNoUpdate(curve) && dimmingInfo.GetPiercePointsNoUpdate(curve).Length == 0)
                            color = Color.FromArgb(color.A / 4, color);

                        // Each line in each render "mode", e.g dashed lines could be returned multiple times
                        ICollection<ICollection<Point3D[]>> lineCollection = data.GetLineStyleRendering(isLineWeightEnabled, entry.Key, item?.SketchCurveContainer);

                        // Constraint rendering first draws an underlay in the constraint color at
                        // thickness -5, using silver with the curve's alpha when the datum is not
                        // current. The ordinary pass at -2 then goes on top.
                        if (isSketchConstraintRendering && !isConstruction)
                        {
                            Color c;
                            if (!ssDatumIsCurrent)
                                c = Color.FromArgb(color.A, Color.Silver);
                            else
                            {
                                int index;
                                c = DCMSketchCurveProxyHelper.GetConstraintColor(datum, curve, out index);
                            }

                            // When dimmed, the curve color keeps 7/10 of its alpha, so 255 gives
                            // 178. The constraint color loses half its saturation and takes that
                            // reduced alpha.
                            if (isDimmed)
                            {
                                color = Color.FromArgb(color.A * 7 / 10, color);
                                var hsv = (OblaLio.ColorHsv)c;
                                hsv.Saturation *= 0.5f;
                                c = Color.FromArgb(color.A, (Color)hsv);
                            }

                            if (!isConstruction)
                            {
                                foreach (ICollection<Point3D[]> lineStyleCollections in lineCollection)
                                {
                                    foreach (Point3D[] points in lineStyleCollections)
                                        device.DrawThickPolyLine(points, -5, c);
                                }
                            }
                        }

                        // The ordinary pass, followed by cross-hairs from the section-plane info,
                        // drawn at thickness 0.
                        if (!isConstruction)
                        {
                            foreach (ICollection<Point3D[]> lineStyleCollections in lineCollection)
                            {
                                foreach (Point3D[] points in lineStyleCollections)
                                    device.DrawThickPolyLine(points, -2, color);
                            }

                            // Crosshairs for reference sketches
                            foreach (Point3D[] points in SketchRenderingHelper.GetCrossHairRenderings(info, scene.GetCrossSize(), entry.Key))
                                device.DrawThickPolyLine(points, 0, color);
                        }
                    }
                }

                // Arcs whose selected dimension needs an extension are collected here and drawn
                // after EndThickLine.
                List<KeyValuePair<ISketchCurve, ObjectLineStyleData>> largeRadiusCurves = new List<KeyValuePair<ISketchCurve, ObjectLineStyleData>>();
                if (ssDatumIsCurrent)
                {
                    // Five buckets indexed by the order GetConstraintColor reports, so that order
                    // must be 0 to 4. Buckets are drawn from 0 upward, so points of higher order
                    // are painted over lower ones.
                    List<List<Pair<Point3D, Color>>> ssDimcgList = new List<List<Pair<Point3D, Color>>>(5) { null, null, null, null, null };
                    foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in MasterSketchRenderingData.WalkRanges(curveLineStyleData, curveVisibilityRanges))
                    {
                        ISketchCurve curve = entry.Key;
                        IObjectPolylineData cdata = entry.Value.ObjectPolylineData;
                        // Only curves that are neither points nor beams get constraint point
                        // markers.
                        if (!cdata.IsPoint && !cdata.IsBeam)
                        {
                            // An ellipse gets markers at its center, at each cardinal extreme
                            // point that maps to a curve point on the trimmed curve, and at its
                            // start and end when they differ. Only an ellipse with distinct start
                            // and end is checked for an extension.
                            IEllipse e = curve.TrimmedCurve.Curve as IEllipse;
                            if (e != null)
                            {
                                // For Ellipse, only center point and end points can be applied with DCM
                                // ==center==
                                ICurvePoint center = curve.GetCurvePoint(e.Origin);
                                if (center != null)
                                {
                                    int order;
                                    color = DCMSketchCurveProxyHelper.GetConstraintColor(datum, center, out order);
                                    AddPoint(ref ssDimcgList, order, center.Point, color);
                                }
                                // addition current position points(extreme points) since they could been pick by DCM
                                foreach (Point3D extremePoint in CardinalPoint.GetCurvePoints(curve.TrimmedCurve).Select(p => p.Point).ToList())
                                {
                                    ICurvePoint point = curve.GetCurvePoint(extremePoint);
                                    // Extreme points without a curve point, or outside the trimmed
                                    // range, are skipped.
                                    if (point == null || !curve.TrimmedCurve.ContainsPoint(point.Point))
                                        continue;
                                    int order;
                                    color = DCMSketchCurveProxyHelper.GetConstraintColor(datum, point, out order);
                                    AddPoint(ref ssDimcgList, order, extremePoint, color);
                                }
                                // ATTENTION begin and end might be EQUAL
                                if (!curve.TrimmedCurve.StartPoint.Equals(curve.TrimmedCurve.EndPoint))
                                {
                                    // begin 
                                    ICurvePoint begin = curve.GetCurvePoint(curve.StartPoint);
                                    if(begin != null)
                                    {
                                        int order;
                                        color = DCMSketchCurveProxyHelper.GetConstraintColor(datum, begin, out order);
                                        AddPoint(ref ssDimcgList, order, begin.Point, color);
                                    }
                                    // end 
                                    ICurvePoint end = curve.GetCurvePoint(curve.EndPoint);
                                    // The reference check keeps one curve point from being drawn
                                    // twice when start and end resolve to the same object.
                                    if (end != null && end != begin)
                                    {
                                        int order;
                                        color = DCMSketchCurveProxyHelper.GetConstraintColor(datum, end, out order);
                                        AddPoint(ref ssDimcgList, order, end.Point, color);
                                    }
                                    if (ShouldRenderSSDimCurveExtension(scene, datum, curve))
                                        largeRadiusCurves.Add(entry);
                                }
                            }
                            else
                            {
                                // For other curves, a circle adds its center, and every curve adds
                                // its start and its end, the end only when it resolves to a
                                // different point. Only circles with such an end are checked for
                                // an extension.
                                ICircle circle = curve.TrimmedCurve.Curve as ICircle;
                                // for circle, center point and begin point could be applied with DCM
                                // ==center==
                                if (circle != null)
                                {
                                    ICurvePoint center = curve.GetCurvePoint(circle.Origin);
                                    if(center != null)
                                    {
                                        int order;
                                        color = DCMSketchCurveProxyHelper.GetConstraintColor(datum, center, out order);
                                        AddPoint(ref ssDimcgList, order, center.Point, color);
                                    }
                                }
                                // begin 
                                ICurvePoint begin = curve.GetCurvePoint(curve.StartPoint);
                                if (begin != null)
                                {
                                    int order;
                                    color = DCMSketchCurveProxyHelper.GetConstraintColor(datum, begin, out order);
                                    AddPoint(ref ssDimcgList, order, begin.Point, color);
                                }
                                // end
                                ICurvePoint end = curve.GetCurvePoint(curve.EndPoint);
                                if(end != null && end != begin)
                                {
                                    int order;
                                    color = DCMSketchCurveProxyHelper.GetConstraintColor(datum, end, out order);
                                    AddPoint(ref ssDimcgList, order, end.Point, color);
                                    if (circle != null && ShouldRenderSSDimCurveExtension(scene, datum, curve))
                                        largeRadiusCurves.Add(entry);
                                }
                            }
                        }
                    }
                    for (int i = 0; i < 5; i++)
                    {
                        if(ssDimcgList[i] != null)
                        {
                            foreach (var entry in ssDimcgList[i])
                                device.DrawThickPoint(entry.First, -7.0, entry.Second);
                        }
                    }
                }
                device.EndThickLine();

                // render large radius sketch curve
                foreach (var entry in largeRadiusCurves)
                {
                    ISketchCurve curveEntry = entry.Key;
                    // Draws the part of the full turn that the trimmed arc leaves out, from End -
                    // 2π up to Start. Example: a trimmed interval of [0.5, 2.0] gives [-4.283,
                    // 0.5].
                    Interval searchInterval = new Interval(curveEntry.TrimmedCurve.Interval.End - 2 * Math.PI, curveEntry.TrimmedCurve.Interval.Start);
                    Point3D[] points = curveEntry.TrimmedCurve.Curve.GetPolyline(searchInterval);
                    scene.DrawLine(points, LineAppearance.DragRegionBoundary);
                }

                // Vertex markers are drawn only when ShowVertices is on and vertexSize is at least
                // 1. For each polyline of an ordinary curve, a line-list pair from its first to
                // its last point goes through the shared dynamic buffer, drawn with a sphere
                // shader at width vertexSize.
                if (scene.HostWindow.ShowVertices && GraphicsScene.vertexSize >= 1.0)
                {
                    double vertexSize = GraphicsScene.vertexSize;
                    EffectHandle oldEffect = scene.IsClipping
                        ? (scene.HostWindow.IsClipViewSet ? Device.ShaderSphereColoredClipClipView : Device.ShaderSphereColoredClip)
                        : (scene.HostWindow.IsClipViewSet ? Device.ShaderSphereColoredClipView : Device.ShaderSphereColored);
                    oldEffect = Gx.Device.SetProgram(oldEffect);
                    GraphicsBufferPositionColored gp = Gx.Device.DynamicPositionColored;
                    // The dynamic buffer is locked for 500 vertices. When n has reached 500 before
                    // the next pair is written, the filled part is drawn and the buffer is locked
                    // again from the start.
                    int oldCycle = 500;
                    Gx.Device.Dynamic.Lock(oldCycle, gp);
                    Gx.Device.SetLineWidth((float)vertexSize);
                    Gx.Device.BeginProgram();
                    int n = 0;
                    foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in MasterSketchRenderingData.WalkRanges(curveLineStyleData, curveVisibilityRanges))
                    {
                        ISketchCurve curve = entry.Key;
                        ObjectLineStyleData data = entry.Value;
                        if (!data.ObjectPolylineData.IsConstruction
                            && !data.ObjectPolylineData.IsPoint
                            && !data.ObjectPolylineData.IsBeam)
                        {
                            color = overrideColor.IsEmpty ? data.Color : overrideColor;
                            // The color is moved to lightness 0.9 in HLS. Grey colors, whose
                            // saturation is below 0.0001, get hue 120; all others get full
                            // saturation.
                            ColorHls c = (ColorHls)color;
                            if (c.Saturation < 0.0001)
                                c.Hue = 120;
                            else
                                c.Saturation = 1.0f;
                            c.Light = (float)0.9;
                            color = (Color)c;
                            foreach (ICollection<Point3D[]> elements in entry.Value.GetLineStyleRendering(isLineWeightEnabled, entry.Key, item?.SketchCurveContainer))
                            {
                                foreach (Point3D[] points in elements)
                                {
                                    if (n >= oldCycle)
                                    {
                                        Gx.Device.Dynamic.Unlock();
                                        Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                                        Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, n);
                                        Gx.Device.Dynamic.Lock(oldCycle, gp);
                                        n = 0;
                                    }
                                    Point3D p0 = points[0];
                                    Point3D p1 = points[points.Length - 1];
                                    // Polylines whose first and last points coincide add no pair.
                                    if (p0 != p1)
                                    {
                                        gp[n++] = new CustomVertex.PositionColored(p0, color.ToArgb());
                                        gp[n++] = new CustomVertex.PositionColored(p1, color.ToArgb());
                                    }
                                }
                            }
                        }
                    }
                    Gx.Device.Dynamic.Unlock();
                    if (n > 0)
                    {
                        Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                        Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, n);
                    }
                    Gx.Device.EndProgram();
                    Gx.Device.SetProgram(oldEffect);
                }
            }
            
            // Construction curves gathered above are drawn with the custom line. With constraint
            // colors, a wider underlay pen draws them first in their constraint color, or in
            // yellow with the curve's alpha when the datum is not current. In every case the
            // standard pen then draws them on top, with extensions when the host window extends
            // construction lines.
            if (curves.Count > 0)
            {
                Box? box = null;
                if (isSketchConstraintRendering)
                {
                    using (CustomLine.Pen pen = new CustomLine.Pen(customLine, -4.5f, unchecked((int)0xFCFCFCFC), 1.0f, false))
                    {
                        foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in curves)
                        {
                            Color c = !overrideColor.IsEmpty ? overrideColor : GraphicsScene.GetSketchColor(entry.Value.Color, entry.Value.IsColorOverriden, adjustColor, isDimmed);
                            Color ssCColor;
                            if (!ssDatumIsCurrent)
                                ssCColor = Color.FromArgb(c.A, Color.Yellow);
                            else
                            {
                                int key;
                                ssCColor = DCMSketchCurveProxyHelper.GetConstraintColor(datum, entry.Key, out key);
                            }

                            // Same dimming rule as for ordinary curves under constraint colors:
                            // 7/10 of the alpha for the curve color, and half the saturation for
                            // the constraint color.
                            if (isDimmed)
                            {
                                c = Color.FromArgb(c.A * 7 / 10, c);
                                var hsv = (OblaLio.ColorHsv)ssCColor;
                                hsv.Saturation *= 0.5f;
                                ssCColor = Color.FromArgb(c.A, (Color)hsv);
                            }

                            foreach (ICollection<Point3D[]> lineStyleCollections in entry.Value.GetLineStyleRendering(isLineWeightEnabled, entry.Key, item?.SketchCurveContainer))
                            {
                                foreach (Point3D[] points in lineStyleCollections)
                                    customLine.Draw(ConvertPosition.ArrayToDirectX(points), ssCColor);
                            }
                            if (scene.HostWindow.ExtendConstructionLines)
                            {
                                if (!box.HasValue)
                                    box = CalculateConstructionLineExtensionBox(scene);
                                DrawConstructionLineExtension(entry.Key, c, box.Value, customLine);
                            }
                        }
                    }
                }
                using (CustomLine.Pen pen = new CustomLine.Pen(customLine, -1.0f, unchecked((int)0xFCFCFCFC), 1.0f, false))
                {
                    foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in curves)
                    {
                        Color color = !overrideColor.IsEmpty ? overrideColor : GraphicsScene.GetSketchColor(entry.Value.Color, entry.Value.IsColorOverriden, adjustColor, isDimmed);
                        foreach (ICollection<Point3D[]> lineStyleCollections in entry.Value.GetLineStyleRendering(isLineWeightEnabled, entry.Key, item?.SketchCurveContainer))
                        {
                            foreach (Point3D[] points in lineStyleCollections)
                                customLine.Draw(ConvertPosition.ArrayToDirectX(points), color);
                        }
                        if (scene.HostWindow.ExtendConstructionLines)
                        {
                            if (!box.HasValue)
                                box = CalculateConstructionLineExtensionBox(scene);
                            DrawConstructionLineExtension(entry.Key, color, box.Value, customLine);
                        }
                    }
                }
            }
            // Points collected while printing are drawn last.
            if (bPrinting)
                PrintSketchPoints(pointSet, scene, overrideColor, adjustColor, isDimmed);
        }


        /// <summary>
        /// Creates a bucket on first use. An order outside 0 to 4 makes the List indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        void AddPoint(ref List<List<Pair<Point3D, Color>>> list, int order, Point3D point, Color color)
        {
            if (list[order] == null)
                list[order] = new List<Pair<Point3D, Color>>();
            list[order].Add(new Pair<Point3D, Color>(point, color));
        }

        /// <summary>
        /// Returns true when the curve's proxy for the datum has a dimension proxy whose
        /// presentation is selected or preselected, itself or through a descendant. That
        /// dimension's help point for this curve, mapped back from the DCM plane, must also lie off
        /// the curve's proxy trimmed curve. A dimension is examined only when every help point has
        /// a value and their count equals the number of dimension selections.
        /// </summary>
        bool ShouldRenderSSDimCurveExtension(GraphicsScene scene, IDatum datum, ISketchCurve curve)
        {
            bool ssDimNeedExtension = false;
            // For edge rendering, we need extra information
            if (datum == null)
                return false;
            // The explicit cast throws if the proxy has another type; a null proxy gives false.
            ISketchCurveProxy proxy = (ISketchCurveProxy)curve.CurveProxy(datum);
            if (proxy == null)
                return false;

            foreach (var item in proxy.ConstraintProxies)
            {
                var dimensionProxy = item as ISketchDimensionProxy;
                if (dimensionProxy != null)
                {
                    ISSDimensionPresentation dimMaster = dimensionProxy.ParentDimensionPresentation as ISSDimensionPresentation;
                    if (dimMaster != null && IsDimensionOrDecendantSelected(dimMaster, ((IHasRootContext)scene.HostWindow).RootContext))
                    {
                        IList<SketchSelection> sSels = dimensionProxy.DimensionSelections;
                        // Help points pair with selections by position, and idx counts both.
                        if (dimensionProxy.HelpPoints != null && dimensionProxy.HelpPoints.Count(p => p.HasValue) == sSels.Count)
                        {
                            int idx = 0;
                            foreach (var p in sSels)
                            {
                                if (p.Evaluation == curve)
                                {
                                    Point3D? fp = dimensionProxy.HelpPoints[idx];
                                    if (fp.HasValue)
                                    {
                                        // The inverse of the container's transform takes the help
                                        // point from the DCM plane back into the curve's space
                                        // before the containment test.
                                        Point3D sp = ((IDCMSketchCurveContainer)p.CurveContainer).TransformToDCMPlane.Inverse * fp.Value;
                                        if (!curve.ProxyTrimmedCurve.ContainsPoint(sp))
                                        {
                                            ssDimNeedExtension = true;
                                            // The first help point off the curve settles the
                                            // answer, and the outer loop stops as well.
                                            break;
                                        }
                                    }
                                }
                                ++idx;
                            }
                        }
                        // render this dim extension require modification in HostView
                        if (ssDimNeedExtension)
                            break;
                    }
                }
            }
            return ssDimNeedExtension;
        }

        bool IsDimensionOrDecendantSelected(ISSDimensionPresentation dimMaster, IRootContext context)
        {
            if (dimMaster == null || context == null)
                return false;
            // Compares the master evaluation of the context's PreselectionOrSingleSelection with
            // the dimension. It is true when that evaluation is the dimension itself or something
            // it is a parent of. It is false when either argument or the selection is missing.
            IEvaluation selObject = context.PreselectionOrSingleSelection.GetMaster<IEvaluation>();
            if (selObject == null)
                return false;
            // this is for "leave" highlight
            if (dimMaster.Equals(selObject))
                return true;
            if (dimMaster.IsParentOf(selObject))
                return true;
            return false;
        }


        private Box CalculateConstructionLineExtensionBox(GraphicsScene scene)
        {
            // Grows the scene box by a tenth of its diameter: a scene diameter of 200 passes 20 to
            // Inflate. Construction-line extensions run out to this box.
            Box box = scene.SceneBox;
            return box.Inflate(box.Diameter * .1);
        }

        private void DrawConstructionLineExtension(ISketchCurve sketchCurve, Color color, Box box, ICustomLine customLine)
        {
            // Only straight construction curves get extensions. Each end of the trimmed segment is
            // joined, at alpha 100, to the point where the unbounded line meets the box. When the
            // line misses the box, both ends are pushed out by half the box diameter along the
            // segment direction.
            Color colorExtension = Color.FromArgb(100, color);

            Line line = sketchCurve.GetGeometry<Line>();
            if (line != null)
            {
                ITrimmedCurve curve = sketchCurve.TrimmedCurve;
                Point3D end, start;
                double uMax, uMin;
                if (box.Intersect(line, out uMin, out uMax))
                {
                    double curveStart = curve.Interval.Start;
                    double curveEnd = curve.Interval.End;

                    start = line.Evaluate(uMin).Point;
                    end = line.Evaluate(uMax).Point;
                }
                else
                {
                    Direction direction = (curve.EndPoint - curve.StartPoint).Direction;
                    double distance = box.Diameter / 2;

                    end = curve.EndPoint + direction * distance;
                    start = curve.StartPoint - direction * distance;
                }
                // Use custom lines for around the camera rendering issues
                customLine.Draw(ConvertPosition.ArrayToDirectX(new Point3D[] { curve.StartPoint, start }), colorExtension);
                customLine.Draw(ConvertPosition.ArrayToDirectX(new Point3D[] { curve.EndPoint, end }), colorExtension);
            }
        }

        /// <summary>
        /// Returns the runs to draw. Without an item, it is one run over all elementCount vertices
        /// from page 0. With an item, the result is cached on the item and recomputed only when its
        /// gid differs from sketchGraphics.id. No visibility ranges gives the same single run;
        /// otherwise each inclusive slot range becomes one run that starts at its first non-empty
        /// slot and sums the counts.
        /// </summary>
        private RenderingRun[] GetSketchItemRenderingRuns(RenderSketchItem item)
        {
            RenderingRun[] dxCvTbl = null;
            if (item == null)
            {
                RenderingRun entry = new RenderingRun(0, 0, this.sketchGraphics.elementCount);
                dxCvTbl = new RenderingRun[] { entry };
            }
            else
            {
                if (item.gid != this.sketchGraphics.id)
                {
                    item.gid = this.sketchGraphics.id;
                    if (item.curveVisibilityRanges == null)
                    {
                        RenderingRun entry = new RenderingRun(0, 0, this.sketchGraphics.elementCount);
                        item.rendering = new RenderingRun[] { entry };
                    }
                    else
                    {
                        int i = 0;
                        item.rendering = new RenderingRun[item.curveVisibilityRanges.Count];
                        foreach (Pair<int, int> entry in item.curveVisibilityRanges)
                        {
                            RenderingRun dxrun = new RenderingRun();
                            bool isFirst = true;
                            // Example: slots 3 to 5 hold 4, 0 and 6 vertices, and slot 3 starts at
                            // vertex 40 of page 0, giving a run of 10 vertices from page 0, vertex
                            // 40. This works because slots were filled one after another, so the
                            // non-empty slots in a range are contiguous even across pages. A range
                            // of only empty slots yields a zero-count run.
                            for (int j = entry.First; j <= entry.Second; j++)
                            {
                                RenderingRun run = this.sketchGraphics.dxRanges[j];
                                if (run.entryCount > 0)
                                {
                                    if (isFirst)
                                    {
                                        dxrun.blockIndex = run.blockIndex;
                                        dxrun.startIndex = run.startIndex;
                                        isFirst = false;
                                    }
                                    dxrun.entryCount += run.entryCount;
                                }
                            }
                            item.rendering[i++] = dxrun;
                        }
                    }
                }
                dxCvTbl = item.rendering;
            }
            return dxCvTbl;
        }

        internal void DrawInBlockInstance(GraphicsScene scene, Color overrideColor, SelectionStyle selectionStyle)
        {
            // We will reach here when hiliting a path, or line weights are off, in which case we know we are drafting.
            if (selectionStyle.IsEmpty || !scene.IsLineWeightEnabled) 
            {
                // Full draw with no item, construction curves treated as shown off plane, no
                // sketch plane and no dimming.
                Draw(scene, null, true, null, false, selectionStyle, overrideColor, false);
                return;
            }

            // If we have a selection at this point, we know we are drafting.
            bool adjustColor = scene.AdjustSketchColor;
            // With a selection and line weights on, each curve is drawn on its own. Point curves
            // go through the registered draw extension for ICurvePoint, once per child curve
            // point; other curves go through DrawSketchCurve.
            foreach (ISketchCurve entry in this.curveLineStyleData.Keys)
            {
                if (entry.TrimmedCurve.IsGeometry<IPointCurve>())
                {
                    IDrawMethods methods = DrawMethods.Manager.GetExtension(typeof(ICurvePoint));
                    if (methods != null)
                    {
                        foreach (ICurvePoint point in entry.GetChildren<ICurvePoint>())
                            methods.Draw(new DrawMethodsParams(point, point as ITransformOcc, scene, selectionStyle, null, false));
                    }
                }
                else
                    this.DrawSketchCurve(scene, entry, adjustColor, selectionStyle, null);
            }
        }

        internal void Draw(
            GraphicsScene scene,
            RenderSketchItem item,
            bool showConstructionCurvesOffPlane,
            IPlane masterSketchPlane,
            bool isDimmed,
            SelectionStyle selectionStyle,
            Color overrideColor,
            bool ssDatumIsActive)
        {
            // Draw entry point: refresh the parent, derive the construction filter and the dimming
            // plane, check the buffers, then wrap the chosen draw method in depth and blend state
            // changes that are undone afterwards.
            this.masterSketchRenderingData.CheckUpdate();

            ICustomLine customLine = scene.CustomLine;
            bool hideAllConstructionCurves;
            // The section-plane info filters construction curves and reports whether all of them
            // are hidden; it is updated before anything reads it.
            SectionPlaneInfo info = MasterSketchRenderingData.GetSectionPlaneInfoForFilteringConstructionCurves(showConstructionCurvesOffPlane, masterSketchPlane, this.masterSketchRenderingData.Parent, out hideAllConstructionCurves);

            info.Update();
            // The dimming info is empty without a sketch plane. It reuses info when the planes are
            // coincident, and otherwise is demanded and updated for masterSketchPlane.
            SectionPlaneInfo dimmingInfo = SectionPlaneInfo.Empty;
            if (masterSketchPlane != null)
            {
                if(Plane.Coincident(masterSketchPlane, info.MasterSpacePlane))
                    dimmingInfo = info;
                else
                    dimmingInfo = SectionPlaneInfo.DemandAndUpdateSectionPlaneInfo(this.masterSketchRenderingData.Parent, masterSketchPlane);
            }

            // Runs after info is updated, because the construction filter it records depends on
            // info.
            this.CheckUpdateGraphicsBuffers(scene, item, showConstructionCurvesOffPlane, info, hideAllConstructionCurves);

            bool isDxSoftware = Device.TechniqueInternal == Technique.FindPoint;
            int oldDepthState = Gx.Device.DepthState;
            bool adjustColor = scene.AdjustSketchColor;
            // Drafting keys draw with depth state 0, which is restored afterwards. The blend state
            // is set for every key and restored at the end.
            if (this.renderingKey.IsDrafting)
                Gx.Device.SetDepthState(Device.DepthState0);
            int oldBlendState = Gx.Device.SetBlendState(Gx.BlendState(!isDxSoftware, true));
            // A drafting key with line weights on takes the thick-line path; every other case goes
            // through DrawNormal.
            if ((scene.IsLineWeightEnabled) && this.renderingKey.IsDrafting)
                DrawWithLineWeights(scene, item, customLine, info, hideAllConstructionCurves, adjustColor, isDimmed, overrideColor);
            else
                DrawNormal(scene, item, customLine, info, hideAllConstructionCurves, dimmingInfo, adjustColor, isDimmed, selectionStyle, overrideColor, ssDatumIsActive);
            if (this.renderingKey.IsDrafting)
                Gx.Device.SetDepthState(oldDepthState);
            Gx.Device.SetBlendState(oldBlendState);
        }

        internal ObjectLineStyleData GetRendering(ISketchCurve sketchCurve)
        {
            // Returns the data for one curve. Sub-sketch curves get fresh data on each call and
            // are never stored. Other curves come from the table. On a miss during a drag, the
            // pending table is checked first. Otherwise new data is built at the session's
            // tessellation quality and stored without raising updateState, so storing it does not
            // by itself cause a buffer rebuild.
            if (sketchCurve is ISubSketchCurve)
            {
                IObjectPolylineData opd = SketchCurvePolylineData.CreateCurvePolylineData(sketchCurve, GraphicsSceneContext.TessellationQuality);
                return new ObjectLineStyleData(sketchCurve, opd, this.renderingKey, masterSketchRenderingData.OverrideLineWeight, masterSketchRenderingData.OverrideLineStyle);
            }
            ObjectLineStyleData data = null;
            if (!this.curveLineStyleData.TryGetValue(sketchCurve, out data))
            {
                if (this.pendingGraphics)
                {
                    Pair<Dictionary<ISketchCurve, ObjectLineStyleData>, SketchGraphics> pendingCurveLineStyleData;
                    if (PendingSketchLineStyleRenderingData.TryGetValue(this, out pendingCurveLineStyleData))
                    {
                        if (pendingCurveLineStyleData.First.TryGetValue(sketchCurve, out data))
                            return data;
                    }
                }
                IObjectPolylineData opd = SketchCurvePolylineData.CreateCurvePolylineData(sketchCurve, GraphicsSceneContext.TessellationQuality);
                data = new ObjectLineStyleData(sketchCurve, opd, this.renderingKey, this.masterSketchRenderingData.OverrideLineWeight, this.masterSketchRenderingData.OverrideLineStyle);
                this.curveLineStyleData[sketchCurve] = data;
            }
            return data;
        }

        internal void DrawSketchCurve(GraphicsScene scene, ISketchCurve masterSketchCurve, bool adjustColor, SelectionStyle selectionStyle, IPlane masterSpaceSketchPlane)
        {
            this.masterSketchRenderingData.CheckUpdate();
            // Draws a single curve in a selection style at depth state 0, then its cross-hairs.
            // These are pierce marks from the section-plane info and, when
            // Session.ShowCurvesCenters is on, center marks for curves that have a center.
            int oldDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            bool highlight = ((int)scene.HostWindow.NextSelectionType & 0x2) != 0;
            ObjectLineStyleData data = this.GetRendering(masterSketchCurve);
            bool isDrafting = this.masterSketchRenderingData.Parent is ISketch && this.masterSketchRenderingData.Parent.IsDraftingSketch;
            Color color;
            float width;
            data.DrawRendering(scene, masterSketchCurve, selectionStyle, highlight, isDrafting, System.Drawing.Color.Empty, adjustColor, out color, out width);
            SectionPlaneInfo info = SectionPlaneInfo.Empty;
            // Section curves and sub-sketch curves get no section-plane cross-hairs, and neither
            // does a call without a plane.
            if (masterSpaceSketchPlane != null && !(masterSketchCurve is ISectionCurve) && !(masterSketchCurve is ISubSketchCurve))
                info = SectionPlaneInfo.DemandSectionPlaneInfo(this.masterSketchRenderingData.Parent, masterSpaceSketchPlane);
            LazyList<Point3D[]> crossHairs = new LazyList<Point3D[]>();
            crossHairs.AddRange(SketchRenderingHelper.GetCrossHairRenderings(info, scene.GetCrossSize(), masterSketchCurve));
            if (data.ObjectPolylineData.HasCenter && Session.ShowCurvesCenters)
                crossHairs.AddRange(SketchRenderingHelper.GetCrossHairPolyline(masterSketchCurve, scene.GetCrossSize()));
            // Each cross-hair is drawn twice with blending on: first with pen width -3 in the
            // color DrawRendering reported, then with the reported width in black.
            if (crossHairs.Count > 0)
            {
                int oldBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                IList<Point3D[]> list = crossHairs.List;
                using (CustomLine.Pen pen = new CustomLine.Pen(scene.CustomLine, -3f, unchecked((int)0xffffffffU), 1f, false))
                {
                    foreach (Point3D[] points in list)
                    {
                        Vector3[] cvpcs = ConvertObject.ToDirectX(points, 0);
                        scene.CustomLine.Draw(cvpcs, color);
                    }
                }
                using (CustomLine.Pen pen = new CustomLine.Pen(scene.CustomLine, width, unchecked((int)0xffffffffU), 1f, false))
                {
                    foreach (Point3D[] points in list)
                    {
                        Vector3[] cvpcs = ConvertObject.ToDirectX(points, 0);
                        scene.CustomLine.Draw(cvpcs, Color.Black);
                    }
                }
                Gx.Device.SetBlendState(oldBlendState);
            }
            Gx.Device.SetDepthState(oldDepthState);
        }

        private unsafe void UpdatePendingGraphics(Dictionary<ISketchCurve, ObjectLineStyleData> curves, SketchGraphics graphics, GraphicsScene scene)
        {
            // First pass: see if we need to change dx data...
            graphics.elementCount = 0;
            // Fills a pending SketchGraphics from the drag's pending curves, leaving out the
            // preselected curve and the curves selected as SketchCurve. A first pass counts the
            // slots needed, and the second packs vertices as UpdateGraphicsBuffers does, but
            // without a construction case or NoDraw alpha and with line weights off. elementCount
            // is set to 0 up front, so it stops reading -1 and the fill is not repeated on every
            // frame; with nothing to pack it stays 0 and nothing is drawn.
            SelectedByEvalType selByType;
            // When there is no entry for SketchCurve, selByType stays null and no curve counts as
            // selected.
            scene.HostWindow.Selected.TryGetValue(typeof(SketchCurve), out selByType);

            int rangesPending = 0;
            IEvaluation preselection = ((IHasSelection)((IHasRootContext)scene.HostWindow).RootContext).Preselection;

            // How many ranges have pending graphics
            foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in curves)
            {
                // Compares references through object, so no overloaded equality is involved; the
                // second pass repeats the same test so the slot count matches.
                if ((object)entry.Key != (object)preselection)
                {
                    if (selByType == null || !selByType.ContainsKey(entry.Key))
                        rangesPending++;
                }
            }

            // 2nd pass: fill new buffers
            if (rangesPending > 0)
            {
                graphics.dxRanges = new RenderingRun[rangesPending];
                List<VertexBuffer> dxCurveList = new List<VertexBuffer>();

                Device device = Gx.Device;
                int vc = 0, ic = 0, dxCurveIndex = 0, ecount = 0;
                int ictmax = D3DHelper.IndexBuffer.Length - 2;

                int pvcmax = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionColoredTextured.StrideSize - 2;
                CustomVertex.PositionColoredTextured* ptr = (CustomVertex.PositionColoredTextured*)D3DHelper.GraphicsBuffer.Data;

                int rangeIndex = 0;
                foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> entry in curves)
                {
                    ISketchCurve curve = entry.Key;
                    if ((object)curve != (object)preselection)
                    {
                        if (selByType == null || !selByType.ContainsKey(curve))
                        {
                            if (entry.Value.ObjectPolylineData.IsPoint)
                            {
                                graphics.dxRanges[rangeIndex].blockIndex = (ushort)dxCurveIndex;
                                graphics.dxRanges[rangeIndex].startIndex = (ushort)ic;
                                Color color = entry.Value.Color;
                                int argb = color.ToArgb();
                                Point3D p = entry.Value.ObjectPolylineData.Center.Value;
                                float shift = 10.0f;
                                float offset = -1;
                                CustomVertex.PositionColoredTextured point
                                    = new CustomVertex.PositionColoredTextured((float)p.X, (float)p.Y, (float)p.Z, argb, 3.2f, offset++ + shift);
                                CustomVertex.PositionColoredTextured negativePoint
                                    = new CustomVertex.PositionColoredTextured((float)p.X, (float)p.Y, (float)p.Z, argb, 3.2f, offset++ + shift);
                                ptr[vc++] = point;
                                ptr[vc++] = negativePoint;
                                ic += 2;
                                if (vc > pvcmax || ic > ictmax)
                                {
                                    dxCurveIndex = AddPage(dxCurveList, ref vc, ref ic);
                                }
                                ecount += 2;
                                graphics.dxRanges[rangeIndex].entryCount = 2;
                                // Index now points into the pending slots; the rebuild after the
                                // drag reassigns it for non-construction curves.
                                entry.Value.Index = rangeIndex++;
                            }
                            else
                            {
                                graphics.dxRanges[rangeIndex].blockIndex = (ushort)dxCurveIndex;
                                graphics.dxRanges[rangeIndex].startIndex = (ushort)ic;
                                int processedCount = 0;
                                Color color = entry.Value.Color;
                                int argb = color.ToArgb();
                                ObjectLineStyleData data = entry.Value;
                                bool isLineWeight = false;
                                // No curve or container is passed here, unlike the main build, so
                                // the line style is produced from the stored data alone.
                                foreach (ICollection<Point3D[]> lineStyleCollections in data.GetLineStyleRendering(isLineWeight, null, null))
                                {
                                    foreach (Point3D[] points in lineStyleCollections)
                                    {
                                        float shift = 10.0f;
                                        Point3D startPoint = points[0];

                                        if (points.Length == 1)
                                        {
                                            float offset = -1;
                                            CustomVertex.PositionColoredTextured point
                                                = new CustomVertex.PositionColoredTextured((float)startPoint.X, (float)startPoint.Y, (float)startPoint.Z, argb, 2.0f, offset++ + shift);
                                            CustomVertex.PositionColoredTextured negativePoint
                                                = new CustomVertex.PositionColoredTextured((float)startPoint.X, (float)startPoint.Y, (float)startPoint.Z, argb, 2.0f, offset++ + shift);
                                            ptr[vc++] = point;
                                            ptr[vc++] = negativePoint;
                                            ic += 2;
                                            if (vc > pvcmax || ic > ictmax)
                                            {
                                                dxCurveIndex = AddPage(dxCurveList, ref vc, ref ic);
                                            }
                                            processedCount += 2;
                                        }
                                        else
                                        {
                                            for (int j = 1; j < points.Length; j++)
                                            {
                                                Point3D endPoint = points[j];
                                                float offset = -1;
                                                CustomVertex.PositionColoredTextured cvpct0
                                                    = new CustomVertex.PositionColoredTextured(
                                                        (float)startPoint.X,
                                                        (float)startPoint.Y,
                                                        (float)startPoint.Z,
                                                        argb,
                                                        1.0f,
                                                        offset++ + shift);
                                                CustomVertex.PositionColoredTextured cvpct1
                                                    = new CustomVertex.PositionColoredTextured(
                                                        (float)endPoint.X,
                                                        (float)endPoint.Y,
                                                        (float)endPoint.Z,
                                                        argb,
                                                        1.0f,
                                                        offset++ + shift);
                                                ptr[vc++] = cvpct0;
                                                ptr[vc++] = cvpct1;
                                                ic += 2;
                                                if (vc > pvcmax || ic > ictmax)
                                                {
                                                    dxCurveIndex = AddPage(dxCurveList, ref vc, ref ic);
                                                }
                                                startPoint = endPoint;
                                                processedCount += 2;
                                                shift = 0.0f;
                                            }
                                        }
                                    }
                                }


                                ecount += processedCount;
                                graphics.dxRanges[rangeIndex].entryCount = processedCount;
                                entry.Value.Index = rangeIndex++;
                            }
                        }
                    }
                }

                // ic and vc move together, so this tests for vertices left in the last page.
                if (ic > 0)
                {
                    VertexBuffer vb = Gx.Device.CreateVertexBuffer(vc * CustomVertex.PositionColoredTextured.StrideSize, Usage.WriteOnly);
                    vb.Lock(vb.Size, LockFlags.None).Write(D3DHelper.GraphicsBuffer, vb.Size);
                    vb.Unlock();
                    dxCurveList.Add(vb);
                }

                if (dxCurveList.Count > 0)
                {
                    graphics.dxCurves = new VertexBuffer[dxCurveList.Count];
                    dxCurveList.CopyTo(graphics.dxCurves);
                    graphics.elementCount = ecount;
                }
            }
        }

        /// <summary>
        /// Prints each point as a filled circle centered on its projected center. Drafting points
        /// with a positive line weight take their size from the scene pen width; others use
        /// sketchPointPrintSize. Colors go through GetSketchColor, with the override flag forced on
        /// for drafting keys. An override color is used as given, at alpha 130 when dimmed.
        /// </summary>
        void PrintSketchPoints(IEnumerable<ObjectLineStyleData> points, GraphicsScene scene, Color overrideColor, bool adjustColor, bool dim)
        {
            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                bool drafting = this.renderingKey.IsDrafting;
                foreach (ObjectLineStyleData data in points)
                {
                    float pointSize;
                    if (drafting && data.LineWeight > 0.0)
                        pointSize = scene.GetPenWidth(data.LineWeight);
                    else
                        pointSize = sketchPointPrintSize;
                    Color color;
                    if (overrideColor.IsEmpty)
                        color = GraphicsScene.GetSketchColor(data.Color, data.IsColorOverriden || drafting, adjustColor, dim);
                    else
                    {
                        color = overrideColor;
                        if (dim)
                            color = Color.FromArgb(130, color);
                    }
                    brush.Color = color;
                    Point3D p = data.ObjectPolylineData.Center.Value;
                    scene.Project(ref p);
                    // Shifts by half the size so the circle is centered: a size of 2 places its
                    // box from p.X - 1 to p.X + 1.
                    float pointSizeHalf = pointSize / 2;
                    float x = (float)p.X - pointSizeHalf;
                    float y = (float)p.Y - pointSizeHalf;
                    scene.PrinterGraphics.FillEllipse(brush, x, y, pointSize, pointSize);
                }
            }
        }
    }
}
