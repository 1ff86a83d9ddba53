/*
 * Gathers the display graphics of physics conditions and places the on-screen size legend.
 * GetGraphics walks a condition's evaluations and groups them into one PhysicsGxItem per part,
 * using EvalState as the state shared by its helpers. Bodies, faces and edges reuse renderings
 * from the body display, and datums add plane displays. Sketch curves and bolts are tessellated
 * into polylines, counted in a first pass, then written in a second pass into one line-list vertex
 * buffer, with each item keeping its range. The size-legend members size the legend from the
 * minimum feature size and keep it snapped to a viewport edge or at a stored fraction of the
 * viewport.
 */
using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Drawing;
using PointF = System.Drawing.PointF;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable,
                                          IHasVisualOverrideProvider,
                                          IGraphics,
                                          IHasCursorRay,
                                          ICustomSelection,
                                          WpfInterop,
                                          INotifyDisposed
    {
        /// <summary>
        /// Working state threaded by ref through the ProcEval helpers; as a struct it must be
        /// passed by ref, or the updates to lineCnt and item would be lost on return.
        /// </summary>
        struct EvalState
        {
            /// <summary>
            /// Output list that receives each new item once, in the order its part is first met.
            /// </summary>
            public List<PhysicsGxItem> itemList;
            /// <summary>
            /// Scene passed to the datum planes when their extent is checked.
            /// </summary>
            public GraphicsScene scene;
            /// <summary>
            /// First a running total of the line-list vertices still to write, then reused as the
            /// write cursor into the vertex array.
            /// </summary>
            public int lineCnt;
            /// <summary>
            /// Lookup that keeps one item per part across all evaluations of a call.
            /// </summary>
            public Dictionary<IPart, PhysicsGxItem> parts;
            /// <summary>
            /// Part of the evaluation being processed; set before each ProcEvalPart call.
            /// </summary>
            public IPart part;
            /// <summary>
            /// Item for the current part, set by ProcEvalPart.
            /// </summary>
            public PhysicsGxItem item;
        }

        /// <summary>
        /// The curve polylines of one part item, visible (v) and hidden (h), gathered before they
        /// are written into the shared line buffer.
        /// </summary>
        class PartCurves
        {
            /// <summary>
            /// Each entry is one evaluation's chains, wrapped in a one-element collection by
            /// ProcEvalChains.
            /// </summary>
            public List<ICollection<ICollection<Point3D[]>>> vPoly;
            public List<ICollection<ICollection<Point3D[]>>> hPoly;
        }

        /// <summary>
        /// Makes t.item the item of t.part, creating and listing it the first time the part is
        /// seen. The renderings are the master's, so an item carries the part occurrence's
        /// transform from its master, left null when it is the identity.
        /// </summary>
        static void ProcEvalPart(ref EvalState t)
        {
            // A part met again reuses its item, so all of its evaluations merge into one draw
            // item.
            if (!t.parts.TryGetValue(t.part, out t.item))
            {
                t.item = new PhysicsGxItem();
                // Only parts that are transform occurrences carry a transform; for any other part,
                // trans stays null.
                OblaLio.Geometry.Matrix trans = (t.part as ITransformOcc)?.TransformFromMaster;
                if (trans != null && !trans.IsIdentity)
                    t.item.trans = trans;
                t.parts.Add(t.part, t.item);
                t.itemList.Add(t.item);
            }
        }

        /// <summary>
        /// Adds the polyline of the master curve (it is drawn under the part item's transform).
        /// </summary>
        static void ProcEvalCurve(ISketchCurve curve, List<ICollection<ICollection<Point3D[]>>> polys, ref EvalState t)
        {
            // The trimmed curve of the master can be null, and then the curve adds no lines.
            ITrimmedCurve shape = Occurrence.GetMaster(curve).TrimmedCurve;
            if (shape != null)
                ProcEvalChains(new Point3D[][] { shape.GetPolyline(GraphicsSceneContext.TessellationQuality) }, polys, ref t);
        }

        /// <summary>
        /// Adds the master bolt's axis, from head to tail, and the curves of its head and tail
        /// edge loops.
        /// </summary>
        static void ProcEvalBolt(IBolt bolt, List<ICollection<ICollection<Point3D[]>>> polys, ref EvalState t)
        {
            IBolt master = Occurrence.GetMaster(bolt);
            // The first chain is the two-point axis segment, which counts as 2 vertices in
            // ProcEvalChains.
            var chains = new List<Point3D[]> { new Point3D[] { master.Head, master.Tail } };
            // A missing head or tail loop is skipped, and segments without a trimmed curve add
            // nothing.
            foreach (var loop in new[] { master.HeadEdgeLoop, master.TailEdgeLoop })
            {
                if (loop == null)
                    continue;
                foreach (ISegment segment in loop)
                {
                    if (segment.TryGetTrimmedCurve(out ITrimmedCurve trimmedCurve))
                        chains.Add(trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality));
                }
            }
            ProcEvalChains(chains, polys, ref t);
        }

        /// <summary>
        /// Adds one evaluation's chains and counts their vertices in t.lineCnt: the line buffer
        /// is a line list, two vertices a segment. Chains of fewer than two points add nothing.
        /// </summary>
        static void ProcEvalChains(ICollection<Point3D[]> chains, List<ICollection<ICollection<Point3D[]>>> polys, ref EvalState t)
        {
            // Counts what ProcEvalCurveLines will later write: a chain of n points becomes n−1
            // segments, 2·(n−1) vertices, e.g. 4 points give 6; null or one-point chains give 0
            // there too, so both passes agree.
            int count = 0;
            foreach (Point3D[] chain in chains)
            {
                if (chain != null && chain.Length > 1)
                    count += 2 * (chain.Length - 1);
            }
            if (count == 0)
                return;
            // The whole collection is kept, short or null chains included, because the writer
            // skips them the same way.
            polys.Add(new ICollection<Point3D[]>[] { chains });
            t.lineCnt += count;
        }

        /// <summary>
        /// Writes the chains of one evaluation into tmp as line-list vertices from t.lineCnt on,
        /// moving t.lineCnt past them.
        /// </summary>
        static void ProcEvalCurveLines(ICollection<ICollection<Point3D[]>> p, ref EvalState t, ref CustomVertex.PositionOnly[] tmp)
        {
            foreach (ICollection<Point3D[]> chains in p)
            {
                foreach (Point3D[] chain in chains)
                {
                    // Null chains are skipped and one-point chains give no pair, matching the zero
                    // count made for them earlier.
                    if (chain == null)
                        continue;
                    for (int i = 1; i < chain.Length; i++)
                    {
                        // Each segment is written as both endpoints, so inner points of a chain
                        // appear twice in the buffer.
                        tmp[t.lineCnt++] = new CustomVertex.PositionOnly(chain[i - 1]);
                        tmp[t.lineCnt++] = new CustomVertex.PositionOnly(chain[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Two passes build the output: the loop fills itemList and counts curve vertices, then one
        /// array of that size is filled per item and turned into gx.lines. faceSet and edgeSet are
        /// shared sets, so a face or edge already in them, from this call or an earlier one using
        /// the same sets, is not added again; hiddenFaces may be null.
        /// </summary>
        static unsafe void GetGraphics(GraphicsScene scene, PcGraphics gx, IEnumerable<IEvaluation> evals, HashSet<INominalFace> faceSet, HashSet<INominalEdge> edgeSet, Dictionary<INominalBody, HashSet<INominalFace>> hiddenFaces, List<PhysicsGxItem> itemList)
        {
            var t = new EvalState
            {
                itemList = itemList,
                scene = scene,
                lineCnt = 0,
                parts = new Dictionary<IPart, PhysicsGxItem>()
            };
            bool visibility;
            INominalBody body;
            INominalEdge nomEdge;
            IEnumerable<INominalFace> faces;
            var partCurvesDict = new Dictionary<PhysicsGxItem, PartCurves>();
            // Bodies, faces and edges fall through to the shared rendering code after the chain;
            // curves, bolts, datums and any other evaluation end with continue.
            foreach (var item in evals)
            {
                if (item is INominalBody nomBody)
                {
                    nomEdge = null;
                    faces = GetFaces(nomBody);
                    body = nomBody;
                    visibility = nomBody.IsVisible(null);
                    t.part = nomBody.Parent;
                }
                else if (item is INominalFace face)
                {
                    nomEdge = null;
                    faces = GetFaces(face);
                    body = face.Parent;
                    // A face listed in hiddenFaces for its body is hidden even if the body is
                    // visible; otherwise the face takes its body's visibility.
                    if (hiddenFaces != null && hiddenFaces.TryGetValue(face.Parent, out var hf) && hf.Contains(face))
                        visibility = false;
                    else
                        visibility = body.IsVisible(null);
                    t.part = body.Parent;
                }
                else if (item is INominalEdge edge)
                {
                    nomEdge = edge;
                    body = edge.Parent;
                    faces = null;
                    visibility = body.IsVisible(null);
                    t.part = body.Parent;
                }
                else if (item is ISketchCurve curve)
                {
                    visibility = curve.IsVisible(null);
                    // The sketch's parent is cast to IPart, and curves whose grandparent is some
                    // other kind get a null part.
                    t.part = curve.Parent.Parent as IPart;
                    ProcEvalPart(ref t);
                    // PartCurves is created lazily, so only items that hold curves or bolts take
                    // part in the line-buffer pass.
                    if (!partCurvesDict.TryGetValue(t.item, out var pc))
                        partCurvesDict.Add(t.item, pc = new PartCurves { vPoly = new List<ICollection<ICollection<Point3D[]>>>(), hPoly = new List<ICollection<ICollection<Point3D[]>>>() });
                    ProcEvalCurve(curve, visibility ? pc.vPoly : pc.hPoly, ref t);
                    continue;
                }
                else if (item is IBolt bolt)
                {
                    visibility = bolt.IsVisible(null);
                    t.part = bolt.Parent;
                    ProcEvalPart(ref t);
                    if (!partCurvesDict.TryGetValue(t.item, out var pc))
                        partCurvesDict.Add(t.item, pc = new PartCurves { vPoly = new List<ICollection<ICollection<Point3D[]>>>(), hPoly = new List<ICollection<ICollection<Point3D[]>>>() });
                    ProcEvalBolt(bolt, visibility ? pc.vPoly : pc.hPoly, ref t);
                    continue;
                }
                else if (item is IDatum datum)
                {
                    // A datum without a plane display, or with an empty extent in this scene, is
                    // dropped before any item is made for its part.
                    var plane = GraphicsSceneContext.DemandDatumPlaneDisplay(datum);
                    if (plane == null)
                        continue;
                    if (plane.GetExtent(t.scene).IsEmpty)
                        continue;
                    visibility = datum.IsVisible(null);
                    t.part = datum.Parent as IPart;
                    ProcEvalPart(ref t);
                    if (visibility)
                    {
                        // The state flag is set only when the list is first created, since later
                        // planes just join that list.
                        if (t.item.vDisplays == null)
                        {
                            t.item.vDisplays = new List<DatumPlaneDisplay>();
                            t.item.state |= PhysGxState.vPlane;
                        }
                        t.item.vDisplays.Add(plane);
                    }
                    else
                    {
                        if (t.item.hDisplays == null)
                        {
                            t.item.hDisplays = new List<DatumPlaneDisplay>();
                            t.item.state |= PhysGxState.hPlane;
                        }
                        t.item.hDisplays.Add(plane);
                    }
                    continue;
                }
                else
                {
                    continue;
                }
                // Reached only for bodies, faces and edges, which have set body, faces, nomEdge
                // and visibility above.
                ProcEvalPart(ref t);
                // A body without an actual display adds nothing, though its item has still been
                // created and listed.
                if (GraphicsSceneContext.TryGetActualBodyDisplay(body, out var bodyDisplay))
                {
                    bodyDisplay.EnsureGraphics();
                    // The first body display seen for a part supplies the item's part display;
                    // later ones leave it.
                    if (t.item.partDisplay == null)
                        t.item.partDisplay = bodyDisplay.partDisplay;
                    // A display without per-edge info uses an empty map, so every edge lookup
                    // below simply misses.
                    var edgesInfo = bodyDisplay.perEdgeInfo != null ? (bodyDisplay.perEdgeInfo) : Collections.EmptyDictionary<int, EdgeInfo>.Default;
                    if (faces != null)
                    {
                        foreach (var face in faces)
                        {

                            // Face renderings and edge runs are keyed by the master's modeler face
                            // and edge, because the body display holds master geometry.
                            if (faceSet.Add(face))
                            {
                                var master = ((IDesignFace)Occurrence.GetMaster(face)).ModelerFace;
                                if (bodyDisplay.perFaceInfo.TryGetValue(master, out var faceInfo))
                                {
                                    var faceRendering = ((FaceInfoInternal)faceInfo).FaceRendering;
                                    if (faceRendering != null)
                                    {
                                        if (visibility)
                                        {
                                            if (t.item.vFaces == null)
                                                t.item.vFaces = new List<MeshRenderingRun>();
                                            t.item.vFaces.AddRange(faceRendering);
                                            t.item.state |= PhysGxState.vFace;
                                        }
                                        else
                                        {
                                            if (t.item.hFaces == null)
                                                t.item.hFaces = new List<MeshRenderingRun>();
                                            t.item.hFaces.AddRange(faceRendering);
                                            t.item.state |= PhysGxState.hFace;
                                        }
                                    }
                                }
                                // A face's edges are collected with it, deduplicated through
                                // edgeSet and given the face's visibility.
                                foreach (var faceEdge in face.Edges)
                                {
                                    if (edgeSet.Add(faceEdge))
                                    {
                                        var m2 = ((IDesignEdge)Occurrence.GetMaster(faceEdge)).ModelerEdge;
                                        if (edgesInfo.TryGetValue(m2.Key.Value, out var edgeInfo))
                                        {
                                            if (visibility)
                                            {
                                                if (t.item.vEdges == null)
                                                    t.item.vEdges = new List<RenderingRun>();
                                                t.item.vEdges.Add(edgeInfo.renderingRun);
                                                t.item.state |= PhysGxState.vEdge;
                                            }
                                            else
                                            {
                                                if (t.item.hEdges == null)
                                                    t.item.hEdges = new List<RenderingRun>();
                                                t.item.hEdges.Add(edgeInfo.renderingRun);
                                                t.item.state |= PhysGxState.hEdge;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Here faces is null, so the evaluation was an edge, and only that edge is
                        // looked up.
                        if (edgeSet.Add(nomEdge))
                        {
                            var m3 = ((IDesignEdge)Occurrence.GetMaster(nomEdge)).ModelerEdge;
                            if (edgesInfo.TryGetValue(m3.Key.Value, out var edgeInfo))
                            {
                                if (visibility)
                                {
                                    if (t.item.vEdges == null)
                                        t.item.vEdges = new List<RenderingRun>();
                                    t.item.vEdges.Add(edgeInfo.renderingRun);
                                    t.item.state |= PhysGxState.vEdge;
                                }
                                else
                                {
                                    if (t.item.hEdges == null)
                                        t.item.hEdges = new List<RenderingRun>();
                                    t.item.hEdges.Add(edgeInfo.renderingRun);
                                    t.item.state |= PhysGxState.hEdge;
                                }
                            }
                        }
                    }
                }
            }
            // With no curve or bolt vertices, no line buffer is made and gx.lines is left as it
            // was.
            if (t.lineCnt > 0)
            {
                var tmp = new CustomVertex.PositionOnly[t.lineCnt];
                // The cursor restarts at 0; after both passes it again equals the total counted,
                // which sizes the buffer.
                t.lineCnt = 0;
                // Each item's visible curves and then its hidden ones are laid out as contiguous
                // ranges in the order the dictionary enumerates.
                foreach (var pc in partCurvesDict)
                {
                    if (pc.Value.vPoly.Count > 0)
                    {
                        // Set is the first vertex index and Cnt the vertex count; e.g. 6 vertices
                        // written from index 10 give Set 10, Cnt 6.
                        pc.Key.vCurvesSet = t.lineCnt;
                        foreach (var p in pc.Value.vPoly)
                        {
                            ProcEvalCurveLines(p, ref t, ref tmp);
                        }
                        pc.Key.vCurvesCnt = t.lineCnt - pc.Key.vCurvesSet;
                        if (pc.Key.vCurvesCnt > 0)
                            pc.Key.state |= PhysGxState.vCurve;
                    }
                    if (pc.Value.hPoly.Count > 0)
                    {
                        pc.Key.hCurvesSet = t.lineCnt;
                        foreach (var p in pc.Value.hPoly)
                        {
                            ProcEvalCurveLines(p, ref t, ref tmp);
                        }
                        pc.Key.hCurvesCnt = t.lineCnt - pc.Key.hCurvesSet;
                        if (pc.Key.hCurvesCnt > 0)
                            pc.Key.state |= PhysGxState.hCurve;
                    }
                }
                // tmp is pinned so its address can be handed to the device; lineCnt > 0 guarantees
                // that element 0 exists.
                fixed (void* ptr = &tmp[0])
                {
                    gx.lines = Gx.Device.CreateVertexBuffer(t.lineCnt * CustomVertex.PositionOnly.StrideSize, ptr);
                }
            }
        }

        /// <summary>
        /// One-element sequence, so a face evaluation runs through the same face loop as a body.
        /// </summary>
        static IEnumerable<INominalFace> GetFaces(INominalFace face)
        {
            yield return face;
        }

        /// <summary>
        /// Every face of the body.
        /// </summary>
        static IEnumerable<INominalFace> GetFaces(INominalBody nomBody)
        {
            foreach (var face in nomBody.Faces)
                yield return face;
        }

        /// <summary>
        /// Lazy sequence of the condition's side-1 evaluations, followed by the FSI location
        /// evaluations when the display is an FSIConditionDisplay; a null side-1 list is skipped.
        /// </summary>
        static IEnumerable<IEvaluation> GetSide1Evals(IPhysicsConditionDisplay pc)
        {
            var e = pc.Side1Evaluations;
            if (e != null)
                foreach (var item in e)
                    yield return item;
            if (pc is FSIConditionDisplay fsi)
            {
                foreach (var item in fsi.FSILocationEvaluations)
                {
                    yield return item;
                }
            }
        }
        /// <summary>
        /// Lazy sequence of the side-2 evaluations, or an empty one when the list is null.
        /// </summary>
        static IEnumerable<IEvaluation> GetSide2Evals(IPhysicsConditionDisplay pc)
        {
            var e = pc.Side2Evaluations;
            if (e != null)
                foreach (var item in e)
                    yield return item;
        }
        /// <summary>
        /// Same as the single-condition form, concatenated condition by condition in array order.
        /// </summary>
        static IEnumerable<IEvaluation> GetSide1Evals(IPhysicsConditionDisplay[] pcs)
        {
            foreach (var pc in pcs)
            {
                var e = pc.Side1Evaluations;
                if (e != null)
                    foreach (var item in e)
                        yield return item;
                if (pc is FSIConditionDisplay fsi)
                {
                    foreach (var item in fsi.FSILocationEvaluations)
                    {
                        yield return item;
                    }
                }
            }
        }
        /// <summary>
        /// Side-2 evaluations of every condition in array order, skipping null lists.
        /// </summary>
        static IEnumerable<IEvaluation> GetSide2Evals(IPhysicsConditionDisplay[] pcs)
        {
            foreach (var pc in pcs)
            {
                var e = pc.Side2Evaluations;
                if (e != null)
                    foreach (var item in e)
                        yield return item;
            }
        }
        /// <summary>
        /// Lazy sequence of the location evaluations, or empty when the list is null.
        /// </summary>
        static IEnumerable<IEvaluation> GetLocationsEvals(IPhysicsConditionDisplay pc)
        {
            var locs = pc.LocationsEvaluations;
            if (locs != null)
                foreach (var loc in locs)
                    yield return loc;
        }

        /// <summary>
        /// Hit-tests the condition's marker as a sphere at the anchor of its first location pair,
        /// so LocationPairs must be non-empty; the hit carries the ray distance.
        /// </summary>
        internal SelectionHit GetPhysicsSelectionHit(IPhysicsConditionDisplay cd, ICursorRay cursorRay)
        {
            double scale = 1;
            double zoomLimit = IsPerspectiveView ? 2 : 2;
            // Beyond a zoom of 2, the radius shrinks in proportion: at zoom 4, scale is 0.5.
            if (Zoom > zoomLimit)
                scale = zoomLimit / Zoom;
            // The radius is 8 device-scaled pixels times scale, e.g. 8 × PixelSize × DpiScale when
            // unzoomed.
            double size = scale * PixelSize * DpiScale * 4 * 2;
            var anchor = cd.LocationPairs[0].Anchor;
            var ray = cursorRay.Ray;
            if (GetSphereIntersection(anchor, size, ray, out var dist))
            {
                return new SelectionHit(cd, anchor, dist);
            }
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Only raises the flag that UpdateSizeLegend clears; the redraw is requested only when
        /// updateScene is true.
        /// </summary>
        public void InvalidateSizeLegend(bool updateScene)
        {
            updateSizeLegend = true;
            if (updateScene)
                UpdateScene(UpdateSceneType.RedrawMsc);
        }
        public PointF SizeLegendLocation => new PointF(sizeLegendX, sizeLegendY);
        /// <summary>
        /// Remembers the legend position when a drag starts, since MoveSizeLegendDlg measures the
        /// drag from it.
        /// </summary>
        public void StartMoveSizeLegendDlg()
        {
            sizeLegendStartX = sizeLegendX;
            sizeLegendStartY = sizeLegendY;
        }

        /// <summary>
        /// Places the legend at the start point plus the drag delta and snaps it to an edge margin
        /// when it passes that edge's limit. Horizontal snaps assign the flag, and vertical snaps
        /// OR into it, so the result can be a corner.
        /// </summary>
        public void MoveSizeLegendDlg(System.Drawing.Point downPt, System.Drawing.Point pt)
        {
            // Dragging clears any earlier snap, and a snap is only set again below if the new
            // point passes a limit.
            snapSizeLegend = SnapZoomLegend.None;
            sizeLegendX = sizeLegendStartX + pt.X - downPt.X;
            sizeLegendY = sizeLegendStartY + pt.Y - downPt.Y;
            // The limits lie 5 DPI-scaled pixels inside the margins: at DpiScale 1, an X of 48 is
            // under the limit of 50 and snaps to 45.
            if (sizeLegendX < SizeLegendLeftLimit)
            {
                sizeLegendX = SizeLegendLeft;
                snapSizeLegend = SnapZoomLegend.Left;
            }
            else if (sizeLegendX > Width - SizeLegendRightLimit)
            {
                sizeLegendX = Width - SizeLegendRight;
                snapSizeLegend = SnapZoomLegend.Right;
            }
            if (sizeLegendY < SizeLegendTopLimit)
            {
                sizeLegendY = SizeLegendTop;
                snapSizeLegend |= SnapZoomLegend.Top;
            }
            else if (sizeLegendY > Height - SizeLegendBottomLimit)
            {
                sizeLegendY = Height - SizeLegendBottom;
                snapSizeLegend |= SnapZoomLegend.Bottom;
            }
            // The text rectangle is centered on X and placed 1 pixel below Y; UpdateSizeLegend
            // places it differently.
            var textFont = Gx.Device.GetFont(Device.Arial9, DpiScale);
            var flags = DrawStringFormat.None;
            sizeLegendTextRect = Gx.Device.MeasureString(textFont, sizeLegendText, flags);
            sizeLegendTextRect.Location = new System.Drawing.Point((int)sizeLegendX - sizeLegendTextRect.Width / 2, (int)sizeLegendY + 1);

            UpdateScene(UpdateSceneType.RedrawMsc);
        }

        /// <summary>
        /// After the final move, each unsnapped axis stores its position as a fraction of the
        /// viewport in the start field, which UpdateSizeLegend scales back by Width or Height. A
        /// snapped axis stores 0, so it follows its edge instead.
        /// </summary>
        public void EndMoveSizeLegendDlg(System.Drawing.Point downPt, System.Drawing.Point pt)
        {
            MoveSizeLegendDlg(downPt, pt);
            // e.g. Y = 300 in a 600-pixel viewport stores 0.5.
            if ((snapSizeLegend & SnapZoomLegend.VerticalMask) == 0)
                sizeLegendStartY = (float)sizeLegendY / Height;
            else
                sizeLegendStartY = 0;
            if ((snapSizeLegend & (SnapZoomLegend.Left | SnapZoomLegend.Right)) == 0)
                sizeLegendStartX = (float)sizeLegendX / Width;
            else
                sizeLegendStartX = 0;
        }

        /// <summary>
        /// Returns the legend to the bottom-right corner and recomputes it; if no minimum feature
        /// size exists, UpdateSizeLegend returns at once and positions nothing.
        /// </summary>
        public void ResetSizeLegendLocation()
        {
            snapSizeLegend = SnapZoomLegend.Right | SnapZoomLegend.Bottom;
            UpdateSizeLegend();
            UpdateScene(UpdateSceneType.RedrawMsc);
        }
        /// <summary>
        /// Drag limits and snap margins in DPI-scaled pixels; each limit is 5 pixels farther in
        /// than its margin, e.g. at DpiScale 1.5 the top limit is 22.5 and the top margin 15.
        /// </summary>
        internal float SizeLegendTopLimit
        {
            get { return (float)(15 * DpiScale); }
        }
        internal float SizeLegendTop
        {
            get { return (float)(10 * DpiScale); }
        }
        internal float SizeLegendLeftLimit
        {
            get { return (float)(50 * DpiScale); }
        }
        internal float SizeLegendLeft
        {
            get { return (float)(45 * DpiScale); }
        }
        internal float SizeLegendRightLimit
        {
            get { return (float)(50 * DpiScale); }
        }
        internal float SizeLegendRight
        {
            get { return (float)(45 * DpiScale); }
        }
        internal float SizeLegendBottomLimit
        {
            get { return (float)(30 * DpiScale); }
        }
        internal float SizeLegendBottom
        {
            get { return (float)(25 * DpiScale); }
        }

        /// <summary>
        /// Builds the legend label and bar half-width from the minimum feature size rounded down to
        /// its power of ten, then places the legend from its snap or stored fraction and clamps it
        /// inside the margins. The flag set by InvalidateSizeLegend is cleared only when this runs
        /// to the end.
        /// </summary>
        void UpdateSizeLegend()
        {
            var msc = GraphicsSceneContext.SrModule;
            // With no minimum feature size, text, width, position and the flag all stay unchanged.
            if (msc.MinFeatureSize == null)
            {
                return;
            }

            IUnits units = HostWindow.RootContext.Units;

            double size = 80 * DpiScale;
            if (units.IsMetric)
            {
                var meters = (double)msc.MinFeatureSize;
                // e.g. 0.0035 m gives log10 ≈ −2.46, exp −3, size 0.001.
                var exp = Math.Floor(Math.Log10(meters));
                size = Math.Pow(10, exp);
                // The table index is the exponent shifted by 9, or by 6 when the length scale is
                // small; in the example, 9 − 3 gives index 6.
                int offset = 9;
                if (units.IsLengthScaleSmall)
                    offset = 6;
                var index = offset + (int)exp;

                // Leaves the leading digits, 3.5 in the example, which are scaled by the entry's
                // div and formatted with two significant digits.
                meters /= size;

                double r;
                string u;
                // Past either end of the table, the first or last suffix is used with a
                // power-of-ten multiplier computed from exp and offset.
                if (index > 14)
                {
                    r = Math.Pow(10, exp + offset - 12);
                    u = sizeLegendFormatMetric[14].suffix;
                }
                else if (index < 0)
                {
                    r = Math.Pow(10, exp + offset);
                    u = sizeLegendFormatMetric[0].suffix;
                }
                else
                {
                    r = sizeLegendFormatMetric[index].div;
                    u = sizeLegendFormatMetric[index].suffix;
                }

                sizeLegendText = string.Format("{0:G2}{1}", meters * r, u);

                // Restores the length in meters, so the bar width is half of it in pixels.
                meters *= size;
                sizeLegendWidth = (float)((meters / pixelSize) / 2);
            }
            else
            {
                // Imperial lengths above 12, and then above 5280, are divided down with ii and
                // move the offset to 11 or 15, choosing a later part of the imperial table.
                int offset = 9;
                double ii = 39.37014694041202;
                double inches = (double)msc.MinFeatureSizeInches;
                if (inches > 12)
                {
                    inches /= 12;
                    ii /= 12;
                    offset = 11;
                    if (inches > 5280)
                    {
                        inches /= 5280;
                        ii /= 5280;
                        offset = 15;
                    }
                }
                // e.g. 0.25 gives exp −1, and with offset 9 that is index 8.
                var exp = Math.Floor(Math.Log10(inches));
                var index = offset + (int)exp;

                size = Math.Pow(10, exp);
                inches /= size;
                inches *= size;

                double r;
                string u;
                // Beyond index 15, the last entry is used as it is; below 0, the first suffix is
                // used with a computed multiplier.
                if (index > 15)
                {
                    r = sizeLegendFormatImperial[15].div;
                    u = sizeLegendFormatImperial[15].suffix;
                }
                else if (index < 0)
                {
                    r = Math.Pow(10, exp + offset);
                    u = sizeLegendFormatImperial[0].suffix;
                }
                else
                {
                    r = sizeLegendFormatImperial[index].div;
                    u = sizeLegendFormatImperial[index].suffix;
                }
                // With the Mil length type, a divisor of 100 becomes 1 and any other divisor
                // becomes 0.001.
                if (units.LengthProperties.Type == LengthType.Mil)
                {
                    if (r == 100)
                        r = 1;
                    else
                        r = 0.001;
                }

                double v = inches * r;
                string fmt = "G2";
                // For exponents below zero, fixed-point digits are used: −exp − log10(r) + 1, e.g.
                // exp −2 with r 1 gives F3.
                if (exp < 0)
                {
                    fmt = string.Format("F{0}", -(double)exp - Math.Log10(r) + 1);
                }
                sizeLegendText = string.Format("{0}{1}", v.ToString(fmt), u);
                // Half of the length in pixels, with ii converting it before dividing, plus 0.5.
                sizeLegendWidth = (float)((inches / pixelSize / ii) / 2 + 0.5);
            }

            // A vertical snap places Y at its margin; otherwise a positive stored fraction scales
            // the height, and 0 keeps the current Y.
            var snapVert = snapSizeLegend & SnapZoomLegend.VerticalMask;
            if (snapVert == SnapZoomLegend.Top)
            {
                sizeLegendY = SizeLegendTop;
            }
            // A Top snap skips the stored-fraction branch. The Y clamp below keeps the result
            // inside the margins.
            else if (snapVert == SnapZoomLegend.Bottom)
            {
                sizeLegendY = Height - SizeLegendBottom;
            }
            else if (sizeLegendStartY > 0)
            {
                sizeLegendY = Height * sizeLegendStartY;
            }

            if (sizeLegendY < SizeLegendTop)
                sizeLegendY = SizeLegendTop;
            else if (sizeLegendY > Height - SizeLegendBottom)
                sizeLegendY = Height - SizeLegendBottom;

            // Horizontal snaps are left or right margins or quarter positions; e.g. Quarter|Right
            // in an 800-pixel view gives X = 600.
            var snapHorz = snapSizeLegend & SnapZoomLegend.HorizontalMask;
            if (snapHorz == SnapZoomLegend.Left)
            {
                sizeLegendX = SizeLegendLeft;
            }
            else if (snapHorz == (SnapZoomLegend.HorizontalQuarter | SnapZoomLegend.Left))
            {
                sizeLegendX = Width / 4;
            }
            else if (snapHorz == (SnapZoomLegend.HorizontalQuarter | SnapZoomLegend.Right))
            {
                sizeLegendX = (Width / 4) * 3;
            }
            else if (snapHorz == SnapZoomLegend.Right)
            {
                sizeLegendX = Width - SizeLegendRight;
            }
            else if (sizeLegendStartX > 0)
            {
                sizeLegendX = Width * sizeLegendStartX;
            }

            // The clamp applies to every case, so a stored fraction near 0 or 1 still lands inside
            // the margins.
            if (sizeLegendX < SizeLegendLeft)
                sizeLegendX = SizeLegendLeft;
            if (sizeLegendX > Width - SizeLegendRight)
                sizeLegendX = Width - SizeLegendRight;

            var textFont = Gx.Device.GetFont(Device.Arial9, DpiScale);
            var flags = DrawStringFormat.None;
            sizeLegendTextRect = Gx.Device.MeasureString(textFont, sizeLegendText, flags);
            // The text box is made 3 pixels taller and placed 5 pixels below Y, centered
            // horizontally on X.
            sizeLegendTextRect = new Rectangle(sizeLegendTextRect.X, sizeLegendTextRect.Y, sizeLegendTextRect.Width, sizeLegendTextRect.Height + 3);
            sizeLegendTextRect.Location = new System.Drawing.Point((int)sizeLegendX - sizeLegendTextRect.Width / 2, (int)sizeLegendY + 5);

            // Cleared only on this full path, so an early return keeps the legend marked for
            // update.
            updateSizeLegend = false;
        }
    }
}
