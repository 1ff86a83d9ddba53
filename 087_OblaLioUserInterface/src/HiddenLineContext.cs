/*
 * Builds a hidden-line wire view of a scene of bodies and draws it on the graphics device or on a
 * printer. Update first gathers the visible body items of a render list into scene entries
 * (GetHiddenLineScene). It can expand threaded bodies into extra display bodies
 * (ComputeSceneSpecificGeometry), runs the modeler's wire build, and hands the post-processed
 * result to DoUpdate. DoUpdate packs it into one RenderItemHlr per body, with one contiguous range
 * (WireRenderingSet) per visibility class. Render turns each item's packed arrays into device
 * buffers on demand (BuildRendering) and draws hidden sets first, then visible sets grouped by
 * line weight; the printer path walks the same ranges with pens. Cached transforms, quality flags,
 * thread standard and a per-entry snapshot (sceneItems) decide whether the next Update rebuilds,
 * and GetHiddenLineData/SetHiddenLineData save and restore the packed result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using FillMode = DxWrapper.FillMode;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Subclasses supply the persistent id, the view, the detail settings, the live model and view
    /// transforms, and the PostProcessHLR step. The base class owns the packed geometry, the device
    /// buffers, and the validity bookkeeping that ties Update and Render together.
    /// </summary>
    public abstract class HiddenLineContext : IRenderingContext, IDisposable
    {
        /// <summary>
        /// Snapshot of one scene entry taken at the end of a rebuild. NeedsUpdate compares the next
        /// scene against the array of these, position by position, to decide whether the body
        /// geometry or its placement has changed since the last build.
        /// </summary>
        internal class SceneItem
        {
            /// <summary>
            /// Update state of the body's definition when the snapshot was taken; a body edited
            /// since then reports a different value.
            /// </summary>
            internal PersistentId updateState;
            /// <summary>
            /// Projection used for the body in that build; the same body placed with another
            /// transform counts as a change.
            /// </summary>
            internal Matrix transform;
            /// <summary>
            /// Position of the entry in renderList.visibleBodyItems, so moving a body within the
            /// list also counts as a change.
            /// </summary>
            internal int index;

            internal SceneItem(PersistentId updateState, Matrix transform, int index)
            {
                this.updateState = updateState;
                this.transform = transform;
                this.index = index;
            }

            /// <summary>
            /// All three stored values must match the entry for it to count as unchanged; any
            /// single difference makes NeedsUpdate return true and forces a full rebuild.
            /// </summary>
            internal bool Equals(BodyHlr body)
            {
                return this.updateState == body.UpdateState &&
                    this.transform == body.Projection &&
                    this.index == body.Index;
            }
        }

        /// <summary>
        /// Binds this context to one requested visibility for callers that need an IRendering.
        /// Transforms and bounding box are read from the context on every access, so a Rendering
        /// taken before an Update reflects the later state.
        /// </summary>
        public class Rendering : IRendering
        {
            IRenderingContext context;
            Visibility visibility;

            public Visibility Visibility
            {
                get { return this.visibility; }
            }

            public Matrix ModelTransform
            {
                get { return this.context.ModelTransform; }
            }

            public Matrix ViewTransform
            {
                get { return this.context.ViewTransform; }
            }

            /// <summary>
            /// Each read builds a new RenderingSketch over the same context and visibility; nothing
            /// is cached here.
            /// </summary>
            public ISketch Sketch
            {
                get { return new RenderingSketch(this.context, this.visibility); }
            }

            /// <summary>
            /// Delegates to the context, which projects its current curves and polylines onto its
            /// plane before measuring them in trans.
            /// </summary>
            public Box GetBoundingBox(Matrix trans)
            {
                return this.context.GetBoundingBox(trans);
            }

            public Rendering(IRenderingContext context, Visibility visibility)
            {
                this.context = context;
                this.visibility = visibility;
            }
        }

        /// <summary>
        /// Packed wire data for one body. vertex holds the points of all its polylines and
        /// vertexIndex holds them as a line list, two indices per segment. Each WireRenderingSet
        /// owns one contiguous range of both arrays and of poly or curve. BuildRendering copies
        /// these ranges into device buffers (dxVertex, dxVertexIndex) and records one RenderingRun
        /// per set in dxRange at the set's dxRenderingStart.
        /// </summary>
        public abstract class RenderItemWire : IDisposable
        {
            /// <summary>
            /// Index of the body in renderList.visibleBodyItems; colours for drawing and printing
            /// are looked up through it.
            /// </summary>
            internal int index;
            /// <summary>
            /// Points of every polyline of the body, grouped set by set in the order of
            /// renderingSet.
            /// </summary>
            internal Point3D[] vertex;
            /// <summary>
            /// Segment endpoints as index pairs into vertex; a polyline of n points adds 2*(n-1)
            /// entries, all pointing into that polyline's own run of points.
            /// </summary>
            internal int[] vertexIndex;
            /// <summary>
            /// Polylines that came without an exact curve, grouped by set; each set's polyStart and
            /// polyCount give its slice.
            /// </summary>
            internal IRenderingPoly[] poly;
            /// <summary>
            /// Entries that carry an exact trimmed curve, grouped by set through curveStart and
            /// curveCount; the printer path reprints them from the curve.
            /// </summary>
            internal IRenderingCurve[] curve;
            /// <summary>
            /// Device vertex buffers, one per block, filled from a shared staging buffer. Data
            /// larger than that buffer spans several blocks, and a single run may cross a block
            /// boundary.
            /// </summary>
            internal VertexBuffer[] dxVertex;
            /// <summary>
            /// Device index buffers of 16-bit indices, parallel to dxVertex; BuildRendering creates
            /// them only when line weights are off.
            /// </summary>
            internal IndexBuffer[] dxVertexIndex;
            /// <summary>
            /// One RenderingRun per set giving its first block, its start index and its entry
            /// count; RenderRuns and RenderRunsW read it at set.dxRenderingStart.
            /// </summary>
            internal RenderingRun[] dxRange;
            /// <summary>
            /// Only the sets that received data, in WireRenderingRunType order; BuildRendering
            /// walks this array to build the device buffers.
            /// </summary>
            internal WireRenderingSet[] renderingSet;
            internal WireRenderingSet visibleRegular;
            internal WireRenderingSet visibleLaminar;
            internal WireRenderingSet visibleTangent;
            internal WireRenderingSet visibleFlatBend;
            internal WireRenderingSet visibleSilhouette;
            internal WireRenderingSet visibleThinRegular;
            internal WireRenderingSet visibleThinLaminar;
            internal WireRenderingSet visibleThinTangent;
            internal WireRenderingSet visibleThinFlatBend;
            internal WireRenderingSet visibleThinSilhouette;
            /// <summary>
            /// Edges flagged as detail view clipped edges; Render draws them in the clip edge
            /// colour at the width chosen by partialClippingLineWeight.
            /// </summary>
            internal WireRenderingSet detailViewClippedEdges;
            /// <summary>
            /// True for bodies shown unfolded; flat-bend sets are drawn only then, and the visible
            /// thin tangent set is then gated by the flat-tangent option instead of the tangent
            /// option.
            /// </summary>
            internal bool unfolded;

            /// <summary>
            /// Blocks construction without an index and unfolded flag; derived types must use the
            /// protected constructor.
            /// </summary>
            private RenderItemWire()
            {
            }

            protected RenderItemWire(int index, bool unfolded)
            {
                this.index = index;
                this.unfolded = unfolded;
            }

            /// <summary>
            /// Draws one run through the device's curve path; it is used when line weights are on,
            /// where BuildRendering wrote explicit vertex pairs and no index buffers.
            /// </summary>
            internal void RenderRunsW(int start)
            {
                Gx.Device.DrawCurves(this.dxRange[start], this.dxVertex, CustomVertex.PositionOnly.StrideSize);
            }

            /// <summary>
            /// Draws one run as an indexed line list, walking across blocks when the run overflows
            /// its first block. entryCount is a number of segments, because BuildRendering stores
            /// entryCnt / 2 in this mode.
            /// </summary>
            internal void RenderRuns(int start)
            {
                RenderingRun run = this.dxRange[start];
                int remaining = run.entryCount;
                // Nothing to draw, or the device buffers were disposed or failed to build; the
                // caller rebuilds them only on its next pass.
                if (remaining <= 0 || this.dxVertex == null)
                {
                    return;
                }
                int block = run.blockIndex;
                int firstIndex = run.startIndex;
                // Bind the block where the run starts; stream 0 carries position-only vertices.
                Gx.Device.SetVertexBuffer(0, this.dxVertex[block], 0, CustomVertex.PositionOnly.StrideSize);
                Gx.Device.SetIndexBuffer(this.dxVertexIndex[block]);
                // Each segment takes two 16-bit indices, i.e. 4 bytes, so Size / 4 is the number
                // of segments in the block; firstIndex / 2 segments before the run's start belong
                // to earlier runs. Example: a 4000-byte index buffer holds 1000 segments; a run
                // starting at index 600 has 700 of them left.
                int linesInBlock = this.dxVertexIndex[block].Size / 4 - firstIndex / 2;
                // While the run needs more segments than remain in this block, draw what fits and
                // move to the next block. With the numbers above and a 900-segment run, 700 are
                // drawn here and 200 in the next block.
                while (linesInBlock < remaining)
                {
                    // The vertex count passed to the draw call is the buffer's byte size divided
                    // by the position-only stride.
                    int vertexCount = this.dxVertex[block].Size / CustomVertex.PositionOnly.StrideSize;
                    Gx.Device.DrawIndexedLineList(vertexCount, firstIndex, linesInBlock);
                    ++block;
                    Gx.Device.SetVertexBuffer(0, this.dxVertex[block], 0, CustomVertex.PositionOnly.StrideSize);
                    Gx.Device.SetIndexBuffer(this.dxVertexIndex[block]);
                    remaining -= linesInBlock;
                    // Later blocks are used from their first index, so the whole block is
                    // available.
                    linesInBlock = this.dxVertexIndex[block].Size / 4;
                    firstIndex = 0;
                }
                // Draws the rest of the run, which now fits in the current block.
                Gx.Device.DrawIndexedLineList(this.dxVertex[block].Size / CustomVertex.PositionOnly.StrideSize,
                    firstIndex, remaining);
            }

            /// <summary>
            /// Releases only the device buffers. The packed CPU arrays stay, so Render can rebuild
            /// buffers from them when it finds dxVertex null or when line settings change.
            /// </summary>
            public void DisposeDxRendering()
            {
                if (this.dxVertex != null)
                {
                    foreach (VertexBuffer buffer in this.dxVertex)
                    {
                        buffer.Dispose();
                    }
                    // Set to null after disposal so Render sees the missing buffers and rebuilds
                    // instead of drawing through disposed ones.
                    this.dxVertex = null;
                }
                if (this.dxVertexIndex != null)
                {
                    foreach (IndexBuffer buffer in this.dxVertexIndex)
                    {
                        buffer.Dispose();
                    }
                    this.dxVertexIndex = null;
                }
            }

            /// <summary>
            /// Drops the device buffers and all packed data; after this the item cannot rebuild its
            /// buffers and must be replaced by a new Update.
            /// </summary>
            public virtual void DisposeRendering()
            {
                this.DisposeDxRendering();
                this.vertex = null;
                this.vertexIndex = null;
                this.dxRange = null;
                this.poly = null;
                this.curve = null;
                this.visibleRegular = null;
                this.visibleThinRegular = null;
                this.visibleLaminar = null;
                this.visibleThinLaminar = null;
                this.visibleTangent = null;
                this.visibleFlatBend = null;
                this.visibleThinTangent = null;
                this.visibleThinFlatBend = null;
                this.visibleSilhouette = null;
                this.visibleThinSilhouette = null;
                this.detailViewClippedEdges = null;
                this.renderingSet = null;
            }

            /// <summary>
            /// Disposal is the same as DisposeRendering; no unmanaged state is held beyond the
            /// device buffers.
            /// </summary>
            public void Dispose()
            {
                this.DisposeRendering();
            }
        }

        /// <summary>
        /// Adds the hidden-edge sets that DoUpdate fills from hidden-line visibilities; Render
        /// draws these first, with the hidden alpha and the hidden line weight.
        /// </summary>
        internal class RenderItemHlr : RenderItemWire
        {
            internal WireRenderingSet hiddenRegular;
            internal WireRenderingSet hiddenLaminar;
            internal WireRenderingSet hiddenTangent;
            internal WireRenderingSet hiddenFlatBend;
            internal WireRenderingSet hiddenSilhouette;

            internal RenderItemHlr(int index, bool unfolded)
                : base(index, unfolded)
            {
            }

            /// <summary>
            /// Base cleanup runs first so the device buffers are released before the hidden-set
            /// references are dropped.
            /// </summary>
            public override void DisposeRendering()
            {
                base.DisposeRendering();
                this.hiddenRegular = null;
                this.hiddenLaminar = null;
                this.hiddenTangent = null;
                this.hiddenFlatBend = null;
                this.hiddenSilhouette = null;
            }
        }

        /// <summary>
        /// True after Update completes or finds nothing to rebuild. Cleared by Invalidate, by
        /// IsValid(quality) when transforms or quality changed, and by SetHiddenLineData.
        /// </summary>
        bool isValid;
        /// <summary>
        /// Seconds spent on the last rebuild; it is only written to the debug trace.
        /// </summary>
        double buildTime;
        /// <summary>
        /// Starts true so the first Update always rebuilds. Set false after a successful rebuild or
        /// after loading saved data, and back to true when a change is detected.
        /// </summary>
        bool buildHiddenLine = true;
        /// <summary>
        /// Model transform at the last build or render; IsTransformOrQualityChanged compares its
        /// rotation element with the live ModelTransform.
        /// </summary>
        Matrix modelTransform;
        /// <summary>
        /// View transform at the last build or render, compared the same way as the model
        /// transform.
        /// </summary>
        Matrix viewTransform;
        /// <summary>
        /// Mode passed to the last Render; it is only kept for saving into HiddenLineData.
        /// </summary>
        RenderingMode renderingMode;
        /// <summary>
        /// Quality flags requested in the last build; a later request these flags do not meet
        /// forces a rebuild.
        /// </summary>
        RenderingModeQualityFlags qualityFlags;
        /// <summary>
        /// Thread display standard used by the last build, or null when that build had no threads,
        /// so that standard changes only matter for scenes that contain threads.
        /// </summary>
        ExtensibleEnum<ThreadDisplayStandard>? threadDisplayStandard;
        /// <summary>
        /// Line style for detail view clipped edges; a null value disables their dashed treatment
        /// in BuildRendering.
        /// </summary>
        protected SystemLineStyleId detailViewClippedEdgesLineStyle;
        /// <summary>
        /// Optional weights set by subclasses or by loaded data; Render falls back to Thin for
        /// clipping and hidden edges and to Thick for visible edges when they are unset.
        /// </summary>
        protected DefaultLineWeightUsed? partialClippingLineWeight;
        protected DefaultLineWeightUsed? hiddenEdgesLineWeight;
        protected double? partialClippingExtent;
        protected DefaultLineWeightUsed? visibleEdgesLineWeight;
        /// <summary>
        /// Render list whose visibleBodyItems the items' index fields point into; colours and the
        /// body-to-item mapping depend on it.
        /// </summary>
        internal protected RenderList renderList;
        /// <summary>
        /// One snapshot per original scene entry (before thread expansion) from the last build;
        /// null until the first build.
        /// </summary>
        SceneItem[] sceneItems;

        /// <summary>
        /// One item per body that produced at least one vertex, in scene order; Render, printing
        /// and saving walk this list.
        /// </summary>
        List<RenderItemHlr> renderItems;
        /// <summary>
        /// All polylines of all items, flattened in item order; these are the same objects as in
        /// each item's poly array.
        /// </summary>
        HiddenLinePoly[] polyList;
        /// <summary>
        /// All curve entries of all items, flattened like polyList.
        /// </summary>
        HiddenLineCurve[] curveList;
        /// <summary>
        /// Clipping curves reported by PostProcessHLR; left null when it reports none, so IsEmpty
        /// can test for null.
        /// </summary>
        ITrimmedCurve[] partialClippingCurves;
        /// <summary>
        /// Render compares these three with the current LineWeightInfo and rebuilds every item's
        /// buffers when any differs; starting at -1.0 makes the first comparison against any other
        /// value count as a change.
        /// </summary>
        double thickLineWeight = -1.0;
        double thinLineWeight = -1.0;
        double mediumLineWeight = -1.0;
        /// <summary>
        /// Line-weight mode used to build the current device buffers; it selects RenderRunsW over
        /// RenderRuns, since the two modes lay out buffers differently.
        /// </summary>
        protected bool useLineWeight = false;
        protected bool useLineCaps = false;
        /// <summary>
        /// Hidden-line plane taken from the scene in DoUpdate; bounding boxes and printed polylines
        /// are projected onto it.
        /// </summary>
        IPlane plane;
        /// <summary>
        /// Set by PostProcessHLR; tells the printer path whether to project points onto the plane
        /// before applying a line style.
        /// </summary>
        bool projectPoly;

        /// <summary>
        /// Maps each thread master to its reference body and back. It exists only between
        /// StartUpdate and EndUpdate, so thread handling can only run inside Update.
        /// </summary>
        TwoWayDictionary<INominalThreadMaster, INominalBody> threadedNomBodies;

        protected abstract PersistentId PersistentId { get; }
        public abstract IAbstractView View { get; }
        public abstract IDetailSettings DetailSettings { get; }
        public abstract ILayer PostProcessingLayer { get; }
        public abstract Matrix ModelTransform { get; }
        public abstract Matrix ViewTransform { get; }

        /// <summary>
        /// Takes the modeler's scene result and returns the list whose count, curve, poly and
        /// visibility arrays DoUpdate packs. It also reports whether printed polylines are
        /// projected and which partial clipping curves exist. DoUpdate reads the Count of
        /// partialClippingCurves, so implementations must return a collection, possibly empty.
        /// </summary>
        protected abstract IList<MasterNominalBodyWithTransformation> PostProcessHLR(
            IList<MasterNominalBodyWithTransformation> sceneSpecificHLR,
            IPlane plane,
            IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface,
            bool projectHlrresults,
            out bool projectPoly,
            out ICollection<ITrimmedCurve> partialClippingCurves);

        /// <summary>
        /// Each call wraps this context anew; no Rendering instances are cached.
        /// </summary>
        public IRendering GetRendering(Visibility visibility)
        {
            return new Rendering(this, visibility);
        }

        public IPlane Plane
        {
            get { return this.plane; }
        }

        /// <summary>
        /// Yields every packed polyline paired with its body's wire colour for its own visibility.
        /// The colour is looked up through renderList when the sequence is enumerated, not when it
        /// is built.
        /// </summary>
        public IEnumerable<IRenderingPoly> Polylines
        {
            get
            {
                // Nothing was built or loaded, so the sequence is empty instead of failing.
                if (this.polyList == null)
                {
                    yield break;
                }
                // Enumerates a local copy of the array reference, so a rebuild that replaces the
                // field does not change a loop already in progress.
                HiddenLinePoly[] polyList = this.polyList;
                foreach (HiddenLinePoly poly in polyList)
                {
                    Color color = 
                        this.renderList.visibleBodyItems[poly.index].GetWireColor(
                        poly.Visibility);
                    yield return new HiddenLinePolyColored(poly, color);
                }
            }
        }

        /// <summary>
        /// Same as Polylines, but for entries that carry an exact trimmed curve.
        /// </summary>
        public IEnumerable<IRenderingCurve> Curves
        {
            get
            {
                if (this.curveList == null)
                {
                    yield break;
                }
                HiddenLineCurve[] curveList = this.curveList;
                foreach (HiddenLineCurve curve in curveList)
                {
                    Color color = 
                        this.renderList.visibleBodyItems[curve.index].GetWireColor(
                        curve.Visibility);
                    yield return new HiddenLineCurveColored(curve, color);
                }
            }
        }
        /// <summary>
        /// Returns the shared empty collection when no clipping curves exist, so callers never see
        /// null.
        /// </summary>
        public ICollection<ITrimmedCurve> PartialClippingCurves
        {
            get
            {
                if (this.partialClippingCurves == null)
                {
                    return EmptyCollection<ITrimmedCurve>.Default;
                }
                return this.partialClippingCurves;
            }
        }

        /// <summary>
        /// This context never produces broken-out clipping curves.
        /// </summary>
        public ICollection<ITrimmedCurve> BrokenOutClippingCurves
        {
            get
            {
                return EmptyCollection<ITrimmedCurve>.Default;
            }
        }
        /// <summary>
        /// True only when DoUpdate created none of the three arrays, i.e. every count was zero or
        /// nothing has been built.
        /// </summary>
        public bool IsEmpty()
        {
            return this.polyList == null && this.curveList == null && this.partialClippingCurves == null;
        }
        /// <summary>
        /// Reports the flag alone; the overload taking quality flags also checks transforms,
        /// quality and thread standard.
        /// </summary>
        public virtual bool IsValid()
        {
            return this.isValid;
        }

        /// <summary>
        /// Compares only the rotation elements of the cached and live model and view transforms, so
        /// changes outside those elements do not force a rebuild. It also reports a change when the
        /// stored quality does not meet the required one, or when the last build had threads and
        /// the thread display standard has changed since.
        /// </summary>
        protected virtual bool IsTransformOrQualityChanged(RenderingModeQualityFlags requiredQuality)
        {
            if (this.modelTransform.RotationElement != this.ModelTransform.RotationElement)
            {
                return true;
            }
            if (this.viewTransform.RotationElement != this.ViewTransform.RotationElement)
            {
                return true;
            }
            if (!RenderingModeHelper.MeetsRequiredQuality(this.qualityFlags, requiredQuality))
            {
                return true;
            }
            // A null stored standard means the last build had no threads, so the current standard
            // is ignored.
            if (this.threadDisplayStandard != null &&
                this.threadDisplayStandard != this.DetailSettings.ThreadDisplayStandard)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// When the context was valid but something changed, it also sets buildHiddenLine so that
        /// the next Update rebuilds instead of trying to reuse the scene.
        /// </summary>
        public bool IsValid(RenderingModeQualityFlags requiredQuality)
        {
            if (this.IsValid())
            {
                if (this.IsTransformOrQualityChanged(requiredQuality))
                {
                    this.buildHiddenLine = true;
                    this.isValid = false;
                }
            }
            else
            {
                this.isValid = false;
            }
            return this.isValid;
        }
        /// <summary>
        /// Drops the render list and marks the context invalid. Without forceRebuild, Update may
        /// still reuse the packed geometry when transforms, quality and scene entries all compare
        /// equal.
        /// </summary>
        public void Invalidate(bool forceRebuild)
        {
            // The list is replaced by the next Update; until then, code that looks up colours
            // through it cannot run.
            this.renderList = null;
            this.isValid = false;
            if (forceRebuild)
            {
                this.buildHiddenLine = true;
            }
        }

        /// <summary>
        /// Unions the boxes of all curves, partial clipping curves and polyline segments after
        /// projecting each onto the hidden-line plane, measured in trans. Empty inputs leave the
        /// box empty.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            Box box = new Box();
            if (this.curveList != null)
            {
                foreach (var curve in this.curveList)
                {
                    if (curve != null)
                    {
                        // Curves with an empty parameter interval are skipped.
                        if (!curve.Curve.Interval.IsEmpty)
                        {
                            ITrimmedCurve tcurve = 
                                ProjectionHelper.ProjectTrimmedCurve(curve.Curve, this.Plane);
                            if (tcurve != null)
                            {
                                box += tcurve.GetBoundingBox(trans);
                            }
                        }
                    }
                }
            }

            // Partial clipping curves are not null-checked one by one; they come from
            // PostProcessHLR as collected.
            if (this.partialClippingCurves != null)
            {
                foreach (var curve in this.partialClippingCurves)
                {
                    ITrimmedCurve tcurve = 
                        ProjectionHelper.ProjectTrimmedCurve(curve, this.Plane);
                    if (tcurve != null)
                    {
                        box += tcurve.GetBoundingBox(trans);
                    }
                }
            }

            if (this.polyList != null)
            {
                foreach (var poly in this.polyList)
                {
                    if (poly != null)
                    {
                        // Each consecutive point pair becomes a segment, so a polyline of 3 points
                        // adds two boxes; a single-point polyline adds nothing because the loop
                        // starts at 1.
                        Point3D[] points = poly.Poly;
                        Point3D pPoint = points[0];
                        for (int ii = 1; ii < points.Length; ++ii)
                        {
                            Point3D point = points[ii];
                            ITrimmedCurve curve;
                            // Zero-length steps become point curves, since a line segment needs
                            // two distinct points.
                            if (pPoint != point)
                            {
                                curve = new LineSegment(pPoint, point);
                            }
                            else
                            {
                                curve = TrimmedCurve.Create(new PointGeometryCurve(pPoint));
                            }
                            ITrimmedCurve tcurve = ProjectionHelper.ProjectTrimmedCurve(curve, this.Plane);
                            if (tcurve != null)
                            {
                                box += tcurve.GetBoundingBox(trans);
                            }
                            pPoint = point;
                        }
                    }
                }
            }

            return box;
        }

        /// <summary>
        /// Builds one scene entry per visible item that has a body display and a non-deleted body,
        /// keeping the item's position as the entry index. Consecutive items of the same part share
        /// one component path and one projection. Returns false only when the list has no visible
        /// items; sceneHLR is then an empty list.
        /// </summary>
        protected static bool GetHiddenLineScene(
            ref RenderList renderList, RenderList rlist, Matrix transFromMaster,
            out IList<MasterNominalBodyWithTransformation> sceneHLR)
        {
            // Stores the list through the ref parameter first, so the caller's render list is
            // updated even when false is returned.
            renderList = rlist;
            sceneHLR = new List<MasterNominalBodyWithTransformation>();
            if (renderList.visibleBodyItems.Length == 0)
            {
                return false;
            }
            RenderPartItem prevItem = null;
            Matrix masterProj = null;
            IComponent[] path = null;
            for (int ii = 0; ii < renderList.visibleBodyItems.Length; ++ii)
            {
                RenderBodyItem item = renderList.visibleBodyItems[ii];
                // Hidden items and items without a body display produce no entry; their positions
                // are skipped, so entry indices may have gaps.
                if (!item.IsVisible || item.bodyDisplay == null)
                {
                    continue;
                }
                // Path and projection are recomputed only when the part item changes, by
                // reference. Items of one part that are not adjacent are therefore recomputed each
                // time they reappear.
                if (!ReferenceEquals(prevItem, item.item))
                {
                    prevItem = item.item;
                    masterProj = transFromMaster;
                    path = EmptyArray<IComponent>.Default; // Path of path items created so far
                    if (prevItem.path.Length > 0)
                    {
                        // Create path of path items created so far and set matrix accordingly
                        int jj = 0;
                        // The path holds only the components below the render list's own build
                        // path. Example: build path length 1 and part path length 3 give a path of
                        // components 1 and 2 and a projection of transFromMaster * T1 * T2.
                        path = new IComponent[prevItem.path.Length - renderList.buildData.path.Length];
                        for (int kk = renderList.buildData.path.Length; kk < prevItem.path.Length; ++kk)
                        {
                            path[jj++] = prevItem.path[kk];
                            masterProj *= prevItem.path[kk].Transform;
                        }
                    }
                }
                ISolidBody body = null;
                ObjectId updateState;
                // Entries without a nominal body are still added, with a null body and an empty
                // update state.
                INominalBody masterNomBody = item.master.nominalBody;
                if (masterNomBody != null)
                {
                    // Deleted bodies are dropped here, before any geometry is read from them.
                    if (masterNomBody.IsDeleted)
                        continue;
                    body = masterNomBody.Form.Body;
                    updateState = masterNomBody.Definition.UpdateState;
                }
                else
                {
                    updateState = ObjectId.Empty;
                }
                // The update state is turned into a persistent id through the part's document;
                // NeedsUpdate compares these ids between builds.
                PersistentId bodyPersistentId = prevItem.document.GetPersistentId(updateState);

                sceneHLR.Add(new MasterNominalBodyWithTransformation(path, masterNomBody, body, bodyPersistentId, masterProj, ii));
            }
            return true;
        }

        /// <summary>
        /// Returns the input unchanged unless some entry is an INominalThread. Otherwise, a first
        /// pass applies every satisfied thread master to its reference body once, recording it in
        /// threadedNomBodies. A second pass builds a new list: bodies wrapped by threads get a copy
        /// with a thread wire wrapper, satisfied masters become one entry per display curve body,
        /// and everything else passes through. Disposables are pushed onto itemsToDispose for
        /// Update to release after DoUpdate.
        /// </summary>
        protected virtual IList<MasterNominalBodyWithTransformation> ComputeSceneSpecificGeometry(
            IList<MasterNominalBodyWithTransformation> sceneHLR,
            Matrix modelTransRotationElement,
            Matrix sceneTransRotationElement,
            Stack<IDisposable> itemsToDispose,
            ModelerTransaction transaction,
            bool wantDetailViewClippingSurface,
            out bool anyThreads,
            out IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface
            )
        {
            // This implementation never supplies a clipping surface map; DoUpdate passes the null
            // value on to PostProcessHLR.
            detailViewClippingSurface = null;
            // Only generate per-scene stuff if we have anything threaded
            anyThreads = false;
            // Stops at the first thread; anyThreads also tells Update to record the thread display
            // standard.
            foreach (MasterNominalBodyWithTransformation body in sceneHLR)
            {
                anyThreads = body.MasterNominalBody is INominalThread;
                if (anyThreads)
                {
                    break;
                }
            }
            if (!anyThreads)
            {
                return sceneHLR;
            }


            // The standard is read once from the detail settings and used for all threads in this
            // pass.
            ThreadDisplayStandard threadDisplayStandard = (ThreadDisplayStandard)this.DetailSettings.ThreadDisplayStandard;

            List<MasterNominalBodyWithTransformation> newSceneHLR = new List<MasterNominalBodyWithTransformation>(sceneHLR.Count);
            var displaySettings = this.DetailSettings;
            // Shared by all ApplyThreadToReferenceNominalBody calls in this pass.
            Dictionary<IEdge, NominalThreadEdgeType> edgeTypes = new Dictionary<IEdge, NominalThreadEdgeType>();

            // 
            // First, apply threads to the reference body
            //
            foreach (MasterNominalBodyWithTransformation sceneBodyAndTrans in sceneHLR)
            {
                INominalThreadMaster threadMaster = sceneBodyAndTrans.MasterNominalBody as INominalThreadMaster;
                // threadedNomBodies is null outside StartUpdate/EndUpdate; unsatisfied masters are
                // left untouched.
                if (threadMaster != null && this.threadedNomBodies != null && threadMaster.IsSatisfied)
                {
                    INominalBody referenceBody = threadMaster.ThreadedBody;
                    // A master that appears several times in the scene is applied to its reference
                    // body only once per update.
                    if (!this.threadedNomBodies.ContainsKey(threadMaster))
                    {
                        // The returned object, if any, undoes or releases what was applied and is
                        // disposed when Update finishes.
                        IDisposable result = threadMaster.ApplyThreadToReferenceNominalBody(transaction, threadDisplayStandard, edgeTypes);
                        if (result != null)
                        {
                            itemsToDispose.Push(result);
                        }
                        this.threadedNomBodies.Add(threadMaster, referenceBody);
                    }
                }
            }

            //
            // Next, do the thread display on every body that refers to the reference geometry
            //
            foreach (MasterNominalBodyWithTransformation sceneBodyAndTrans in sceneHLR)
            {
                // The second pass must run after the first, since it looks up wrapping threads in
                // the dictionary the first pass filled.
                INominalThreadMaster threadMaster = sceneBodyAndTrans.MasterNominalBody as INominalThreadMaster;
                if (threadMaster == null)
                {
                    ICollection<INominalThreadMaster> wrappingThreads = null;
                    if (sceneBodyAndTrans.MasterNominalBody != null)
                    {
                        // Reverse lookup: every thread master whose reference body is this entry's
                        // nominal body.
                        wrappingThreads = this.threadedNomBodies.GetKeys(sceneBodyAndTrans.MasterNominalBody);
                    }
                    if (wrappingThreads != null && wrappingThreads.Count > 0)
                    {
                        // Works on a copy so the original entry in sceneHLR stays unchanged for
                        // the snapshot Update takes.
                        MasterNominalBodyWithTransformation newSceneBodyAndTrans = new MasterNominalBodyWithTransformation(sceneBodyAndTrans); ;

                        IWireRenderingWrapper threadRendering = new ThreadedBodyWireRenderingWrapper(newSceneBodyAndTrans, wrappingThreads, this.ViewTransform, threadDisplayStandard);
                        newSceneBodyAndTrans.PushRenderingWrapper(threadRendering);
                        newSceneHLR.Add(newSceneBodyAndTrans);
                    }
                    else
                    {
                        newSceneHLR.Add(sceneBodyAndTrans);
                    }
                }
                else if (!threadMaster.IsSatisfied)
                {
                    // Unsatisfied masters are kept as ordinary entries without thread display.
                    newSceneHLR.Add(sceneBodyAndTrans);
                }
                else
                {
                    // Display curves are created in world space, combining the scene rotation with
                    // the entry's projection.
                    Matrix threadToWorld = sceneTransRotationElement * sceneBodyAndTrans.Projection;
                    // Without a transaction the current copy partition is used; with one, the
                    // partition holding the entry's body.
                    Partition partition = Partition.CurrentCopy;
                    if (transaction != null)
                    {
                        partition = DefaultModeler.Modeler.GetPartition(sceneBodyAndTrans.Body);
                    }
                    // Each display body becomes its own scene entry, carrying the edge display
                    // that classifies its curves.
                    foreach (NominalThreadEdgeDisplayBody edgeCurveBody in threadMaster.GetDisplayCurveBodies(threadToWorld, threadDisplayStandard, false, partition))
                    {
                        MasterNominalBodyWithTransformation newSceneBodyAndTrans =
                            new MasterNominalBodyWithTransformation(sceneBodyAndTrans, edgeCurveBody.Body, edgeCurveBody.EdgeDisplay);

                        IWireRenderingWrapper threadRendering = new ThreadedBodyWireRenderingWrapper(newSceneBodyAndTrans, EmptyCollection<INominalThreadMaster>.Default, this.ViewTransform, threadDisplayStandard);
                        newSceneBodyAndTrans.PushRenderingWrapper(threadRendering);
                        newSceneHLR.Add(newSceneBodyAndTrans);

                        // Local copies are released after DoUpdate, once the wire result no longer
                        // needs them.
                        if (edgeCurveBody.IsLocalCopy)
                        {
                            itemsToDispose.Push(edgeCurveBody.Body);
                        }
                    }
                }
            }

            return newSceneHLR;
        }

        /// <summary>
        /// Returns true when there is no snapshot, the entry count differs, any entry differs from
        /// the snapshot at the same position, or threads are present and the thread display
        /// standard changed. Reordering entries counts as a change.
        /// </summary>
        protected virtual bool NeedsUpdate(IList<MasterNominalBodyWithTransformation> sceneHLR)
        {
            bool threads = false;
            // Count is checked first so the positional comparison below stays within the snapshot
            // array.
            if (this.sceneItems == null || this.sceneItems.Length != sceneHLR.Count)
            {
                return true;
            }
            int ii = 0;
            foreach (var item in sceneHLR)
            {
                if (!this.sceneItems[ii++].Equals(item))
                {
                    return true;
                }

                if (item.MasterNominalBody is INominalThread)
                {
                    threads = true;
                }
            }

            if (threads)
            {
                if (threadDisplayStandard != DetailSettings.ThreadDisplayStandard)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only for solid bodies whose partition is the current copy; anything else, including
        /// non-bodies, gives false.
        /// </summary>
        private static bool IsNotAnUndoableBody(IDisposable disposable)
        {
            ISolidBody body = disposable as ISolidBody;
            if (body == null)
            {
                return false;
            }
            return DefaultModeler.Modeler.GetPartition(body) == Partition.CurrentCopy;
        }

        /// <summary>
        /// Default needs no clipping information; subclasses that render detail views override
        /// this.
        /// </summary>
        protected virtual bool NeedsDetailViewClippingInformation(IList<MasterNominalBodyWithTransformation> sceneHlr, bool isRenderListComplete)
        {
            return false;
        }

        /// <summary>
        /// Rebuilds the hidden-line geometry only when needed. A cheap transform and quality check
        /// comes first; then the scene is gathered and compared with the snapshot. A rebuild
        /// disposes the old result, gathers the scene if that was not done yet, and runs
        /// scene-specific geometry and DoUpdate inside a Main partition and a modeler transaction.
        /// It then records the snapshot, transforms, quality and thread standard, and marks the
        /// context valid. StartUpdate/EndUpdate always bracket the work, even on exceptions.
        /// </summary>
        public virtual void Update(
            RenderList inputRenderList, 
            RenderingModeQualityFlags requiredQuality, 
            GraphicsScene scene,
            bool projectHlrResults
            )
        {
            using (new SetWaitCursor(true))
            {
                try
                {
                    // Creates the thread dictionary that ComputeSceneSpecificGeometry needs;
                    // EndUpdate in the finally block clears it.
                    StartUpdate();
                    Matrix modelTransRotationElement = this.ModelTransform.RotationElement;
                    IList<MasterNominalBodyWithTransformation> sceneHLR = null;
                    // When a rebuild is already flagged, the comparison is skipped.
                    if (!buildHiddenLine)
                    {
                        if (IsTransformOrQualityChanged(requiredQuality))
                        {
                            buildHiddenLine = true;
                        }
                        else
                        {
                            // The scene gathered here is kept for the rebuild below, so it is not
                            // gathered twice.
                            GetHiddenLineScene(ref renderList,
                                inputRenderList, modelTransRotationElement, out sceneHLR);
                            buildHiddenLine = NeedsUpdate(sceneHLR);
                        }
                    }
                    if (buildHiddenLine)
                    {
                        // Clears the previous packed data and device buffers, and also the render
                        // list, which is why both branches below set it again.
                        DisposeRendering();
                        double buildStart = OblaLio.SwissClock.SecondsTick;
                        if (sceneHLR == null)
                        {
                            GetHiddenLineScene(ref renderList,
                                inputRenderList, modelTransRotationElement, out sceneHLR);
                        }
                        else
                        {
                            // GetHiddenLineScene already assigned this list, but DisposeRendering
                            // cleared it again, so it is restored.
                            this.renderList = inputRenderList;
                        }
                        using (new SetPartition(Partition.Main))
                        {
                            using (ModelerTransaction transaction = new ModelerTransaction())
                            {
                                // Filled during scene computation and emptied in the finally
                                // block, so applied threads and local copies are released even
                                // when DoUpdate throws.
                                Stack<IDisposable> itemsToDispose = new Stack<IDisposable>();
                                try
                                {
                                    bool clippingInformationRequired = NeedsDetailViewClippingInformation(sceneHLR, 
                                        inputRenderList.isComplete);
                                    bool anyThreads = false;
                                    IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface;
                                    Matrix viewTransRotationElement = this.ViewTransform.RotationElement;
                                    // May return the same list or an expanded one; only the
                                    // expanded list goes to DoUpdate.
                                    var sceneSpecificHLR =
                                        this.ComputeSceneSpecificGeometry(sceneHLR, modelTransRotationElement,
                                        viewTransRotationElement, itemsToDispose, transaction,
                                        clippingInformationRequired, out anyThreads, out detailViewClippingSurface);
                                    RenderingModeQualityFlags observedQuality;
                                    DoUpdate(this.viewTransform, sceneSpecificHLR, requiredQuality, scene,
                                        detailViewClippingSurface, projectHlrResults, out observedQuality);

                                    int ii = 0;
                                    // The snapshot is taken from the original scene entries, not
                                    // the thread-expanded ones, so NeedsUpdate compares like with
                                    // like on the next call.
                                    this.sceneItems = new SceneItem[sceneHLR.Count];
                                    foreach (BodyHlr body in sceneHLR)
                                    {
                                        this.sceneItems[ii++] = new SceneItem(
                                            body.UpdateState, body.Projection, body.Index);
                                    }
                                    this.modelTransform = this.ModelTransform;
                                    this.viewTransform = this.ViewTransform;
                                    this.qualityFlags = requiredQuality;
                                    // The standard is only recorded when threads took part,
                                    // matching the null checks in IsTransformOrQualityChanged.
                                    if (anyThreads)
                                    {
                                        this.threadDisplayStandard = this.DetailSettings.ThreadDisplayStandard;
                                    }
                                    else
                                    {
                                        this.threadDisplayStandard = null;
                                    }
                                    // These two flags are set last, so an exception during the
                                    // build leaves the context invalid and still flagged for
                                    // rebuilding.
                                    this.isValid = true;
                                    buildHiddenLine = false;
                                }
                                finally
                                {
                                    // Disposed in reverse order of pushing; null entries are
                                    // skipped.
                                    while(itemsToDispose.Count > 0)
                                    {
                                        IDisposable item = itemsToDispose.Pop();
                                        if (item != null)
                                        {
                                            item.Dispose();
                                        }
                                    }
                                }
                            }
                        }
                        // Measured with the application clock; it includes the modeler work and
                        // the packing.
                        this.buildTime = OblaLio.SwissClock.SecondsTick - buildStart;
                        if (Session.ShowDebugOptions)
                        {
                            Trace.WriteLine(string.Format("ash: build hlr in {0} s.", OblaLio.SwissClock.FormatDebugTime(this.buildTime)));
                        }
                    }
                    else
                    {
                        // Geometry is reused, and only validity is restored.
                        this.isValid = true;
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Runs at the start of every Update, so threads applied in an earlier update are not
        /// remembered. Both directions are kept because ComputeSceneSpecificGeometry looks up
        /// masters by their reference body.
        /// </summary>
        protected virtual void StartUpdate()
        {
            // Don't automatically dispose things added to the dictionary because they
            // might be shared with the DetailView HiddenLineContext.
            this.threadedNomBodies = new TwoWayDictionary<INominalThreadMaster, INominalBody>(TwoWayDictionaryType.ToAndFroDictionaries);
        }

        /// <summary>
        /// Drops the dictionary; its contents are not disposed, as explained in StartUpdate.
        /// </summary>
        protected virtual void EndUpdate()
        {
            this.threadedNomBodies = null;
        }

        /// <summary>
        /// Packs the modeler result into render items in two passes that must visit entries in the
        /// same order. The first pass counts vertices, indices, curves and polylines per visibility
        /// type for each body, creates the sets that occur, and lays them out contiguously. The
        /// second pass repeats the walk and copies data into the sized arrays through AddWire. An
        /// empty scene only sets the plane.
        /// </summary>
        void DoUpdate(
            Matrix viewTransform, 
            IList<MasterNominalBodyWithTransformation> sceneSpecificHLR, 
            RenderingModeQualityFlags requiredQuality, 
            GraphicsScene scene,
            IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface,
            bool projectHlrResults, out RenderingModeQualityFlags observedQuality)
        {
            // The plane is set even for an empty scene, so GetBoundingBox and printing have a
            // plane.
            this.plane = scene.GetHiddenLinePlane(this.renderList.buildData.view);
            if (sceneSpecificHLR.Count == 0)
            {
                observedQuality = RenderingModeQualityFlags.None;
                return;
            }
            WireRenderingRun[] start = null;
            // Runs the hidden-line wire build over the scene entries; PostProcessHLR then produces
            // the list whose per-entry arrays are packed below.
            DefaultModeler.Modeler.CreateWire(
                RenderingMode.HiddenLine, requiredQuality, ViewTransform.RotationElement,
                    false, true, false, null,
                    new ListConverter<MasterNominalBodyWithTransformation, BodyWithTransformation>(
                        sceneSpecificHLR), out observedQuality);
            ICollection<ITrimmedCurve> partialClippingCurves;
            IList<MasterNominalBodyWithTransformation> hlr = this.PostProcessHLR(
                sceneSpecificHLR,
                 this.plane, detailViewClippingSurface, projectHlrResults, out this.projectPoly, out partialClippingCurves);
            // Kept only when non-empty, so IsEmpty and PartialClippingCurves can test for null.
            if (partialClippingCurves.Count > 0)
            {
                this.partialClippingCurves = CollectionHelper.ToArray(partialClippingCurves);
            }
            int curveCnt = 0;
            int polyCnt = 0;
            // First pass: sizing only, plus creation of the WireRenderingSet objects.
            foreach (var bodyAndTrans in hlr)
            {
                // Entries without output get no render item, and the second pass skips them the
                // same way, keeping renderItems aligned.
                if (bodyAndTrans.count <= 0)
                {
                    continue;
                }
                int vertexCnt = 0;
                int indexCnt = 0;
                int poCnt = 0;
                int curCnt = 0;
                int setCnt = 0;
                RenderItemHlr item = null;
                for (int jj = 0; jj < bodyAndTrans.count; ++jj)
                {
                    // The item and its run accumulator are created lazily on the first output of
                    // the body.
                    if (item == null)
                    {
                        INominalBody nomBody;
                        BodyDisplay bodyDisplay;
                        bool unfolded = false;
                        // The actual body display decides whether the body is unfolded; otherwise
                        // a sheet part counts as unfolded.
                        if ((bodyDisplay = this.renderList.visibleBodyItems[bodyAndTrans.Index].actualBodyDisplay) != null)
                        {
                            unfolded = bodyDisplay.unfolded;
                        }
                        else if ((nomBody = bodyAndTrans.MasterNominalBody) != null)
                        {
                            unfolded = (nomBody.Parent.Type == PartType.Sheet);
                        }
                        item = new RenderItemHlr(bodyAndTrans.Index, unfolded);
                        // One accumulator slot per visibility run type; CountWire adds to the slot
                        // of the set an entry belongs to.
                        start = new WireRenderingRun[WireRenderingRunType.Visibility.Length];
                    }
                    bool hasCurve;
                    // An entry with a curve is counted as a curve, otherwise as a polyline; both
                    // contribute their poly points.
                    if (bodyAndTrans.curve[jj] != null)
                    {
                        ++curCnt;
                        hasCurve = true;
                    }
                    else
                    {
                        ++poCnt;
                        hasCurve = false;
                    }
                    int vCnt = bodyAndTrans.poly[jj].Length;
                    // A polyline of n points gives n vertices and n-1 segments of two indices.
                    // Example: 4 points give 4 vertices and 6 indices.
                    int iCnt = 2 * (bodyAndTrans.poly[jj].Length - 1);
                    vertexCnt += vCnt;
                    indexCnt += iCnt;
                    // Only the visible and hidden bits select the set; other bits are masked off.
                    switch (bodyAndTrans.visibility[jj] & Visibility.VisibleAndHidden)
                    {
                        // Each case creates its set the first time the type occurs in this body,
                        // registers it in the accumulator slot for its run type, counts a new set,
                        // and then adds this entry's counts to that slot.
                        case Visibility.DetailViewClippedEdge:
                            if (item.detailViewClippedEdges == null)
                            {
                                const Visibility visibility = Visibility.DetailViewClippedEdge;
                                item.detailViewClippedEdges = new WireRenderingSet(visibility);
                                start[WireRenderingRunType.DetailViewClippedEdges].set = item.detailViewClippedEdges;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.DetailViewClippedEdges, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.VisibleThinRegular:
                            if (item.visibleThinRegular == null)
                            {
                                item.visibleThinRegular = new WireRenderingSet(Visibility.VisibleThinRegular);
                                start[WireRenderingRunType.VisibleRegularThin].set = item.visibleThinRegular;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.VisibleRegularThin, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.VisibleRegular:
                            if (item.visibleRegular == null)
                            {
                                item.visibleRegular = new WireRenderingSet(Visibility.VisibleRegular);
                                start[WireRenderingRunType.VisibleRegular].set = item.visibleRegular;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.VisibleRegular, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.VisibleThinLaminar:
                            if (item.visibleThinLaminar == null)
                            {
                                item.visibleThinLaminar = new WireRenderingSet(Visibility.VisibleThinLaminar);
                                start[WireRenderingRunType.VisibleLaminarThin].set = item.visibleThinLaminar;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.VisibleLaminarThin, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.VisibleLaminar:
                            if (item.visibleLaminar == null)
                            {
                                item.visibleLaminar = new WireRenderingSet(Visibility.VisibleLaminar);
                                start[WireRenderingRunType.VisibleLaminar].set = item.visibleLaminar;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.VisibleLaminar, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.VisibleThinSilhouette:
                            if (item.visibleThinSilhouette == null)
                            {
                                item.visibleThinSilhouette = new WireRenderingSet(Visibility.VisibleThinSilhouette);
                                start[WireRenderingRunType.VisibleSilhouetteThin].set =
                                    item.visibleThinSilhouette;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.VisibleSilhouetteThin, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.VisibleSilhouette:
                            if (item.visibleSilhouette == null)
                            {
                                item.visibleSilhouette = new WireRenderingSet(Visibility.VisibleSilhouette);
                                start[WireRenderingRunType.VisibleSilhouette].set =
                                    item.visibleSilhouette;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.VisibleSilhouette, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.VisibleThinTangent:
                            if (item.visibleThinTangent == null)
                            {
                                item.visibleThinTangent = new WireRenderingSet(Visibility.VisibleThinTangent);
                                start[WireRenderingRunType.VisibleTangentThin].set = item.visibleThinTangent;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.VisibleTangentThin, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.VisibleTangent:
                            if (item.visibleTangent == null)
                            {
                                item.visibleTangent = new WireRenderingSet(Visibility.VisibleTangent);
                                start[WireRenderingRunType.VisibleTangent].set = item.visibleTangent;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.VisibleTangent, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.VisibleThinFlatBend:
                            if (item.visibleThinFlatBend == null)
                            {
                                item.visibleThinFlatBend = new WireRenderingSet(Visibility.VisibleThinFlatBend);
                                start[WireRenderingRunType.VisibleFlatBendThin].set = item.visibleThinFlatBend;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.VisibleFlatBendThin, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.VisibleFlatBend:
                            if (item.visibleFlatBend == null)
                            {
                                item.visibleFlatBend = new WireRenderingSet(Visibility.VisibleFlatBend);
                                start[WireRenderingRunType.VisibleFlatBend].set = item.visibleFlatBend;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.VisibleFlatBend, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.HiddenRegular:
                            if (item.hiddenRegular == null)
                            {
                                item.hiddenRegular = new WireRenderingSet(Visibility.HiddenRegular);
                                start[WireRenderingRunType.HiddenRegular].set = item.hiddenRegular;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.HiddenRegular, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.HiddenLaminar:
                            if (item.hiddenLaminar == null)
                            {
                                item.hiddenLaminar = new WireRenderingSet(Visibility.HiddenLaminar);
                                start[WireRenderingRunType.HiddenLaminar].set = item.hiddenLaminar;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.HiddenLaminar, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.HiddenSilhouette:
                            if (item.hiddenSilhouette == null)
                            {
                                item.hiddenSilhouette = new WireRenderingSet(Visibility.HiddenSilhouette);
                                start[WireRenderingRunType.HiddenSilhouette].set = item.hiddenSilhouette;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.HiddenSilhouette, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.HiddenTangent:
                            if (item.hiddenTangent == null)
                            {
                                item.hiddenTangent = new WireRenderingSet(Visibility.HiddenTangent);
                                start[WireRenderingRunType.HiddenTangent].set = item.hiddenTangent;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.HiddenTangent, vCnt, iCnt, hasCurve);
                            break;
                        case Visibility.HiddenFlatBend:
                            if (item.hiddenFlatBend == null)
                            {
                                item.hiddenFlatBend = new WireRenderingSet(Visibility.HiddenFlatBend);
                                start[WireRenderingRunType.HiddenFlatBend].set = item.hiddenFlatBend;
                                ++setCnt;
                            }
                            CountWire(start, WireRenderingRunType.HiddenFlatBend, vCnt, iCnt, hasCurve);
                            break;
                    }
                }
                // Items whose entries had no points are dropped, so the second pass only visits
                // bodies kept here.
                if (item != null && vertexCnt > 0)
                {
                    if (this.renderItems == null)
                    {
                        this.renderItems = new List<RenderItemHlr>();
                    }
                    // Arrays are sized exactly from the counts, so AddWire can write by offset
                    // without growing them.
                    item.vertex = new Point3D[vertexCnt];
                    item.vertexIndex = new int[indexCnt];
                    if (poCnt > 0)
                    {
                        item.poly = new IRenderingPoly[poCnt];
                    }
                    if (curCnt > 0)
                    {
                        item.curve = new IRenderingCurve[curCnt];
                    }
                    // One rendering set and one device run per set that occurred.
                    item.renderingSet = new WireRenderingSet[setCnt];
                    item.dxRange = new RenderingRun[setCnt];
                    int vStart = 0;
                    int iStart = 0;
                    int cStart = 0;
                    int pStart = 0;
                    int dStart = 0;
                    int ii = 0;
                    // Lays out sets in WireRenderingRunType order, each starting where the
                    // previous ended. Example: VisibleRegular with 10 vertices and 16 indices,
                    // then HiddenRegular with 4 and 6, gives starts 0/0 and 10/16, and
                    // dxRenderingStart 0 and 1.
                    for (int jj = 0; jj < WireRenderingRunType.Visibility.Length; ++jj)
                    {
                        WireRenderingSet set = start[jj].set;
                        if (set == null)
                        {
                            continue;
                        }
                        item.renderingSet[ii] = set;
                        // The accumulator's start fields are still zero after the counting pass,
                        // so the running totals give the offsets.
                        set.vertexStart = start[jj].vertexStart + vStart;
                        set.vertexCount = start[jj].vertexCount;
                        set.indexStart = start[jj].indexStart + iStart;
                        set.indexCount = start[jj].indexCount;
                        set.curveStart = start[jj].curveStart + cStart;
                        set.curveCount = start[jj].curveCount;
                        set.polyStart = start[jj].polyStart + pStart;
                        set.polyCount = start[jj].polyCount;
                        // Device runs are numbered in the same order as renderingSet.
                        set.dxRenderingStart = dStart++;
                        vStart += set.vertexCount;
                        iStart += set.indexCount;
                        cStart += set.curveCount;
                        pStart += set.polyCount;
                        ++ii;
                    }
                    // Item positions in renderItems follow the order of non-empty bodies, which
                    // the second pass relies on.
                    this.renderItems.Add(item);
                    curveCnt += curCnt;
                    polyCnt += poCnt;
                }
            }
            // Second pass: fills vertices, indices, curves and polylines into the layout computed
            // above.
            if (this.renderItems != null)
            {
                int rend = 0;
                // The totals are reset to zero and reused as write cursors into the flat lists.
                if (polyCnt > 0)
                {
                    this.polyList = new HiddenLinePoly[polyCnt];
                    polyCnt = 0;
                }
                if (curveCnt > 0)
                {
                    this.curveList = new HiddenLineCurve[curveCnt];
                    curveCnt = 0;
                }
                // Slots are cleared for each item so that AddWire reloads its cursors from that
                // item's sets.
                start = new WireRenderingRun[WireRenderingRunType.Visibility.Length];
                foreach (var bodyAndTrans in hlr)
                {
                    if (bodyAndTrans.count <= 0)
                    {
                        continue;
                    }
                    RenderItemHlr item = null;
                    // Every entry of this body gets the same layer, which may be null.
                    ILayer layer = bodyAndTrans.MasterNominalBody != null ? bodyAndTrans.MasterNominalBody.Layer : null;
                    for (int jj = 0; jj < bodyAndTrans.count; ++jj)
                    {
                        if (item == null)
                        {
                            // Takes items in the order the first pass added them; the skip rule
                            // above keeps this order aligned with the bodies.
                            item = this.renderItems[rend++];
                            for (int kk = 0; kk < start.Length; ++kk)
                            {
                                start[kk].set = null;
                            }
                        }
                        // The same masking and the same cases as the first pass, so every set
                        // written here was sized there.
                        switch (bodyAndTrans.visibility[jj] & Visibility.VisibleAndHidden)
                        {
                            case Visibility.DetailViewClippedEdge:
                                AddWire(Visibility.DetailViewClippedEdge, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.detailViewClippedEdges, WireRenderingRunType.DetailViewClippedEdges,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.VisibleThinRegular:
                                AddWire(Visibility.VisibleThinRegular, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.visibleThinRegular, WireRenderingRunType.VisibleRegularThin,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.VisibleRegular:
                                AddWire(Visibility.VisibleRegular, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.visibleRegular, WireRenderingRunType.VisibleRegular,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.VisibleThinLaminar:
                                AddWire(Visibility.VisibleThinLaminar, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.visibleThinLaminar, WireRenderingRunType.VisibleLaminarThin,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.VisibleLaminar:
                                AddWire(Visibility.VisibleLaminar, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.visibleLaminar, WireRenderingRunType.VisibleLaminar,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.VisibleThinSilhouette:
                                AddWire(Visibility.VisibleThinSilhouette, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.visibleThinSilhouette,
                                    WireRenderingRunType.VisibleSilhouetteThin,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.VisibleSilhouette:
                                AddWire(Visibility.VisibleSilhouette, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.visibleSilhouette,
                                    WireRenderingRunType.VisibleSilhouette,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.VisibleThinTangent:
                                AddWire(Visibility.VisibleThinTangent, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.visibleThinTangent, WireRenderingRunType.VisibleTangentThin,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.VisibleTangent:
                                AddWire(Visibility.VisibleTangent, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.visibleTangent, WireRenderingRunType.VisibleTangent,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.VisibleThinFlatBend:
                                AddWire(Visibility.VisibleThinFlatBend, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.visibleThinFlatBend,
                                    WireRenderingRunType.VisibleFlatBendThin,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.VisibleFlatBend:
                                AddWire(Visibility.VisibleFlatBend, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.visibleFlatBend, 
                                    WireRenderingRunType.VisibleFlatBend,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.HiddenRegular:
                                AddWire(Visibility.HiddenRegular, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.hiddenRegular, WireRenderingRunType.HiddenRegular,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.HiddenLaminar:
                                AddWire(Visibility.HiddenLaminar, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.hiddenLaminar, WireRenderingRunType.HiddenLaminar,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.HiddenSilhouette:
                                AddWire(Visibility.HiddenSilhouette, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.hiddenSilhouette, WireRenderingRunType.HiddenSilhouette,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                            case Visibility.HiddenTangent:
                                AddWire(Visibility.HiddenTangent, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.hiddenTangent, WireRenderingRunType.HiddenTangent,
                                    ref curveCnt, ref polyCnt,this.curveList, this.polyList, layer);
                                break;
                            case Visibility.HiddenFlatBend:
                                AddWire(Visibility.HiddenFlatBend, bodyAndTrans.curve[jj],
                                    bodyAndTrans.poly[jj], item, start, item.hiddenFlatBend, 
                                    WireRenderingRunType.HiddenFlatBend,
                                    ref curveCnt, ref polyCnt, this.curveList, this.polyList, layer);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Never returns null: a missing wire rendering or missing data gives the shared empty
        /// sequence.
        /// </summary>
        protected IEnumerable<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> WalkBodyWireRendering(MasterNominalBodyWithTransformation bodyAndTrans)
        {
            IWireRendering wireRendering = bodyAndTrans.WireRendering;
            if (wireRendering == null)
            {
                return EmptyCollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>>.Default;
            }
            return wireRendering.WireRenderingAndVisibility ?? EmptyCollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>>.Default;
        }

        /// <summary>
        /// Adds one polyline's vertex and index counts to a run slot and counts it as a curve or a
        /// polyline.
        /// </summary>
        internal static void CountWire(WireRenderingRun[] run, int index, int vCnt, int iCnt, bool hasCurve)
        {
            run[index].vertexCount += vCnt;
            run[index].indexCount += iCnt;
            if (hasCurve)
            {
                run[index].curveCount++;
            }
            else
            {
                run[index].polyCount++;
            }
        }

        /// <summary>
        /// Appends one polyline or curve to an item. On the first call for a set in this item, the
        /// set's start offsets are copied into the slot as write cursors, and each call advances
        /// them. The poly points are always copied as vertices, even for curve entries. Example:
        /// cursor 10 and 3 points give vertex[10..12] and indices 10,11,11,12.
        /// </summary>
        internal static void AddWire(Visibility visibility, ITrimmedCurve curve, Point3D[] poly, RenderItemWire item,
            WireRenderingRun[] start, WireRenderingSet set, int index, ref int curveCnt, ref int polyCnt,
            HiddenLineCurve[] curveList, HiddenLinePoly[] polyList, ILayer layer)
        {
            // The set's offsets were computed in DoUpdate's layout loop, so writing starts at the
            // set's own range.
            if (start[index].set == null)
            {
                start[index].set = set;
                start[index].curveStart = set.curveStart;
                start[index].polyStart = set.polyStart;
                start[index].vertexStart = set.vertexStart;
                start[index].indexStart = set.indexStart;
            }
            if (curve != null)
            {
                HiddenLineCurve curveItem = new HiddenLineCurve(visibility, item.index, curve, layer);
                // Curves are stored at the set's curve cursor and, when a flat list exists, also
                // appended to it.
                int ii = start[index].curveStart++;
                item.curve[ii] = curveItem;
                if (curveList != null)
                {
                    curveList[curveCnt++] = curveItem;
                }
            }
            else
            {
                // Polylines are handled like curves, using the poly cursor and the flat poly list.
                HiddenLinePoly polyItem = new HiddenLinePoly(visibility, item.index, poly, layer);
                int ii = start[index].polyStart++;
                item.poly[ii] = polyItem;
                if (polyList != null)
                {
                    polyList[polyCnt++] = polyItem;
                }
            }
            // Vertex position of this polyline's first point, used as the base of its index pairs.
            int vStart = start[index].vertexStart;
            int jj = 0;
            for (; jj < poly.Length; ++jj)
            {
                int kk = start[index].vertexStart++;
                item.vertex[kk] = poly[jj];
            }
            jj = 0;
            // One pair per segment, linking neighbouring points of the same polyline, so polylines
            // are never joined together.
            while (jj < poly.Length - 1)
            {
                int kk = start[index].indexStart++;
                item.vertexIndex[kk] = vStart + jj; jj++;
                kk = start[index].indexStart++;
                item.vertexIndex[kk] = vStart + jj;
            }
        }

        /// <summary>
        /// This context reports no separate detail clipped edge rendering.
        /// </summary>
        public bool HasDetailViewClippedEdgeRendering
        {
            get { return false; }
        }

        /// <summary>
        /// Builds an item's device buffers from its packed arrays through shared staging buffers,
        /// flushing a block whenever they fill. With line weights, each segment is written as two
        /// explicit vertices and no index buffers are made. Hidden sets and clipped edges may first
        /// be replaced by line-style dashes. Without line weights, shared endpoints are reused and
        /// 16-bit indices are written. On any exception the buffers built so far are disposed and
        /// left null, so nothing is drawn for the item.
        /// </summary>
        internal static void BuildRendering(Direction dirZ, DefaultLineWeightUsed partialClippingLineWeight,
            DefaultLineWeightUsed hiddenCurvesLineweight, SystemLineStyleId detailViewClippedEdgesLineStyle, 
            RenderItemWire item, LineWeightInfo lineWeightInfo)
        {
            if (lineWeightInfo.UseLineWeight)
            {
                List<VertexBuffer> dxVertex = new List<VertexBuffer>();
                // Capacities of the shared staging buffers, in indices and in vertices; a block is
                // flushed before they would overflow.
                int iLength = D3DHelper.IndexBuffer.Length;
                int vLength = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionOnly.StrideSize;
                int vStart = 0;
                int iStart = 0;
                try
                {
                    for (int ii = 0; ii < item.renderingSet.Length; ++ii)
                    {
                        WireRenderingSet set = item.renderingSet[ii];
                        int entryCnt = 0;
                        // The run starts in the block about to be filled (the count of blocks
                        // already flushed) at the current index position, with no entries yet.
                        RenderingRun run = new RenderingRun(dxVertex.Count, iStart, 0);
                        // Sets without vertices keep an empty run and a zero render count.
                        if (set.vertexCount > 0)
                        {
                            int[] indices;
                            Point3D[] points;
                            int start;
                            int end;
                            // Hidden sets are replaced by dashes in the system hidden style when
                            // the chosen hidden weight maps to a positive width; the zero value of
                            // DefaultLineWeightUsed is tested against the thin width.
                            if ((((int)set.visibility & WireRenderingSet.HiddenMask)) != 0 &&
                                (hiddenCurvesLineweight == 0 && lineWeightInfo.ThinLineWeight > 0.0
                                || hiddenCurvesLineweight == DefaultLineWeightUsed.Thick && lineWeightInfo.ThickLineWeight > 0.0
                                || hiddenCurvesLineweight == DefaultLineWeightUsed.Medium && lineWeightInfo.MediumLineWeight > 0.0
                                ))
                            {
                                GetLinestyleRendering(dirZ, SystemLineStyleId.SystemHiddenId, hiddenCurvesLineweight, lineWeightInfo,
                                    item.vertex, item.vertexIndex, set, out points, out indices);
                                // Line-style output has its own arrays, so the whole index array
                                // is used.
                                start = 0;
                                end = indices.Length;

                            }
                            else if (detailViewClippedEdgesLineStyle != null &&
                                ((int)partialClippingLineWeight == (int)DefaultLineWeightUsed.Thin && lineWeightInfo.ThinLineWeight > 0.0
                                || partialClippingLineWeight == DefaultLineWeightUsed.Thick && lineWeightInfo.ThickLineWeight > 0.0
                                || partialClippingLineWeight == DefaultLineWeightUsed.Medium && lineWeightInfo.MediumLineWeight > 0.0)
                                && ((int)set.visibility & (int)Visibility.DetailViewClippedEdge) != 0)
                            {
                                // Clipped edges get their own line style when one is set and the
                                // chosen clipping weight maps to a positive width.
                                GetLinestyleRendering(dirZ, detailViewClippedEdgesLineStyle, partialClippingLineWeight, lineWeightInfo, 
                                    item.vertex, item.vertexIndex, set, out points, out indices);
                                start = 0;
                                end = indices.Length;
                            }
                            else
                            {
                                // Otherwise the set's slice of the item's shared arrays is copied
                                // unchanged.
                                indices = item.vertexIndex;
                                points = item.vertex;
                                start = set.indexStart;
                                end = set.indexStart + set.indexCount;
                            }

                            // The first segment of the set is written before the capacity loop.
                            int ii2 = indices[start++];
                            Point3D vec3d = points[ii2];
                            D3DHelper.GraphicsBuffer.SetData(vStart++,
                                new CustomVertex.PositionOnly(vec3d.X, vec3d.Y, vec3d.Z));
                            ii2 = indices[start++];
                            vec3d = points[ii2];
                            D3DHelper.GraphicsBuffer.SetData(vStart++,
                                new CustomVertex.PositionOnly(vec3d.X, vec3d.Y, vec3d.Z));
                            // In this mode the index counter only mirrors the vertex count, which
                            // is what the flush condition below tests.
                            iStart += 2;
                            entryCnt += 2;
                            // Each step copies one segment as two vertices while both staging
                            // buffers have room.
                            while (start < end)
                            {
                                // When either buffer is full, the block is flushed and the
                                // counters restart at zero; the cursor does not move, so the same
                                // segment is written into the next block.
                                if (vStart + 2 <= vLength && iStart + 2 <= iLength)
                                {
                                    ii2 = indices[start++];
                                    vec3d = points[ii2];
                                    D3DHelper.GraphicsBuffer.SetData(vStart++,
                                        new CustomVertex.PositionOnly(vec3d.X, vec3d.Y, vec3d.Z));
                                    ii2 = indices[start++];
                                    vec3d = points[ii2];
                                    D3DHelper.GraphicsBuffer.SetData(vStart++,
                                        new CustomVertex.PositionOnly(vec3d.X, vec3d.Y, vec3d.Z));
                                    iStart += 2;
                                    entryCnt += 2;
                                }
                                else
                                {
                                    VertexBuffer vertexBuffer = Gx.Device.CreateVertexBuffer(vStart *
                                        CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
                                    vertexBuffer.Lock<CustomVertex.PositionOnly>(vStart, 0).Write(D3DHelper.GraphicsBuffer, vStart * CustomVertex.PositionOnly.StrideSize);
                                    vertexBuffer.Unlock();
                                    dxVertex.Add(vertexBuffer);

                                    vStart = 0;
                                    iStart = 0;
                                }
                            }
                        }
                        // Here the entry count is a number of vertices, two per segment, which is
                        // what the curve drawing path consumes.
                        run.entryCount = entryCnt;
                        item.dxRange[set.dxRenderingStart] = run;
                        // A render count of 1 marks that the set has a run to draw.
                        if (entryCnt > 0)
                            set.dxRenderingCount = 1;
                    }
                    // Flushes the partially filled last block.
                    if (iStart > 0)
                    {
                        VertexBuffer vertexBuffer = Gx.Device.CreateVertexBuffer(vStart * CustomVertex.PositionOnly.StrideSize,
                            Usage.WriteOnly);
                        vertexBuffer.Lock<CustomVertex.PositionOnly>(vStart, 0).Write(D3DHelper.GraphicsBuffer, vStart * CustomVertex.PositionOnly.StrideSize);
                        vertexBuffer.Unlock();
                        dxVertex.Add(vertexBuffer);
                    }
                    // The list is copied to an array only after everything has succeeded.
                    item.dxVertex = new VertexBuffer[dxVertex.Count];
                    dxVertex.CopyTo(item.dxVertex);
                }
                catch(Exception ex)
                {
                    // Failures are only traced; clearing dxVertex makes RenderRuns return early,
                    // and a later Render retries when dxVertex is null.
                    Trace.WriteLine(ex.Message);
                    foreach (VertexBuffer buffer in dxVertex)
                    {
                        buffer.Dispose();
                    }
                    item.dxVertex = null;
                }
            }
            else
            {
                // The indexed mode starts from the item's shared arrays; only clipped edges may be
                // replaced by line-style output.
                int[] indices = item.vertexIndex;
                Point3D[] points = item.vertex;
                List<VertexBuffer> dxVertex = new List<VertexBuffer>();
                List<IndexBuffer> dxIndex = new List<IndexBuffer>();
                // Same staging capacities as in the line-weight branch; indices are 16-bit, so
                // each block's vertex count must fit in a ushort.
                int iLength = D3DHelper.IndexBuffer.Length;
                int vLength = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionOnly.StrideSize;
                int vStart = 0;
                int iStart = 0;
                try
                {
                    for (int ii = 0; ii < item.renderingSet.Length; ++ii)
                    {
                        WireRenderingSet set = item.renderingSet[ii];
                        int entryCnt = 0;
                        RenderingRun run = new RenderingRun(dxVertex.Count, iStart, 0);
                        if (set.vertexCount > 0)
                        {
                            int start;
                            int end;
                            // Hidden sets are not dashed in this mode; only clipped edges with a
                            // set line style are.
                            if (detailViewClippedEdgesLineStyle != null &&
                                ((int)partialClippingLineWeight == (int)DefaultLineWeightUsed.Thin && lineWeightInfo.ThinLineWeight > 0.0
                                || partialClippingLineWeight == DefaultLineWeightUsed.Thick && lineWeightInfo.ThickLineWeight > 0.0
                                || partialClippingLineWeight == DefaultLineWeightUsed.Medium && lineWeightInfo.MediumLineWeight > 0.0)
                                && ((int)set.visibility & (int)Visibility.DetailViewClippedEdge) != 0)
                            {
                                GetLinestyleRendering(dirZ, detailViewClippedEdgesLineStyle, partialClippingLineWeight, lineWeightInfo, 
                                    item.vertex, item.vertexIndex, set, out points, out indices);
                                start = 0;
                                end = indices.Length;
                            }
                            else
                            {
                                indices = item.vertexIndex;
                                points = item.vertex;
                                start = set.indexStart;
                                end = set.indexStart + set.indexCount;
                            }

                            // The first segment is written without the capacity check, each vertex
                            // getting its own staging index.
                            int ii2 = indices[start++];
                            Point3D vec3d = points[ii2];
                            D3DHelper.GraphicsBuffer.SetData(vStart,
                                new CustomVertex.PositionOnly(vec3d.X, vec3d.Y, vec3d.Z));
                            D3DHelper.IndexBuffer[iStart++] = (ushort)vStart++;
                            ii2 = indices[start++];
                            vec3d = points[ii2];
                            D3DHelper.GraphicsBuffer.SetData(vStart,
                                new CustomVertex.PositionOnly(vec3d.X, vec3d.Y, vec3d.Z));
                            D3DHelper.IndexBuffer[iStart++] = (ushort)vStart++;
                            entryCnt += 2;
                            // Each later segment writes two indices and one or two new vertices.
                            while (start < end)
                            {
                                // A segment that starts at the previous segment's end reuses the
                                // last vertex instead of copying it. Example: indices 5,6,6,7 give
                                // three vertices and staging indices 0,1,1,2.
                                bool same = ii2 == indices[start];
                                // A reused start needs room for one vertex, otherwise for two;
                                // both cases need room for two indices.
                                if ((same ? vStart + 1 <= vLength : vStart + 2 <= vLength) &&
                                    iStart + 2 <= iLength)
                                {
                                    if (same)
                                    {
                                        ++start;
                                        D3DHelper.IndexBuffer[iStart++] = (ushort)(vStart - 1);
                                    }
                                    else
                                    {
                                        ii2 = indices[start++];
                                        vec3d = points[ii2];
                                        D3DHelper.GraphicsBuffer.SetData(vStart,
                                            new CustomVertex.PositionOnly(vec3d.X, vec3d.Y, vec3d.Z));
                                        D3DHelper.IndexBuffer[iStart++] = (ushort)vStart++;
                                    }
                                    ii2 = indices[start++];
                                    vec3d = points[ii2];
                                    D3DHelper.GraphicsBuffer.SetData(vStart,
                                        new CustomVertex.PositionOnly(vec3d.X, vec3d.Y, vec3d.Z));
                                    D3DHelper.IndexBuffer[iStart++] = (ushort)vStart++;
                                    entryCnt += 2;
                                }
                                else
                                {
                                    // Flushes vertices and indices together, so every block's
                                    // index buffer refers only to its own vertex buffer.
                                    VertexBuffer vertexBuffer = Gx.Device.CreateVertexBuffer(vStart *
                                        CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
                                    vertexBuffer.Lock<CustomVertex.PositionOnly>(vStart, 0).Write(D3DHelper.GraphicsBuffer, vStart * CustomVertex.PositionOnly.StrideSize);
                                    vertexBuffer.Unlock();
                                    dxVertex.Add(vertexBuffer);
                                    // Indices are 16-bit, so the buffer size is the index count
                                    // times two bytes.
                                    IndexBuffer indexBuffer = Gx.Device.CreateIndexBuffer(iStart * 2, Usage.WriteOnly);
                                    indexBuffer.Lock<ushort>(iStart, 0).Write(D3DHelper.IndexBuffer, iStart);
                                    indexBuffer.Unlock();
                                    dxIndex.Add(indexBuffer);

                                    vStart = 0;
                                    iStart = 0;
                                    // No vertex in the fresh block can be reused, so the next
                                    // segment writes its start vertex again.
                                    ii2 = -1;
                                }
                            }
                        }
                        // Halved to a segment count, which is the unit RenderRuns uses to walk
                        // blocks.
                        run.entryCount = entryCnt / 2;
                        item.dxRange[set.dxRenderingStart] = run;
                        if (entryCnt > 0)
                        {
                            set.dxRenderingCount = 1;
                        }
                    }
                    // The last block gets both its vertex and index buffers.
                    if (iStart > 0)
                    {
                        VertexBuffer vertexBuffer = Gx.Device.CreateVertexBuffer(vStart * CustomVertex.PositionOnly.StrideSize,
                            Usage.WriteOnly);
                        vertexBuffer.Lock<CustomVertex.PositionOnly>(vStart, 0).Write(D3DHelper.GraphicsBuffer, vStart * CustomVertex.PositionOnly.StrideSize);
                        vertexBuffer.Unlock();
                        dxVertex.Add(vertexBuffer);
                        IndexBuffer indexBuffer = Gx.Device.CreateIndexBuffer(iStart * 2, Usage.WriteOnly);
                        indexBuffer.Lock<ushort>(iStart, 0).Write(D3DHelper.IndexBuffer, iStart);
                        indexBuffer.Unlock();
                        dxIndex.Add(indexBuffer);
                    }
                    // Both arrays are assigned only after all blocks are built, so they stay the
                    // same length.
                    item.dxVertex = new VertexBuffer[dxVertex.Count];
                    dxVertex.CopyTo(item.dxVertex);
                    item.dxVertexIndex = new IndexBuffer[dxIndex.Count];
                    dxIndex.CopyTo(item.dxVertexIndex);
                }
                catch(Exception ex)
                {
                    // On failure both buffer lists are disposed and the fields cleared, so drawing
                    // skips the item until it is rebuilt.
                    Trace.WriteLine(ex.Message);
                    foreach (VertexBuffer buffer in dxVertex)
                    {
                        buffer.Dispose();
                    }
                    foreach (IndexBuffer buffer in dxIndex)
                    {
                        buffer.Dispose();
                    }
                    item.dxVertex = null;
                    item.dxVertexIndex = null;
                }
            }
        }

        /// <summary>
        /// Turns a set's segment slice into dashed geometry. Segments are grouped into chains, a
        /// new chain starting whenever a segment does not begin at the previous segment's end
        /// index. Each chain becomes a point array that LineStyle.GetLineChainsBasic cuts into
        /// pieces. The pieces are packed into new arrays whose line-list indices start at 0.
        /// Example: indices 0,1,1,2,5,6 give chains of points 0,1,2 and 5,6.
        /// </summary>
        internal static void GetLinestyleRendering(
            Direction dirZ, 
            SystemLineStyleId lineStyleId, 
            DefaultLineWeightUsed currentLineWeight, 
            LineWeightInfo lineWeightInfo, 
            Point3D[] inVertices, int[] inIndices, WireRenderingSet set, out Point3D[] vertices, out int[] indices)
        {
            List<Point3D[]> newArray = new List<Point3D[]>();
            List<ICollection<Point3D[]>> lineStyleArrays = new List<ICollection<Point3D[]>>();
            // Position in the index slice where the current chain starts.
            int originIi = set.indexStart;
            // Points in the current chain; one segment gives two points, and the loop step adds
            // one per further segment.
            int cnt = 2;
            int tCnt = 0;
            int ii;
            for (ii = set.indexStart + 2; ii < (set.indexStart + set.indexCount); ii += 2, ++cnt)
            {
                // The segment continues the chain; only the loop step runs.
                if (inIndices[ii - 1] == inIndices[ii])
                {
                    continue;
                }
                // A break was found; the finished chain is rebuilt from its first index and then
                // every second index, which is each segment's end point.
                Point3D[] array = new Point3D[cnt];
                array[0] = inVertices[inIndices[originIi++]];
                for (int jj = 1; jj < cnt; ++jj)
                {
                    array[jj] = inVertices[inIndices[originIi]];
                    originIi += 2;
                }
                // The loop step raises this to 2, the point count of the segment that starts the
                // new chain.
                cnt = 1;
                originIi = ii;
                newArray.Add(array);
            }
            {
                // The last chain has no following break, so it is emitted after the loop.
                Point3D[] array = new Point3D[cnt];
                array[0] = inVertices[inIndices[originIi++]];
                for (int jj = 1; jj < cnt; ++jj)
                {
                    array[jj] = inVertices[inIndices[originIi]];
                    originIi += 2;
                }
                newArray.Add(array);
            }
            ii = 0;
            cnt = 0;
            tCnt = 0;
            // Sizes are summed over all dash pieces first, so each output array is allocated once.
            for (; ii < newArray.Count; ++ii)
            {
                // Each chain is styled separately in the Z direction, with the width for the
                // chosen weight.
                ICollection<Point3D[]> newSet = LineStyle.GetLineChainsBasic(dirZ, lineStyleId, newArray[ii],
                    true, lineWeightInfo.GetLineWeight(currentLineWeight), DashedLineEndType.None, null);
                foreach (Point3D[] poly in newSet)
                {
                    cnt += poly.Length;
                    tCnt += (poly.Length - 1) * 2;
                }
                lineStyleArrays.Add(newSet);
            }
            vertices = new Point3D[cnt];
            indices = new int[tCnt];
            int count = 0;
            int jj2 = 0;
            // Each piece's points are appended, and its segments are indexed relative to where the
            // piece starts.
            foreach (ICollection<Point3D[]> lineStyleArray in lineStyleArrays)
            {
                foreach (Point3D[] arrayPoint3D in lineStyleArray)
                {
                    int count2 = count;
                    int i = 0;
                    while (i < arrayPoint3D.Length - 1)
                    {
                        vertices[count++] = arrayPoint3D[i];
                        indices[jj2++] = count2 + i;
                        ++i;
                        indices[jj2++] = count2 + i;
                    }
                    // The last point of a piece ends its final segment and gets no index of its
                    // own as a start.
                    vertices[count++] = arrayPoint3D[i];
                }
            }
        }

        /// <summary>
        /// Name of the detail setting that controls clipping edges; subclasses may point to another
        /// setting.
        /// </summary>
        public virtual string ClipEdgesSetting
        {
            get
            {
                return UserDetailSettings.DetailViewClippingEdges;
            }
        }

        /// <summary>
        /// Colour used for detail view clipped edges; subclasses may override it.
        /// </summary>
        public virtual Color ClipEdgesColor
        {
            get
            {
                return System.Drawing.Color.Black;
            }
        }
        // HiddenLineContext only supports Thin/Medium/Thick

        public static DefaultLineWeightUsed GetLGWeight(string lineWeight)
        {
            // Compares the setting string against the three known values; any other value,
            // including null, gives Thin.
            if (lineWeight == UserDetailSettings.ThinValue)
            {
                return DefaultLineWeightUsed.Thin;
            }
            else if (lineWeight == UserDetailSettings.ThickValue)
            {
                return DefaultLineWeightUsed.Thick;
            }
            else if (lineWeight == UserDetailSettings.MediumValue)
            {
                return DefaultLineWeightUsed.Medium;
            }
            return DefaultLineWeightUsed.Thin;
        }

        /// <summary>
        /// Draws the five visible sets that are not in the thin group (regular, laminar,
        /// silhouette, tangent, flat bend) with the current width and colour. Render calls it in
        /// the group matching visibleEdgesLineWeight, so they appear exactly once.
        /// </summary>
        private void RenderVisibleRegularEdges(EdgeDisplayOptions edgeDisplayOptions, RenderItemHlr item)
        {
            // Each set is drawn only when its edge type is enabled and the body has such edges;
            // the draw call matches how the buffers were built.
            if (edgeDisplayOptions.ShowRegularEdges && item.visibleRegular != null)
            {
                if (this.useLineWeight)
                {
                    item.RenderRunsW(item.visibleRegular.dxRenderingStart);
                }
                else
                {
                    item.RenderRuns(item.visibleRegular.dxRenderingStart);
                }
            }
           
            if (edgeDisplayOptions.ShowLaminarEdges && item.visibleLaminar != null)
            {
                if (this.useLineWeight)
                {
                    item.RenderRunsW(item.visibleLaminar.dxRenderingStart);
                }
                else
                {
                    item.RenderRuns(item.visibleLaminar.dxRenderingStart);
                }
            }
            if (edgeDisplayOptions.ShowSilhouetteEdges && item.visibleSilhouette != null)
            {
                if (this.useLineWeight)
                {
                    item.RenderRunsW(item.visibleSilhouette.dxRenderingStart);
                }
                else
                {
                    item.RenderRuns(item.visibleSilhouette.dxRenderingStart);
                }
            }
            if (edgeDisplayOptions.ShowTangentEdges && item.visibleTangent != null)
            {
                if (this.useLineWeight)
                {
                    item.RenderRunsW(item.visibleTangent.dxRenderingStart);
                }
                else
                {
                    item.RenderRuns(item.visibleTangent.dxRenderingStart);
                }
            }
            // Flat bends only show for unfolded bodies when flat tangent edges are enabled
            // globally.
            if (item.unfolded && GraphicsSceneContext.ShowFlatTangentEdges && item.visibleFlatBend != null)
            {
                if (this.useLineWeight)
                {
                    item.RenderRunsW(item.visibleFlatBend.dxRenderingStart);

                }
                else
                {
                    item.RenderRuns(item.visibleFlatBend.dxRenderingStart);
                }
            }
        }

        /// <summary>
        /// Draws the packed geometry with the current transforms. On the device path it saves
        /// state, rebuilds buffers when needed, draws hidden sets (unless the mode is
        /// SolidOnlyWireframe), and then draws visible sets in thick, thin and medium groups.
        /// Clipped edges are drawn in the group given by partialClippingLineWeight. The printer
        /// path draws the same sets with pens. The DetailClippedEdgesOnly filter limits drawing to
        /// the clipped edges.
        /// </summary>
        public void Render(GraphicsScene scene, RenderList renderList, RenderingMode renderingMode,
            RenderingFilter filter, bool has3Drotation)
        {
            // With this filter only the detail clipped edges are drawn; hidden and visible body
            // edges are skipped.
            bool clippingEdges = filter == RenderingFilter.DetailClippedEdgesOnly;
            // The cached transforms are refreshed here too, so IsTransformOrQualityChanged
            // compares against the last render as well as the last build.
            this.renderingMode = renderingMode;
            this.modelTransform = this.ModelTransform;
            bool pushedTransform = false;
            Matrix delta = null;
            // Builds a delta from the model transform's scale and the translation of the transform
            // after removing its Z translation; both offsets are zero.
            if (!this.modelTransform.IsIdentity)
            {
                double offsetX = 0.0;
                double offsetY = 0.0;
                Vector translate = this.modelTransform.Translation;
                Matrix proj =
                   Matrix.CreateTranslation(new Vector(offsetX, offsetY, -translate.Z))
                    * this.modelTransform;
                delta = Matrix.CreateScale(this.modelTransform.Scale) * proj.TranslationElement;
                pushedTransform = true;
            }
            this.viewTransform = this.ViewTransform;
            // Returns before any transform is pushed, so no pop is needed.
            if (this.renderItems == null || this.renderItems.Count < 1)
            {
                return;
            }

            EdgeDisplayOptions edgeDisplayOptions = scene.HostWindow.EdgeDisplayOptions;
            LineWeightInfo lineWeightInfo;
            // Line settings come from the scene; they drive both the buffer layout and the widths.
            scene.GetLineWeightInfo(this, out lineWeightInfo);
            float thickLineWeight = 0.0f;
            float thinLineWeight = 0.0f;
            float mediumLineWeight = 0.0f;
            // Unset weights default to Thin for clipping and hidden edges and to Thick for visible
            // edges, the same defaults SetHiddenLineData uses.
            DefaultLineWeightUsed partialClippingLineWeight = this.partialClippingLineWeight.HasValue ?
                this.partialClippingLineWeight.Value : DefaultLineWeightUsed.Thin;
            DefaultLineWeightUsed hiddenEdgesLineWeight = this.hiddenEdgesLineWeight.HasValue ? 
                this.hiddenEdgesLineWeight.Value : DefaultLineWeightUsed.Thin;
            DefaultLineWeightUsed visibleEdgesLineWeight =
                this.visibleEdgesLineWeight.HasValue ? this.visibleEdgesLineWeight.Value :
                DefaultLineWeightUsed.Thick;

            // Pushed here and popped at the end of Render for both output paths.
            if (pushedTransform)
            {
                scene.PushTransform();
                scene.AddTransform(delta);
            }


            // A null printer means device drawing; otherwise everything goes to the printer
            // graphics.
            if (scene.PrinterGraphics == null)
            {
                // Previous fill, depth and blend states are kept and restored after drawing.
                FillMode currentFillMode = Gx.Device.SetFillMode(FillMode.Solid);
                int stateZ = Gx.Device.SetDepthState(Device.DepthState0);
                int stateX = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                bool doBlend = true;
                int wireAlpha = 0xff;
                EffectHandle effect = null;
                bool dirty = false;

                // Any change in line settings marks every item dirty, because line-weight and
                // indexed buffers have different layouts and the draw call must match the build.
                if (this.useLineWeight != lineWeightInfo.UseLineWeight ||
                    this.useLineCaps != lineWeightInfo.UseLineCaps ||
                    this.thickLineWeight != lineWeightInfo.ThickLineWeight ||
                    this.mediumLineWeight != lineWeightInfo.MediumLineWeight ||
                    this.thinLineWeight != lineWeightInfo.ThinLineWeight)
                {
                    this.useLineWeight = lineWeightInfo.UseLineWeight;
                    this.useLineCaps = lineWeightInfo.UseLineCaps;
                    this.thickLineWeight = lineWeightInfo.ThickLineWeight;
                    this.mediumLineWeight = lineWeightInfo.MediumLineWeight;
                    this.thinLineWeight = lineWeightInfo.ThinLineWeight;
                    dirty = true;
                }
                if (this.useLineWeight)
                {
                    // With line weights, widths are half of the configured weights.
                    thickLineWeight = (float)(this.thickLineWeight / 2.0);
                    thinLineWeight = (float)(this.thinLineWeight / 2.0);
                    mediumLineWeight = (float)(this.mediumLineWeight / 2.0);
                    doBlend = scene.UseLineWeightForWire ? scene.UseAlphaForHiddenLine : true;
                }
                else
                {
                    // Without line weights, fixed width values are used.
                    thickLineWeight = -0.875f;
                    thinLineWeight = -0.4375f;
                    mediumLineWeight = -.65f;
                    doBlend = true;
                }

                // The clipping shader is used only for clipping design scenes.
                EffectHandle shaderLineOption = (scene.IsClipping && scene is IDesignScene) ? Device.ShaderLineClip2 : Device.ShaderLine2;
                effect = Gx.Device.SetProgram(shaderLineOption);
                Gx.Device.SetLineColorLSA(new Vector4(1.0f, 1.0f, 0.0f, 1.0f));
                // Curve drawing starts with the current line-cap setting, and the shader program
                // begins; both end after the visible pass.
                Gx.Device.BeginDrawCurves(this.useLineCaps, true);
                Gx.Device.BeginProgram();
                // SolidOnlyWireframe skips the hidden pass entirely.
                if (renderingMode != RenderingMode.SolidOnlyWireframe)
                {
                    if (doBlend)
                    {
                        // Hidden edges use the hidden alpha, reduced to two thirds while the
                        // render list is incomplete (for example 255 becomes 170).
                        wireAlpha = GraphicsScene.GetWireAlpha((Visibility)WireRenderingSet.HiddenMask);
                        if (!renderList.isComplete)
                            wireAlpha = (wireAlpha * 2) / 3;
                    }
                    // One width for all hidden sets, chosen by the hidden weight.
                    if (this.useLineWeight)
                    {
                        if (hiddenEdgesLineWeight == DefaultLineWeightUsed.Thin)
                        {
                            Gx.Device.SetLineWidth(thinLineWeight);
                        }
                        else if (hiddenEdgesLineWeight == DefaultLineWeightUsed.Thick)
                        {
                            Gx.Device.SetLineWidth(thickLineWeight);
                        }
                        else if (hiddenEdgesLineWeight == DefaultLineWeightUsed.Medium)
                        {
                            Gx.Device.SetLineWidth(mediumLineWeight);
                        }
                    }
                    foreach (RenderItemHlr item in this.renderItems)
                    {
                        // Buffers are rebuilt when missing, when disposed elsewhere, or when line
                        // settings changed.
                        if (item.dxVertex == null || item.dxVertex[0].IsDisposed || dirty)
                        {
                            item.DisposeDxRendering();
                            BuildRendering(Direction.DirZ, partialClippingLineWeight, hiddenEdgesLineWeight, 
                                this.detailViewClippedEdgesLineStyle, item, lineWeightInfo);
                        }
                        // Colour comes from the item's body, with the alpha of this pass.
                        Color color = GraphicsScene.GetWireColor(wireAlpha, renderList.visibleBodyItems[item.index]);
                        Gx.Device.SetLineColor(ColorValue.FromColor(color));

                        // Hidden sets use the same edge-type switches as visible ones; flat bends
                        // also need an unfolded body.
                        if (!clippingEdges)
                        {

                            if (edgeDisplayOptions.ShowRegularEdges && item.hiddenRegular != null)
                            {
                                if (this.useLineWeight)
                                {
                                    item.RenderRunsW(item.hiddenRegular.dxRenderingStart);
                                }
                                else
                                {
                                    item.RenderRuns(item.hiddenRegular.dxRenderingStart);
                                }
                            }
                            if (edgeDisplayOptions.ShowLaminarEdges && item.hiddenLaminar != null)
                            {
                                if (this.useLineWeight)
                                {
                                    item.RenderRunsW(item.hiddenLaminar.dxRenderingStart);
                                }
                                else
                                {
                                    item.RenderRuns(item.hiddenLaminar.dxRenderingStart);
                                }
                            }
                            if (edgeDisplayOptions.ShowSilhouetteEdges && item.hiddenSilhouette != null)
                            {
                                if (this.useLineWeight)
                                {
                                    item.RenderRunsW(item.hiddenSilhouette.dxRenderingStart);
                                }
                                else
                                {
                                    item.RenderRuns(item.hiddenSilhouette.dxRenderingStart);
                                }
                            }
                            if (edgeDisplayOptions.ShowTangentEdges && item.hiddenTangent != null)
                            {
                                if (this.useLineWeight)
                                {
                                    item.RenderRunsW(item.hiddenTangent.dxRenderingStart);

                                }
                                else
                                {
                                    item.RenderRuns(item.hiddenTangent.dxRenderingStart);
                                }
                            }
                            if (item.unfolded && GraphicsSceneContext.ShowFlatTangentEdges && item.hiddenFlatBend != null)
                            {
                                if (this.useLineWeight)
                                {
                                    item.RenderRunsW(item.hiddenFlatBend.dxRenderingStart);

                                }
                                else
                                {
                                    item.RenderRuns(item.hiddenFlatBend.dxRenderingStart);
                                }
                            }
                        }
                    }
                }
                // The visible pass uses the visible alpha, reduced the same way for incomplete
                // lists.
                if (doBlend)
                {
                    wireAlpha = GraphicsScene.GetWireAlpha((Visibility)WireRenderingSet.VisibleMask);
                    if (!renderList.isComplete)
                        wireAlpha = (wireAlpha * 2) / 3;
                }
                // Visible pass. Each item is drawn in three width groups, thick, thin and medium,
                // in that order; each group draws clipped edges and, when its weight matches, the
                // non-thin visible sets.
                foreach (RenderItemHlr item in this.renderItems)
                {
                    // Repeated here because the hidden pass may have been skipped in
                    // SolidOnlyWireframe mode.
                    if (item.dxVertex == null || item.dxVertex[0].IsDisposed || dirty)
                    {
                        item.DisposeDxRendering();
                        BuildRendering(Direction.DirZ, partialClippingLineWeight, hiddenEdgesLineWeight, 
                            this.detailViewClippedEdgesLineStyle, item, lineWeightInfo);
                    }
                    if (this.useLineWeight)
                    {
                        Gx.Device.SetLineWidth(thickLineWeight);
                    }
                    // Clipped edges drawn with the thick width in the clip edge colour.
                    if (edgeDisplayOptions.ShowRegularEdges && item.detailViewClippedEdges != null &&
                        partialClippingLineWeight == DefaultLineWeightUsed.Thick)
                    {
                        this.SetWireColor(this.ClipEdgesColor);
                        if (this.useLineWeight)
                        {
                            item.RenderRunsW(item.detailViewClippedEdges.dxRenderingStart);
                        }
                        else
                        {
                            item.RenderRuns(item.detailViewClippedEdges.dxRenderingStart);
                        }
                    }
                    // The body colour is restored before the body's own edges.
                    this.SetWireColor(GraphicsScene.GetWireColor(wireAlpha, renderList.visibleBodyItems[item.index]));
                    if (!clippingEdges)
                    {
                        if (visibleEdgesLineWeight == DefaultLineWeightUsed.Thick)
                        {
                            this.RenderVisibleRegularEdges(edgeDisplayOptions, item);
                        }
                    }
                    // Thin group: the visible thin sets are always drawn here, whatever
                    // visibleEdgesLineWeight is.
                    if (this.useLineWeight)
                    {
                        Gx.Device.SetLineWidth(thinLineWeight);
                    }
                    bool setColor = false;
                    // Clipped edges of thin weight; setColor tracks whether the body colour must
                    // be restored afterwards.
                    if (edgeDisplayOptions.ShowRegularEdges && item.detailViewClippedEdges != null &&
                        partialClippingLineWeight == DefaultLineWeightUsed.Thin)
                    {
                        setColor = true;
                        this.SetWireColor(this.ClipEdgesColor);
                        if (this.useLineWeight)
                        {
                            item.RenderRunsW(item.detailViewClippedEdges.dxRenderingStart);
                        }
                        else
                        {
                            item.RenderRuns(item.detailViewClippedEdges.dxRenderingStart);
                        }
                    }
                    if (setColor)
                    {
                        this.SetWireColor(GraphicsScene.GetWireColor(wireAlpha, renderList.visibleBodyItems[item.index]));
                    }
                    if (!clippingEdges)
                    {

                        if (visibleEdgesLineWeight == DefaultLineWeightUsed.Thin)
                        {
                            this.RenderVisibleRegularEdges(edgeDisplayOptions, item);
                        }
                        if (edgeDisplayOptions.ShowRegularEdges && item.visibleThinRegular != null)
                        {
                            if (this.useLineWeight)
                            {
                                item.RenderRunsW(item.visibleThinRegular.dxRenderingStart);
                            }
                            else
                            {
                                item.RenderRuns(item.visibleThinRegular.dxRenderingStart);
                            }
                        }
                      
                        if (edgeDisplayOptions.ShowLaminarEdges && item.visibleThinLaminar != null)
                        {
                            if (this.useLineWeight)
                            {
                                item.RenderRunsW(item.visibleThinLaminar.dxRenderingStart);
                            }
                            else
                            {
                                item.RenderRuns(item.visibleThinLaminar.dxRenderingStart);
                            }
                        }
                        if (edgeDisplayOptions.ShowSilhouetteEdges && item.visibleThinSilhouette != null)
                        {
                            if (this.useLineWeight)
                            {
                                item.RenderRunsW(item.visibleThinSilhouette.dxRenderingStart);
                            }
                            else
                            {
                                item.RenderRuns(item.visibleThinSilhouette.dxRenderingStart);
                            }
                        }
                        // For unfolded bodies, thin tangents are gated by the flat-tangent option
                        // instead of the tangent option.
                        if (item.unfolded)
                        {
                            if (GraphicsSceneContext.ShowFlatTangentEdges && item.visibleThinTangent != null)
                            {
                                if (this.useLineWeight)
                                {
                                    item.RenderRunsW(item.visibleThinTangent.dxRenderingStart);

                                }
                                else
                                {
                                    item.RenderRuns(item.visibleThinTangent.dxRenderingStart);
                                }
                            }
                        }
                        else if (edgeDisplayOptions.ShowTangentEdges && item.visibleThinTangent != null)
                        {
                            if (this.useLineWeight)
                            {
                                item.RenderRunsW(item.visibleThinTangent.dxRenderingStart);

                            }
                            else
                            {
                                item.RenderRuns(item.visibleThinTangent.dxRenderingStart);
                            }
                        }


                    }

                    // Medium group, last for each item.
                    if (this.useLineWeight)
                    {
                        Gx.Device.SetLineWidth(mediumLineWeight);
                    }
                    setColor = false;
                    if (edgeDisplayOptions.ShowRegularEdges && item.detailViewClippedEdges != null && 
                        partialClippingLineWeight == DefaultLineWeightUsed.Medium)
                    {
                        setColor = true;
                        this.SetWireColor(this.ClipEdgesColor);
                        if (this.useLineWeight)
                        {
                            item.RenderRunsW(item.detailViewClippedEdges.dxRenderingStart);
                        }
                        else
                        {
                            item.RenderRuns(item.detailViewClippedEdges.dxRenderingStart);
                        }
                    }
                    if (setColor)
                    {
                        this.SetWireColor(GraphicsScene.GetWireColor(wireAlpha, renderList.visibleBodyItems[item.index]));
                    }
                    if (!clippingEdges && visibleEdgesLineWeight == DefaultLineWeightUsed.Medium)
                    {
                        this.RenderVisibleRegularEdges(edgeDisplayOptions, item);
                    }
                }
                // Ends the program and restores shader, blend, depth and fill states in the
                // reverse order of saving.
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(effect);
                Gx.Device.SetBlendState(stateX);
                Gx.Device.SetDepthState(stateZ);
                Gx.Device.SetFillMode(currentFillMode);
            }
            else
            {
                // Printer widths come from the scene's pen conversion of the configured weights.
                thickLineWeight = scene.GetPenWidth(lineWeightInfo.ThickLineWeight);
                thinLineWeight = scene.GetPenWidth(lineWeightInfo.ThinLineWeight);
                mediumLineWeight = scene.GetPenWidth(lineWeightInfo.MediumLineWeight);
                // Hidden edges are printed unless the mode is SolidOnlyWireframe or only clipped
                // edges are wanted.
                if (renderingMode != RenderingMode.SolidOnlyWireframe && !clippingEdges)
                {
                    // One width for all hidden sets, chosen by the hidden weight with thin as the
                    // fallback.
                    float penwidth = thinLineWeight;
                    if (hiddenEdgesLineWeight == DefaultLineWeightUsed.Thin)
                    {
                        penwidth = thinLineWeight;
                    }
                    else if (hiddenEdgesLineWeight == DefaultLineWeightUsed.Thick)
                    {
                        penwidth = thickLineWeight;
                    }
                    else if (hiddenEdgesLineWeight == DefaultLineWeightUsed.Medium)
                    {
                        penwidth = mediumLineWeight;
                    }
                    foreach (var item in this.renderItems)
                    {
                        // One round-capped pen per item in the body colour at full alpha, released
                        // after the item.
                        using (Pen pen = new Pen(GraphicsScene.GetWireColor(
                            255, renderList.visibleBodyItems[item.index]), penwidth))
                        {
                            pen.StartCap = pen.EndCap = LineCap.Round;
                            if (edgeDisplayOptions.ShowRegularEdges && item.hiddenRegular != null)
                            {
                                if (item.hiddenRegular.polyCount > 0)
                                {
                                    // Each set's polylines are the range starting at polyStart,
                                    // and its curves the range starting at curveStart, as laid out
                                    // by DoUpdate; all are printed in the system hidden style.
                                    for (int ii = item.hiddenRegular.polyStart; ii < item.hiddenRegular.polyStart +
                                        item.hiddenRegular.polyCount; ++ii)
                                    {
                                        PrintPoly(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemHiddenId,
                                            hiddenEdgesLineWeight, lineWeightInfo, 
                                            item.poly[ii], pen);
                                    }
                                }
                                if (item.hiddenRegular.curveCount > 0)
                                {
                                    for (int ii = item.hiddenRegular.curveStart; ii < item.hiddenRegular.curveStart +
                                        item.hiddenRegular.curveCount; ++ii)
                                    {
                                        PrintCurve(this.projectPoly, this.plane, scene,
                                            SystemLineStyleId.SystemHiddenId, hiddenEdgesLineWeight, lineWeightInfo, 
                                            item.curve[ii], pen);
                                    }
                                }
                            }
                           
                            if (edgeDisplayOptions.ShowLaminarEdges && item.hiddenLaminar != null)
                            {
                                if (item.hiddenLaminar.polyCount > 0)
                                {
                                    for (int ii = item.hiddenLaminar.polyStart; ii < item.hiddenLaminar.polyStart +
                                        item.hiddenLaminar.polyCount; ++ii)
                                    {
                                        PrintPoly(this.projectPoly, this.plane, scene, 
                                            SystemLineStyleId.SystemHiddenId, hiddenEdgesLineWeight, lineWeightInfo, 
                                            item.poly[ii], pen);
                                    }
                                }
                                if (item.hiddenLaminar.curveCount > 0)
                                {
                                    for (int ii = item.hiddenLaminar.curveStart; ii < item.hiddenLaminar.curveStart +
                                        item.hiddenLaminar.curveCount; ++ii)
                                    {
                                        PrintCurve(this.projectPoly, this.plane, scene,
                                            SystemLineStyleId.SystemHiddenId, hiddenEdgesLineWeight, lineWeightInfo, 
                                            item.curve[ii], pen);
                                    }
                                }
                            }
                            if (edgeDisplayOptions.ShowSilhouetteEdges && item.hiddenSilhouette != null)
                            {
                                if (item.hiddenSilhouette.polyCount > 0)
                                {
                                    for (int ii = item.hiddenSilhouette.polyStart; ii < item.hiddenSilhouette.polyStart +
                                        item.hiddenSilhouette.polyCount; ++ii)
                                    {
                                        PrintPoly(this.projectPoly, this.plane, scene,
                                            SystemLineStyleId.SystemHiddenId, hiddenEdgesLineWeight, lineWeightInfo, 
                                            item.poly[ii], pen);
                                    }
                                }
                                if (item.hiddenSilhouette.curveCount > 0)
                                {
                                    for (int ii = item.hiddenSilhouette.curveStart; ii < item.hiddenSilhouette.curveStart +
                                        item.hiddenSilhouette.curveCount; ++ii)
                                    {
                                        PrintCurve(this.projectPoly, this.plane, scene,
                                            SystemLineStyleId.SystemHiddenId, hiddenEdgesLineWeight, lineWeightInfo, 
                                            item.curve[ii], pen);
                                    }
                                }
                            }
                            if (edgeDisplayOptions.ShowTangentEdges && item.hiddenTangent != null)
                            {
                                if (item.hiddenTangent.polyCount > 0)
                                {
                                    for (int ii = item.hiddenTangent.polyStart; ii < item.hiddenTangent.polyStart +
                                        item.hiddenTangent.polyCount; ++ii)
                                    {
                                        PrintPoly(this.projectPoly, this.plane, scene,
                                            SystemLineStyleId.SystemHiddenId, hiddenEdgesLineWeight, lineWeightInfo, 
                                            item.poly[ii], pen);
                                    }
                                }
                                if (item.hiddenTangent.curveCount > 0)
                                {
                                    for (int ii = item.hiddenTangent.curveStart; ii < item.hiddenTangent.curveStart +
                                        item.hiddenTangent.curveCount; ++ii)
                                    {
                                        PrintCurve(this.projectPoly, this.plane, scene,
                                            SystemLineStyleId.SystemHiddenId, hiddenEdgesLineWeight, lineWeightInfo, 
                                            item.curve[ii], pen);
                                    }
                                }
                            }
                            if (item.unfolded && GraphicsSceneContext.ShowFlatTangentEdges && 
                                item.hiddenFlatBend != null)
                            {
                                if (item.hiddenFlatBend.polyCount > 0)
                                {
                                    for (int ii = item.hiddenFlatBend.polyStart; ii < item.hiddenFlatBend.polyStart +
                                        item.hiddenFlatBend.polyCount; ++ii)
                                    {
                                        PrintPoly(this.projectPoly, this.plane, scene,
                                            SystemLineStyleId.SystemHiddenId, hiddenEdgesLineWeight, lineWeightInfo, 
                                            item.poly[ii], pen);
                                    }
                                }
                                if (item.hiddenFlatBend.curveCount > 0)
                                {
                                    for (int ii = item.hiddenFlatBend.curveStart; ii < item.hiddenFlatBend.curveStart +
                                        item.hiddenFlatBend.curveCount; ++ii)
                                    {
                                        PrintCurve(this.projectPoly, this.plane, scene,
                                            SystemLineStyleId.SystemHiddenId, hiddenEdgesLineWeight, lineWeightInfo, 
                                            item.curve[ii], pen);
                                    }
                                }
                            }
                        }
                    }
                }
                // Second printer loop: clipped edges first, then visible edges, per item.
                foreach (var item in this.renderItems)
                {
                    // Clipped edges need regular edges enabled; three pens are made so the
                    // clipping weight can pick one.
                    if (edgeDisplayOptions.ShowRegularEdges && item.detailViewClippedEdges != null)
                    {
                        Color color = this.ClipEdgesColor;
                        using (Pen pen1 = new Pen(color, thinLineWeight), pen2 = new Pen(color, thickLineWeight),
                            pen3 = new Pen(color, mediumLineWeight))
                        {
                            pen1.StartCap = pen1.EndCap = LineCap.Round;
                            pen2.StartCap = pen2.EndCap = LineCap.Round;
                            pen3.StartCap = pen3.EndCap = LineCap.Round;
                            Pen tPen = pen1;
                            if (partialClippingLineWeight == DefaultLineWeightUsed.Thin)
                            {
                                tPen = pen1;
                            }
                            else if (partialClippingLineWeight == DefaultLineWeightUsed.Medium)
                            {
                                tPen = pen3;
                            }
                            else if (partialClippingLineWeight == DefaultLineWeightUsed.Thick)
                            {
                                tPen = pen2;
                            }
                            // With a solid clipping style, the context-wide PartialClippingCurves
                            // are printed instead of the item's own clipped range.
                            if (this.detailViewClippedEdgesLineStyle == SystemLineStyleId.SystemSolidId)
                            {
                                foreach (var poly in this.PartialClippingCurves)
                                {
                                    PrintCurve(this.projectPoly, this.plane, scene,
                                        this.detailViewClippedEdgesLineStyle,
                                        partialClippingLineWeight, lineWeightInfo, 
                                        poly, tPen);
                                }
                            }
                            else
                            {
                                // Other styles print the item's own clipped polylines and curves
                                // in that style.
                                if (item.detailViewClippedEdges.polyCount > 0)
                                {
                                    for (int ii = item.detailViewClippedEdges.polyStart;
                                        ii < item.detailViewClippedEdges.polyStart + item.detailViewClippedEdges.polyCount; ++ii)
                                    {
                                        PrintPoly(this.projectPoly, this.plane, scene,
                                            this.detailViewClippedEdgesLineStyle,
                                            partialClippingLineWeight, lineWeightInfo, 
                                            item.poly[ii], tPen);
                                    }
                                }
                                if (item.detailViewClippedEdges.curveCount > 0)
                                {
                                    for (int ii = item.detailViewClippedEdges.curveStart;
                                        ii < item.detailViewClippedEdges.curveStart + item.detailViewClippedEdges.curveCount; ++ii)
                                    {
                                        PrintCurve(this.projectPoly, this.plane, scene,
                                            this.detailViewClippedEdgesLineStyle,
                                            partialClippingLineWeight, lineWeightInfo, 
                                            item.curve[ii], tPen);
                                    }
                                }
                            }
                        }
                    }

                    // With the clipped-edges filter nothing else is printed.
                    if (clippingEdges)
                    {
                        continue;
                    }
                    // Pens for the body colour: pen1 thin, pen2 thick, pen3 medium.
                    Color rendColor = GraphicsScene.GetWireColor(255, renderList.visibleBodyItems[item.index]);
                    using (Pen pen1 = new Pen(rendColor, thinLineWeight),
                        pen2 = new Pen(rendColor, thickLineWeight), pen3 = new Pen(rendColor, mediumLineWeight))
                    {
                        pen1.StartCap = pen1.EndCap = LineCap.Round;
                        pen2.StartCap = pen2.EndCap = LineCap.Round;
                        pen3.StartCap = pen3.EndCap = LineCap.Round;
                        // Visible thin sets always use the thin pen, solid style.
                        if (edgeDisplayOptions.ShowRegularEdges && item.visibleThinRegular != null)
                        {
                            if (item.visibleThinRegular.polyCount > 0)
                            {
                                for (int ii = item.visibleThinRegular.polyStart; ii < item.visibleThinRegular.polyStart +
                                        item.visibleThinRegular.polyCount; ++ii)
                                {
                                    PrintPoly(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.poly[ii], pen1);
                                }
                            }
                            if (item.visibleThinRegular.curveCount > 0)
                            {
                                for (int ii = item.visibleThinRegular.curveStart; ii < item.visibleThinRegular.curveStart +
                                        item.visibleThinRegular.curveCount; ++ii)
                                {
                                    PrintCurve(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.curve[ii], pen1);
                                }
                            }
                        }
                      
                        if (edgeDisplayOptions.ShowLaminarEdges && item.visibleThinLaminar != null)
                        {
                            if (item.visibleThinLaminar.polyCount > 0)
                            {
                                for (int ii = item.visibleThinLaminar.polyStart; ii < item.visibleThinLaminar.polyStart +
                                        item.visibleThinLaminar.polyCount; ++ii)
                                {
                                    PrintPoly(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.poly[ii], pen1);
                                }
                            }
                            if (item.visibleThinLaminar.curveCount > 0)
                            {
                                for (int ii = item.visibleThinLaminar.curveStart; ii < item.visibleThinLaminar.curveStart +
                                        item.visibleThinLaminar.curveCount; ++ii)
                                {
                                    PrintCurve(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.curve[ii], pen1);
                                }
                            }
                        }
                        if (edgeDisplayOptions.ShowSilhouetteEdges && item.visibleThinSilhouette != null)
                        {
                            if (item.visibleThinSilhouette.polyCount > 0)
                            {
                                for (int ii = item.visibleThinSilhouette.polyStart; ii < item.visibleThinSilhouette.polyStart +
                                        item.visibleThinSilhouette.polyCount; ++ii)
                                {
                                    PrintPoly(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.poly[ii], pen1);
                                }
                            }
                            if (item.visibleThinSilhouette.curveCount > 0)
                            {
                                for (int ii = item.visibleThinSilhouette.curveStart; ii < item.visibleThinSilhouette.curveStart +
                                        item.visibleThinSilhouette.curveCount; ++ii)
                                {
                                    PrintCurve(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.curve[ii], pen1);
                                }
                            }
                        }
                        // For unfolded bodies, thin tangents are gated by the flat-tangent option,
                        // as in the device path.
                        if (item.unfolded)
                        {
                            if (GraphicsSceneContext.ShowFlatTangentEdges && item.visibleThinTangent != null)
                            {
                                if (item.visibleThinTangent.polyCount > 0)
                                {
                                    for (int ii = item.visibleThinTangent.polyStart; ii < item.visibleThinTangent.polyStart +
                                        item.visibleThinTangent.polyCount; ++ii)
                                    {
                                        PrintPoly(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                            DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                            item.poly[ii], pen1);
                                    }
                                }
                                if (item.visibleThinTangent.curveCount > 0)
                                {
                                    for (int ii = item.visibleThinTangent.curveStart; ii < item.visibleThinTangent.curveStart +
                                        item.visibleThinTangent.curveCount; ++ii)
                                    {
                                        PrintCurve(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                            DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                            item.curve[ii], pen1);
                                    }
                                }
                            }
                        }
                        else if (edgeDisplayOptions.ShowTangentEdges && item.visibleThinTangent != null)
                        {
                            if (item.visibleThinTangent.polyCount > 0)
                            {
                                for (int ii = item.visibleThinTangent.polyStart; ii < item.visibleThinTangent.polyStart +
                                        item.visibleThinTangent.polyCount; ++ii)
                                {
                                    PrintPoly(this.projectPoly, this.plane, scene,
                                        SystemLineStyleId.SystemSolidId, DefaultLineWeightUsed.Thick, 
                                        lineWeightInfo, item.poly[ii], pen1);
                                }
                            }
                            if (item.visibleThinTangent.curveCount > 0)
                            {
                                for (int ii = item.visibleThinTangent.curveStart; ii < item.visibleThinTangent.curveStart +
                                        item.visibleThinTangent.curveCount; ++ii)
                                {
                                    PrintCurve(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.curve[ii], pen1);
                                }
                            }
                        }


                        // The other visible sets use the pen for visibleEdgesLineWeight; thick is
                        // the fallback.
                        Pen rPen = pen2;
                        if (visibleEdgesLineWeight == DefaultLineWeightUsed.Thin)
                        {
                            rPen = pen1;
                        }
                        else if (visibleEdgesLineWeight == DefaultLineWeightUsed.Medium)
                        {
                            rPen = pen3;
                        }
                        if (edgeDisplayOptions.ShowRegularEdges && item.visibleRegular != null)
                        {
                            if (item.visibleRegular.polyCount > 0)
                            {
                                for (int ii = item.visibleRegular.polyStart; ii < item.visibleRegular.polyStart +
                                        item.visibleRegular.polyCount; ++ii)
                                {
                                    PrintPoly(this.projectPoly, this.plane, scene,
                                        SystemLineStyleId.SystemSolidId, DefaultLineWeightUsed.Thick, 
                                        lineWeightInfo, item.poly[ii], rPen);
                                }
                            }
                            if (item.visibleRegular.curveCount > 0)
                            {
                                for (int ii = item.visibleRegular.curveStart; ii < item.visibleRegular.curveStart +
                                        item.visibleRegular.curveCount; ++ii)
                                {
                                    PrintCurve(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.curve[ii], rPen);
                                }
                            }
                        }
                       
                        if (edgeDisplayOptions.ShowLaminarEdges && item.visibleLaminar != null)
                        {
                            if (item.visibleLaminar.polyCount > 0)
                            {
                                for (int ii = item.visibleLaminar.polyStart; ii < item.visibleLaminar.polyStart +
                                        item.visibleLaminar.polyCount; ++ii)
                                {
                                    PrintPoly(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.poly[ii], rPen);
                                }
                            }
                            if (item.visibleLaminar.curveCount > 0)
                            {
                                for (int ii = item.visibleLaminar.curveStart; ii < item.visibleLaminar.curveStart +
                                        item.visibleLaminar.curveCount; ++ii)
                                {
                                    PrintCurve(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.curve[ii], rPen);
                                }
                            }
                        }
                        if (edgeDisplayOptions.ShowSilhouetteEdges && item.visibleSilhouette != null)
                        {
                            if (item.visibleSilhouette.polyCount > 0)
                            {
                                for (int ii = item.visibleSilhouette.polyStart; ii < item.visibleSilhouette.polyStart +
                                        item.visibleSilhouette.polyCount; ++ii)
                                {
                                    PrintPoly(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.poly[ii], rPen);
                                }
                            }
                            if (item.visibleSilhouette.curveCount > 0)
                            {
                                for (int ii = item.visibleSilhouette.curveStart; ii < item.visibleSilhouette.curveStart +
                                        item.visibleSilhouette.curveCount; ++ii)
                                {
                                    PrintCurve(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.curve[ii], rPen);
                                }
                            }
                        }
                        if (edgeDisplayOptions.ShowTangentEdges && item.visibleTangent != null)
                        {
                            if (item.visibleTangent.polyCount > 0)
                            {
                                for (int ii = item.visibleTangent.polyStart; ii < item.visibleTangent.polyStart +
                                        item.visibleTangent.polyCount; ++ii)
                                {
                                    PrintPoly(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.poly[ii], rPen);
                                }
                            }
                            if (item.visibleTangent.curveCount > 0)
                            {
                                for (int ii = item.visibleTangent.curveStart; ii < item.visibleTangent.curveStart +
                                        item.visibleTangent.curveCount; ++ii)
                                {
                                    PrintCurve(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.curve[ii], rPen);
                                }
                            }
                        }
                        // Flat bends only for unfolded bodies with flat tangent edges enabled.
                        if (item.unfolded && GraphicsSceneContext.ShowFlatTangentEdges && item.visibleFlatBend != null)
                        {
                            if (item.visibleFlatBend.polyCount > 0)
                            {
                                for (int ii = item.visibleFlatBend.polyStart; ii < item.visibleFlatBend.polyStart +
                                    item.visibleFlatBend.polyCount; ++ii)
                                {
                                    PrintPoly(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.poly[ii], rPen);
                                }
                            }
                            if (item.visibleFlatBend.curveCount > 0)
                            {
                                for (int ii = item.visibleFlatBend.curveStart; ii < item.visibleFlatBend.curveStart +
                                    item.visibleFlatBend.curveCount; ++ii)
                                {
                                    PrintCurve(this.projectPoly, this.plane, scene, SystemLineStyleId.SystemSolidId, 
                                        DefaultLineWeightUsed.Thick, lineWeightInfo, 
                                        item.curve[ii], rPen);
                                }
                            }
                        }
                    }
                }
            }

            // Matches the push made before either output path.
            if (pushedTransform)
            {
                scene.PopTransform();
            }
        }
        /// <summary>
        /// Sets the device line colour for the following draw calls.
        /// </summary>
        void SetWireColor(Color color)
        {
            Gx.Device.SetLineColor(ColorValue.FromColor(color));
        }
        /// <summary>
        /// Unwraps the rendering curve and prints its trimmed curve.
        /// </summary>
        public static void PrintCurve(bool projectOnPlane, IPlane plane, GraphicsScene scene,
            SystemLineStyleId linestyleId, DefaultLineWeightUsed currentLineWeight, LineWeightInfo lineWeightInfo, 
            IRenderingCurve curve, 
            Pen pen)
        {
            PrintCurve(projectOnPlane, plane, scene, linestyleId, currentLineWeight, lineWeightInfo, curve.Curve, pen);
        }

        /// <summary>
        /// Clips a curve against clipBody before printing. The curve is moved into body space by
        /// trans, intersected with the body, and each piece is mapped back by the inverse. A null
        /// clip body prints the whole curve; an empty intersection prints nothing.
        /// </summary>
        public static void PrintCurve(bool projectOnPlane, IPlane plane, ISolidBody clipBody, Matrix trans, GraphicsScene scene,
            SystemLineStyleId linestyleId, 
            DefaultLineWeightUsed currentLineWeight, LineWeightInfo lineWeightInfo, 
            IRenderingCurve curve, 
            Pen pen)
        {
            ITrimmedCurve tc = curve.Curve;
            if (clipBody == null)
            {
                PrintCurve(projectOnPlane, plane, scene, linestyleId, currentLineWeight, lineWeightInfo, tc, pen);
                return;
            }
            if(tc == null)
            {
                return;
            }
            // The inverse is only computed for a non-identity transform, and only then are pieces
            // mapped back.
            Matrix inverseTrans = Matrix.Identity;
            bool identityTrans = trans.IsIdentity;
            if(!identityTrans)
            {
                inverseTrans = trans.Inverse;
            }
            ICollection<ITrimmedCurve> intTcc = clipBody.IntersectCurve(identityTrans ? tc : TrimmedCurve.Create(tc, trans));
            if (intTcc != null && intTcc.Count > 0)
            {
                foreach (ITrimmedCurve trimC in intTcc)
                {
                    ITrimmedCurve tc2 = trimC;
                    if(!identityTrans)
                    {
                        tc2 = TrimmedCurve.Create(trimC, inverseTrans);
                    }
                    PrintCurve(projectOnPlane, plane, scene, linestyleId, currentLineWeight, lineWeightInfo, tc2, pen);
                }
            }

        }

        /// <summary>
        /// Tessellates the curve at midterm graphics accuracy and prints it as a curve polyline.
        /// </summary>
        public static void PrintCurve(bool projectOnPlane, IPlane plane, GraphicsScene scene,
            SystemLineStyleId linestyleId, DefaultLineWeightUsed currentLineWeight, LineWeightInfo lineWeightInfo, 
            ITrimmedCurve curve, Pen pen)
        {
            bool periodic = curve.Parameterization.IsPeriodic;
            if (periodic)
            {
                // Counts as periodic only when the trim covers the whole period, so a partial arc
                // of a circle is printed open.
                periodic = curve.Parameterization.Range.Span == curve.Interval.Span;
            }
            PrintPolyLine(scene, projectOnPlane, plane, 
                curve.GetPolyline(PolylineAccuracy.MidtermGraphicsRegular), 
                true, 
                periodic, 
                linestyleId, currentLineWeight, lineWeightInfo, pen);
        }

        /// <summary>
        /// Prints a stored polyline without clipping, marked as not a curve.
        /// </summary>
        internal static void PrintPoly(bool projectOnPlane, IPlane plane, GraphicsScene view,
            SystemLineStyleId linestyleId, DefaultLineWeightUsed currentLineWeight, LineWeightInfo lineWeightInfo, 
            IRenderingPoly poly, 
            Pen pen)
        {
            PrintPolyLine(view, projectOnPlane, plane, poly.Poly, false, false, 
                linestyleId, currentLineWeight, lineWeightInfo, pen);
        }

        /// <summary>
        /// Clips a polyline against a plane before printing. Points are moved by trans, cut with
        /// the plane's reversed normal through its origin, and each remaining piece is mapped back
        /// by the inverse transform. A null plane prints the polyline whole.
        /// </summary>
        internal static void PrintPoly(bool projectOnPlane, IPlane plane, GraphicsScene view, IPlane clipPlane, Matrix trans,
            SystemLineStyleId linestyleId, 
            DefaultLineWeightUsed currentLineWeight, LineWeightInfo lineWeightInfo, 
            IRenderingPoly poly, 
            Pen pen)
        {
            Point3D[] points = poly.Poly;
            if (clipPlane == null)
            {
                PrintPolyLine(view, projectOnPlane, plane, points, false, false, linestyleId,
                    currentLineWeight, lineWeightInfo, pen);
                return;
            }

            bool identityTrans = trans.IsIdentity;
            Matrix transInverse = Matrix.Identity;
            if (!identityTrans)
            {
                transInverse = trans.Inverse;
                // A transformed copy is made, so the stored polyline is not changed here.
                points = CollectionHelper.ToArray<Point3D, Point3D>(points, input => trans * input);
            }
            ICollection<Point3D[]> polyArrays = OblaLio.Geometry.Plane.IntersectPolyWithPlane(-clipPlane.DirZ, clipPlane.Origin, points, false);
            foreach (Point3D[] arrayPoint3D in polyArrays)
            {
                Point3D[] polyline = arrayPoint3D;
                if (!identityTrans)
                {
                    polyline = CollectionHelper.ToArray<Point3D, Point3D>(arrayPoint3D, input => transInverse * input);
                }
                PrintPolyLine(view, projectOnPlane, plane, polyline, false, false, linestyleId,
                    currentLineWeight, lineWeightInfo ,pen);
            }
        }

        /// <summary>
        /// Prints a polyline, first cutting it into dashes when a line style is given. With no
        /// style or a None style the points are drawn directly. Projection onto the plane writes
        /// the projected points back into the passed array.
        /// </summary>
        static void PrintPolyLine(GraphicsScene view, bool doProject, IPlane plane, Point3D[] points,
            bool curve, bool periodic, 
            SystemLineStyleId linestyleId, DefaultLineWeightUsed usedLineWeight, 
            LineWeightInfo lineWeightInfo, Pen pen)
        {
            // Null or empty input prints nothing.
            if (points == null || points.Length < 1)
            {
                return;
            }
            if (linestyleId == null || linestyleId.Type == SystemLineStyleId.SystemLineStyleType.None)
            {
                PrintPolyLine(view, points, curve, periodic, pen);
                return;
            }
            if (doProject)
            {
                for (int ii = 0; ii < points.Length; ++ii)
                {
                    points[ii] = plane.ProjectPoint(points[ii]).Point;
                }
            }
            // Dashes are made in the Z direction with the width for the chosen weight; each piece
            // is drawn separately.
            foreach (var po in LineStyle.GetLineChainsBasic(Direction.DirZ, linestyleId, points, true, lineWeightInfo.GetLineWeight(usedLineWeight), DashedLineEndType.None, null))
            {
                PrintPolyLine(view, po, curve, periodic, pen);
            }
        }

        /// <summary>
        /// Draws one point array with the pen after projecting it to the page. A polyline whose
        /// points are all equal prints nothing: [P,P,P] has two equal steps out of two, and a
        /// single point has zero out of zero.
        /// </summary>
        static void PrintPolyLine(GraphicsScene view, Point3D[] poly, bool curve, bool periodic, Pen pen)
        {
            if (poly == null)
                return;

            int cnt = 0;
            for (int ii = 0; ii < poly.Length - 1; ++ii)
            {
                if (poly[ii] == poly[ii + 1])
                {
                    cnt++;
                }
            }
            if (cnt == poly.Length - 1)
            { // No data
                return;
            }
            // With the option enabled, curves with more than two points may be drawn as a smooth
            // curve; when the scene does not handle it, the code falls through to straight lines.
            if (IncubatorOptions.PrintCurves && curve && poly.Length > 2 &&
               view.PrintPolyAsCurve(poly, periodic, pen))
            { // Cardinal and periodic do not play well together
                return;
            }
            PointF[] points = new PointF[poly.Length];
            for (int ii = 0; ii < poly.Length; ++ii)
            {
                Point3D vec = poly[ii];
                // Scene projection turns each model point into page coordinates; only X and Y are
                // kept.
                view.Project(ref vec);
                points[ii] = new PointF((float)vec.X, (float)vec.Y);
            }
            view.PrinterGraphics.DrawLines(pen, points);
        }

        /// <summary>
        /// Disposing is the same as DisposeRendering.
        /// </summary>
        public void Dispose()
        {
            this.DisposeRendering();
        }
        /// <summary>
        /// Drops the render list, the flat lists, the clipping curves and every item with its
        /// device buffers; IsEmpty is true afterwards.
        /// </summary>
        public void DisposeRendering()
        {
            this.renderList = null;
            this.polyList = null;
            this.curveList = null;
            this.partialClippingCurves = null;

            if (this.renderItems != null)
            {
                foreach (RenderItemHlr item in this.renderItems)
                {
                    item.Dispose();
                }
                // The list is cleared before the reference is dropped, so anyone still holding it
                // sees it empty.
                this.renderItems.Clear();
                this.renderItems = null;
            }
        }

        /// <summary>
        /// Releases only the device buffers of every item; Render rebuilds them from the packed
        /// arrays when it next finds dxVertex null.
        /// </summary>
        protected void DisposeDxRendering()
        {
            if (this.renderItems != null)
            {
                foreach (RenderItemHlr item in this.renderItems)
                {
                    item.DisposeDxRendering();
                }
            }
        }

        #region Scene Saving and Loading Code

        //---------------------------------------------------------------------------
        // Scene Saving and Loading Code
        //---------------------------------------------------------------------------

        public HiddenLineData GetHiddenLineData()
        {
            // Copies state and packed arrays into a data object for saving. Arrays are copied into
            // new lists, but the set, polyline, curve and snapshot objects are shared by
            // reference. Per item it records whether any set is visible, hidden or a detail
            // clipped set.
            HiddenLineData data = new HiddenLineData();
            data.renderingMode = this.renderingMode;
            data.qualityFlags = this.qualityFlags;
            data.modelTransform = this.modelTransform;
            data.viewTransform = this.viewTransform;
            data.plane = new Plane(this.plane);
            data.threadDisplayStandard = threadDisplayStandard;
            // Only the style type is saved; SetHiddenLineData maps it back to a system id.
            if (this.detailViewClippedEdgesLineStyle != null)
            {
                data.detailViewClippedEdgesLineStyle = this.detailViewClippedEdgesLineStyle.Type;
            }
            else
            {
                data.detailViewClippedEdgesLineStyle = null;
            }
            // The old boolean is always written as null, so loading uses
            // partialClippingLineWeight.
            data.useThinDetailViewClippedEdges = null;
            data.partialClippingLineWeight = this.partialClippingLineWeight;
            data.hiddenEdgesLineWeight = this.hiddenEdgesLineWeight;
            data.visibleEdgesLineWeight = this.visibleEdgesLineWeight;
            if (this.renderItems != null)
            {
                data.renderItems = new List<HiddenLineData.RenderItemHlrData>(this.renderItems.Count);
                foreach (RenderItemHlr item in this.renderItems)
                {
                    HiddenLineData.RenderItemHlrData itemData = new HiddenLineData.RenderItemHlrData();
                    itemData.index = item.index;
                    itemData.unfolded = item.unfolded;
                    // Items are assumed to have vertices and index arrays, which DoUpdate gives to
                    // every kept item.
                    itemData.vertex = new List<Point3D>(item.vertex.Length);
                    itemData.vertex.AddRange(item.vertex);
                    itemData.vertexIndex = new List<int>(item.vertexIndex.Length);
                    itemData.vertexIndex.AddRange(item.vertexIndex);
                    if (item.poly != null)
                    {
                        itemData.poly = new List<IRenderingPoly>(item.poly.Length);
                        itemData.poly.AddRange(item.poly);
                    }
                    if (item.curve != null)
                    {
                        itemData.curve = new List<IRenderingCurve>(item.curve.Length);
                        itemData.curve.AddRange(item.curve);
                    }
                    itemData.renderingSet = new List<WireRenderingSet>(item.renderingSet.Length);
                    itemData.renderingSet.AddRange(item.renderingSet);
                    // The flags come from bit masks on each set's visibility.
                    for (int ii = 0; ii < item.renderingSet.Length; ++ii)
                    {
                        if (((int)item.renderingSet[ii].visibility & WireRenderingSet.VisibleMask) != 0)
                        {
                            itemData.hasVisibleRendering = true;
                        }
                        if (((int)item.renderingSet[ii].visibility & WireRenderingSet.HiddenMask) != 0)
                        {
                            itemData.hasHiddenRendering = true;
                        }
                        if (((int)item.renderingSet[ii].visibility & WireRenderingSet.DetailViewMask) != 0)
                        {
                            itemData.hasDetailClippedEdgesRendering = true;
                        }
                    }
                    data.renderItems.Add(itemData);
                }
            }
            // The snapshot array is shared, so later rebuilds replace this context's array, not
            // the saved one.
            data.sceneItems = this.sceneItems;

            return data;
        }
        /// <summary>
        /// Restores saved state. Missing weights get defaults, and the saved legacy boolean for
        /// clipping width takes precedence. Each item is rebuilt from its saved sets in a fixed
        /// order, and the flat lists are refilled. The context ends invalid and not flagged for
        /// rebuild, so the next Update checks transforms and the snapshot and may keep the loaded
        /// geometry.
        /// </summary>
        public void SetHiddenLineData(HiddenLineData data)
        {
            this.renderingMode = data.renderingMode;
            this.qualityFlags = data.qualityFlags;
            this.threadDisplayStandard = data.threadDisplayStandard;
            // A missing style loads as the solid system style, not null.
            if (data.detailViewClippedEdgesLineStyle != null)
            {
                this.detailViewClippedEdgesLineStyle = SystemLineStyleId.GetSystemId(data.detailViewClippedEdgesLineStyle.Value);
            }
            else
            {
                this.detailViewClippedEdgesLineStyle = SystemLineStyleId.SystemSolidId;
            }
            // The legacy boolean maps true to Thin and false to Thick, overriding any saved
            // weight.
            if(data.useThinDetailViewClippedEdges != null)
            {
                if (data.useThinDetailViewClippedEdges.Value)
                {
                    this.partialClippingLineWeight = DefaultLineWeightUsed.Thin;
                }
                else
                {
                    this.partialClippingLineWeight = DefaultLineWeightUsed.Thick;
                }
            }
            else if(data.partialClippingLineWeight != null)
            {
                this.partialClippingLineWeight = (DefaultLineWeightUsed)data.partialClippingLineWeight.Value;
            }
            else
            {
                this.partialClippingLineWeight = DefaultLineWeightUsed.Thin;
            }
            
            // Same defaults as Render: hidden Thin, visible Thick.
            if (data.hiddenEdgesLineWeight != null)
            {
                this.hiddenEdgesLineWeight = (DefaultLineWeightUsed)data.hiddenEdgesLineWeight.Value;
            }
            else
            {
                this.hiddenEdgesLineWeight = DefaultLineWeightUsed.Thin;
            }
            if (data.visibleEdgesLineWeight != null)
            {
                this.visibleEdgesLineWeight = (DefaultLineWeightUsed)data.visibleEdgesLineWeight.Value;
            }
            else
            {
                this.visibleEdgesLineWeight = DefaultLineWeightUsed.Thick;
            }
            // Transforms and snapshot from the saved build, so the next Update compares against
            // them.
            this.modelTransform = data.modelTransform;
            this.viewTransform = data.viewTransform;
            this.plane = new Plane(data.plane);
            this.sceneItems = data.sceneItems;
            int vCnt = 0;
            int cCnt = 0;
            // Flat lists are sized from saved totals and filled item by item below.
            if (data.polyAllCnt > 0)
            {
                this.polyList = new HiddenLinePoly[data.polyAllCnt];
            }
            if (data.curveAllCnt > 0)
            {
                this.curveList = new HiddenLineCurve[data.curveAllCnt];
            }
            // Saved data without items leaves renderItems null, which Render treats as nothing to
            // draw.
            if (data.renderItems.Count > 0)
            {
                this.renderItems = new List<RenderItemHlr>(data.renderItems.Count);
                foreach (HiddenLineData.RenderItemHlrData itemData in data.renderItems)
                {
                    int index = 0;
                    WireRenderingSet set;
                    // Running start, passed through each present set in turn by UpdateStart.
                    WireRenderingRun StartRun = new WireRenderingRun();
                    RenderItemHlr item = new RenderItemHlr(itemData.index, itemData.unfolded);
                    // Set and run arrays are sized from the saved set count; device buffers are
                    // built later in Render.
                    item.renderingSet = new WireRenderingSet[itemData.renderingSetCount];
                    item.dxRange = new RenderingRun[itemData.renderingSetCount];
                    // Empty saved lists leave the arrays null.
                    if (itemData.vertex.Count > 0)
                    {
                        item.vertex = itemData.vertex.ToArray();
                    }
                    if (itemData.vertexIndex.Count > 0)
                    {
                        item.vertexIndex = itemData.vertexIndex.ToArray();
                    }
                    if (itemData.poly.Count > 0)
                    {
                        item.poly = itemData.poly.ToArray();
                    }
                    if (itemData.curve.Count > 0)
                    {
                        item.curve = itemData.curve.ToArray();
                    }
                    // Sets are restored in a fixed order, visible, then visible thin, then hidden,
                    // then clipped. The first present set only updates the running start; later
                    // sets first take it and then update it.
                    if (itemData.visibleRegular != null)
                    {
                        item.visibleRegular = set = itemData.visibleRegular;
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.visibleLaminar != null)
                    {
                        item.visibleLaminar = set = itemData.visibleLaminar;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.visibleTangent != null)
                    {
                        item.visibleTangent = set = itemData.visibleTangent;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.visibleFlatBend != null)
                    {
                        item.visibleFlatBend = set = itemData.visibleFlatBend;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.visibleSilhouette != null)
                    {
                        item.visibleSilhouette = set = itemData.visibleSilhouette;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.visibleThinRegular != null)
                    {
                        item.visibleThinRegular = set = itemData.visibleThinRegular;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.visibleThinLaminar != null)
                    {
                        item.visibleThinLaminar = set = itemData.visibleThinLaminar;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.visibleThinTangent != null)
                    {
                        item.visibleThinTangent = set = itemData.visibleThinTangent;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.visibleThinFlatBend != null)
                    {
                        item.visibleThinFlatBend = set = itemData.visibleThinFlatBend;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.visibleThinSilhouette != null)
                    {
                        item.visibleThinSilhouette = set = itemData.visibleThinSilhouette;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.hiddenRegular != null)
                    {
                        item.hiddenRegular = set = itemData.hiddenRegular;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.hiddenLaminar != null)
                    {
                        item.hiddenLaminar = set = itemData.hiddenLaminar;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.hiddenTangent != null)
                    {
                        item.hiddenTangent = set = itemData.hiddenTangent;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.hiddenFlatBend != null)
                    {
                        item.hiddenFlatBend = set = itemData.hiddenFlatBend;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    if (itemData.hiddenSilhouette != null)
                    {
                        item.hiddenSilhouette = set = itemData.hiddenSilhouette;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    // Clipped edges come last, as the last present set.
                    if (itemData.detailViewClippedEdges != null)
                    {
                        item.detailViewClippedEdges = set = itemData.detailViewClippedEdges;
                        set.UpdateStart(StartRun);
                        StartRun.UpdateStart(set);
                        item.renderingSet[index++] = set;
                    }
                    // Items are added in saved order, and their polylines and curves are appended
                    // to the flat lists in the same order.
                    this.renderItems.Add(item);
                    // Saved polylines are cast back to HiddenLinePoly to fill the flat list.
                    if (item.poly != null)
                    {
                        foreach (HiddenLinePoly po in item.poly)
                        {
                            this.polyList[vCnt++] = po;
                        }
                    }
                    if (item.curve != null)
                    {
                        foreach (HiddenLineCurve cu in item.curve)
                        {
                            this.curveList[cCnt++] = cu;
                        }
                    }
                }
            }
            // Marked invalid but not flagged for rebuild, so Update decides by comparing
            // transforms and the snapshot.
            this.isValid = false;
            this.buildHiddenLine = false;
        }
        #endregion Scene Saving and Loading Code

        /// <summary>
        /// Collects the exact curves of the visible sets of the first item whose body's nominal
        /// body is nomBody. Only that item is used. An item without curves, or no match, gives an
        /// empty list, and no render list gives the shared empty collection.
        /// </summary>
        public System.Collections.Generic.ICollection<ITrimmedCurve> GetVisibleCurves(INominalBody nomBody)
        {
            if (renderList == null || this.renderItems == null)
            {
                return EmptyCollection<ITrimmedCurve>.Default;
            }
            ICollection<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            foreach (RenderItemHlr item in this.renderItems)
            {
                int index = item.index;
                // Items map to the render list through their index, so a matching body is found
                // through its evaluated nominal body.
                if (renderList.visibleBodyItems[index].eval.nominalBody == nomBody)
                {
                    // The search stops here: an item without curves contributes nothing, and later
                    // items are not checked.
                    if (item.curve == null)
                    {
                        break;
                    }
                    foreach (WireRenderingSet set in item.renderingSet)
                    {
                        // Only sets with a visible bit contribute; hidden and clipped sets are
                        // skipped.
                        if (((int)set.visibility & WireRenderingSet.VisibleMask) != 0)
                        {
                            for (int ii = 0; ii < set.curveCount; ++ii)
                            {
                                // Each set's curves are the range starting at its curveStart in
                                // the item's curve array.
                                curves.Add(item.curve[ii + set.curveStart].Curve);
                            }
                        }
                    }
                    // Stops after the first matching item.
                    break;
                }
            }
            return curves;
        }
    }
}
