/*
 * Builds and caches the GPU-side render data for parts, thick midsurface shells, spot welds,
 * fillet welds and multi-curve sketch constraints, and hit-tests spot welds and fillet welds
 * against a cursor ray. PartDisplay lazily gathers the primary body displays of a part and frees
 * its face and edge buffers. ThickShellDisplay follows a staged lifecycle: EnsureFaceting makes a
 * preview mesh, EnsureGraphics turns it into vertex and index pages, and Validate compares change
 * stamps to decide between keeping, deferring a transform or resetting. The weld item classes
 * record per-occurrence visibility that the static Select methods later read while walking a
 * RenderList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds a part's cached body display list and its face and edge mesh buffers; disposing it
    /// releases the buffers.
    /// </summary>
    public class PartDisplay : DisposableWithNotify
    {
        internal readonly IPart part;
        internal int count;
        /// <summary>
        /// Lazily filled by GetBodyDisplays and reset to null by DisposePartMesh, so the next call
        /// rebuilds it.
        /// </summary>
        internal IList<BodyDisplay> bodyDisplays;
        /// <summary>
        /// Guards DisposePartMesh: the face and edge buffers are only released while this flag is
        /// set.
        /// </summary>
        internal bool meshReady;
        internal DxWrapper.MeshRenderingSet dxFaces;
        internal DxWrapper.MeshRenderingSet dxEdges;
        /// <summary>
        /// Collects the primary display of each design body the first time it is asked and returns
        /// the same list afterwards. Bodies without a primary display, or whose display is not a
        /// BodyDisplay, are skipped. A subdivision display in control-cage style contributes two
        /// entries: itself and its other display.
        /// </summary>
        internal IList<BodyDisplay> GetBodyDisplays()
        {
            if (bodyDisplays == null)
            {
                bodyDisplays = new List<BodyDisplay>();
                int i = 0;
                foreach (IDesignBody body in part.DesignBodies)
                {
                    IBodyDisplay display;
                    if (GraphicsSceneContext.TryGetPrimaryBodyDisplay(body, out display))
                    {
                        BodyDisplay bd = display as BodyDisplay;
                        if ((object)bd != null)
                        {
                            bodyDisplays.Add(bd);
                            {
                                SubDivBodyDisplay sbd = bd as SubDivBodyDisplay;
                                // In control-cage style the paired display is added right after
                                // the cage, so both are included in the list.
                                if ((object)sbd != null && sbd.DisplayStyle == SubDivDisplayStyle.ControlCage)
                                    bodyDisplays.Add((BodyDisplay)sbd.otherDisplay);
                            }
                            i++;
                        }
                    }
                }
            }
            return bodyDisplays;
        }

        internal PartDisplay(IPart part)
        {
            this.part = part;
        }

        /// <summary>
        /// The finally block makes sure base disposal still runs if releasing a mesh buffer throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                DisposePartMesh();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Per-vertex byte size of a position-plus-normal vertex, the same stride used when the
        /// shell buffers are built and drawn.
        /// </summary>
        internal int strideSize = DxWrapper.CustomVertex.PositionNormal.StrideSize;

        /// <summary>
        /// Always drops the cached body display list. Buffers are disposed and their arrays set to
        /// null only when meshReady is set, so a second call does nothing more than clear the list
        /// again.
        /// </summary>
        public void DisposePartMesh()
        {
            bodyDisplays = null;

            if (meshReady)
            {
                meshReady = false;
                if (dxFaces.Vertices != null)
                {
                    foreach (var vb in dxFaces.Vertices)
                    {
                        vb.Dispose();
                    }
                    dxFaces.Vertices = null;
                }

                if (dxFaces.Indices != null)
                {
                    foreach (var ib in dxFaces.Indices)
                    {
                        ib.Dispose();
                    }
                    dxFaces.Indices = null;
                }

                if (dxEdges.Vertices != null)
                {
                    foreach (var vb in dxEdges.Vertices)
                    {
                        vb.Dispose();
                    }
                    dxEdges.Vertices = null;
                }

                if (dxEdges.Indices != null)
                {
                    foreach (var ib in dxEdges.Indices)
                    {
                        ib.Dispose();
                    }
                    dxEdges.Indices = null;
                }
            }
        }
    }

    /// <summary>
    /// Caches a triangulated preview of a midsurface body, plus its GPU buffers and a bounding-box
    /// mesh, keyed by the definition's update and change stamps.
    /// </summary>
    public class ThickShellDisplay : IDisposable
    {


        internal INominalMidsurfaceBody shell;
        /// <summary>
        /// Update stamp recorded when the preview was built; IsUpToDate compares it with the
        /// definition's current stamp.
        /// </summary>
        internal ObjectId updateState;
        /// <summary>
        /// Change stamp captured with the preview, used as the baseline when asking the body what
        /// transform has been applied since.
        /// </summary>
        internal ChangeState changeState;
        /// <summary>
        /// Transform stored by Validate during a mouse drag instead of rebuilding; cleared to
        /// identity whenever faceting is rebuilt or the stamps are refreshed.
        /// </summary>
        internal Matrix pendingTransform;
        internal bool isTransformPending;
        internal Box previewBox;
        internal ConnectedMesh preview;
        /// <summary>
        /// Set once EnsureFaceting has run, even if no preview could be made; cleared by Reset.
        /// </summary>
        internal bool facetingReady;
        /// <summary>
        /// Set on the first EnsureGraphics call whether or not any buffers result; cleared by
        /// DisposeGraphics.
        /// </summary>
        internal bool graphicsReady;
        internal DxWrapper.VertexBuffer boxVB;
        internal DxWrapper.MeshRenderingSet dxFaces;
        /// <summary>
        /// Rendering runs drawn by DrawFaces; null means nothing is drawn.
        /// </summary>
        internal DxWrapper.MeshRenderingRun[] facesRendering;

        public Box PreviewBox { get { return previewBox; } }
        public ThickShellDisplay(INominalMidsurfaceBody shell)
        {
            this.shell = shell;
        }
        /// <summary>
        /// Releases the preview mesh and all GPU buffers without resetting the stamps, unlike
        /// Reset.
        /// </summary>
        public void Dispose()
        {
            if (preview != null)
            {
                preview.Dispose();
                preview = null;
            }
            DisposeGraphics();
        }

        /// <summary>
        /// Frees face vertex and index pages and the box buffer through Gx.Delete, then clears
        /// graphicsReady so the next EnsureGraphics builds them again from the current preview.
        /// </summary>
        internal void DisposeGraphics()
        {
            DxWrapper.Gx.Delete(ref dxFaces.Vertices);
            DxWrapper.Gx.Delete(ref dxFaces.Indices);
            DxWrapper.Gx.Delete(ref boxVB);

            graphicsReady = false;
            facesRendering = null;
        }

        public bool IsUpToDate => updateState == shell.Definition.UpdateState;

        /// <summary>
        /// Leaves everything unchanged when the stamps match. When a preview exists and the body
        /// can report a pure transform since the captured change stamp, an identity transform only
        /// refreshes the stamps, and a non-identity one during a mouse drag is stored as pending.
        /// Any other case calls Reset, which forces a full rebuild on the next EnsureFaceting and
        /// EnsureGraphics.
        /// </summary>
        public void Validate()
        {
            // Updating if necessary.
            if (!IsUpToDate)
            {
                Matrix transform;
                if (facetingReady && changeState != null &&
                    TryGetTransformChange(shell, changeState, out transform))
                {
                    // An identity transform means the geometry did not move, so the existing
                    // preview is kept and only the stamps are brought forward.
                    if (transform.IsIdentity)
                    {
                        IDefinition definition = shell.Definition;
                        if (updateState != definition.UpdateState)
                        {
                            pendingTransform = Matrix.Identity;
                            isTransformPending = false;
                            updateState = definition.UpdateState;
                            changeState = definition.ChangeState;
                        }
                        return;
                    }
                    // While dragging, the transform is stored and the rebuild is postponed; the
                    // stamps stay old, so IsUpToDate remains false and a later Validate looks
                    // again.
                    if (GraphicsSceneContext.IsMouseDrag)

                    {
                        pendingTransform = transform;
                        isTransformPending = true;
                        return;
                    }

                }

                Reset();
            }
        }

        /// <summary>
        /// Only bodies that implement INominalBodyMaster can report a transform change; for any
        /// other body this returns false with identity, which sends Validate into Reset.
        /// </summary>
        private static bool TryGetTransformChange(INominalMidsurfaceBody body, ChangeState changeState, out Matrix transform)
        {
            INominalBodyMaster master = body as INominalBodyMaster;
            if (master != null)
                return master.TryGetTransformChange(changeState, out transform);
            transform = Matrix.Identity;
            return false;
        }


        /// <summary>
        /// Builds the preview once and stores its bounding box, or Box.Empty when no preview can be
        /// made. The current stamps are then captured as the new baseline. It returns whether a
        /// preview exists, and must run before EnsureGraphics, which reads preview.
        /// </summary>
        internal bool EnsureFaceting()
        {
            if (!facetingReady)
            {
                preview = ConnectedMeshHelper.CreatePreviewForMidSurfaceBody(shell);
                if (preview != null)
                {
                    previewBox = preview.BoundingBox;
                }
                else
                {
                    previewBox = Box.Empty;
                }

                facetingReady = true;
                pendingTransform = Matrix.Identity;
                isTransformPending = false;
                updateState = shell.Definition.UpdateState;
                changeState = shell.Definition.ChangeState;
            }

            return (preview != null);
        }

        /// <summary>
        /// Converts the preview into vertex and index pages and a list of rendering runs. If
        /// preview is null when this first runs, graphicsReady is still set and nothing is built
        /// until DisposeGraphics or Reset clears the flag.
        /// </summary>
        internal void EnsureGraphics()
        {
            if (!graphicsReady)
            {
                graphicsReady = true;

                if (preview != null)
                {
                    D3DHelper.MeshBuildData md;
                    md = new D3DHelper.MeshBuildData();
                    D3DHelper.MeshBuildInfo mbfo = new D3DHelper.MeshBuildInfo();
                    md.strideSize = DxWrapper.CustomVertex.PositionNormal.StrideSize;
                    md.vbPagesList = new List<DxWrapper.VertexBuffer>(32);
                    md.ibPagesList = new List<DxWrapper.IndexBuffer>(32);
                    md.bodyDxRenderingList = new List<DxWrapper.MeshRenderingRun>(32);
                    md.faceDxRenderingList = new List<DxWrapper.MeshRenderingRun>(32);
                    mbfo.BuildMesh(preview, ref md);

                    // Ok - final partitioning before submitting off to the API
                    if (md.ic - md.bio > 0)
                    {
                        DxWrapper.MeshRenderingRun dxr = new DxWrapper.MeshRenderingRun(md.bpc,
                            md.bio,
                            (md.ic - md.bio) / 3);
                        md.bodyDxRenderingList.Add(dxr);
                    }

                    // Without runs, nothing is assigned to facesRendering or dxFaces, so DrawFaces
                    // draws nothing.
                    if (md.bodyDxRenderingList.Count > 0)
                    {
                        facesRendering = md.bodyDxRenderingList.ToArray();

                        // The box mesh is built only when missing, so it is kept across rebuilds
                        // unless DisposeGraphics deleted it.
                        if (boxVB == null)
                        {
                            BodyDisplay.BuildBodyBoxMesh(ref this.previewBox, ref this.boxVB);
                        }

                        // Any indices still pending in md are flushed into a final page before the
                        // page lists are copied into arrays.
                        if (md.ic > 0)
                            D3DHelper.AddPage(ref md);
                        if (md.vbPagesList.Count > 0)
                        {
                            dxFaces.Vertices = md.vbPagesList.ToArray();
                            dxFaces.Indices = md.ibPagesList.ToArray();
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Draws the preview bounding box from boxVB using the shared box index buffer from
        /// GraphicsSceneContext; does nothing until EnsureGraphics has built the box.
        /// </summary>
        internal void DrawBodyBox()
        {
            if (boxVB != null)
            {
                DxWrapper.Gx.Device.SetVertexBuffer(0, boxVB, 0, DxWrapper.CustomVertex.PositionNormal.StrideSize);
                DxWrapper.Gx.Device.SetIndexBuffer(GraphicsSceneContext.BoxIndices);
                DxWrapper.Gx.Device.DrawIndexedTriangleList(24, 0, 12);
            }
        }

        /// <summary>
        /// Draws the face runs from the pages in dxFaces, using the same stride the pages were
        /// built with.
        /// </summary>
        internal void DrawFaces()
        {
            if (facesRendering != null)
                DxWrapper.Gx.Device.DrawFacets(ref dxFaces, facesRendering, DxWrapper.CustomVertex.PositionNormal.StrideSize);
        }

        /// <summary>
        /// Drops the preview and GPU data and clears the stamp to ObjectId.Empty, so IsUpToDate is
        /// false and the next EnsureFaceting rebuilds everything.
        /// </summary>
        internal void Reset()
        {
            if (preview != null)
            {
                preview.Dispose();
                preview = null;
            }

            DisposeGraphics();

            // Set to the defaults.
            facetingReady = false;
            updateState = ObjectId.Empty;
        }
    }

    /// <summary>
    /// Per-occurrence snapshot of one spot weld: the master weld, whether it is visible, and a
    /// visibility flag for each face its weld points lie on.
    /// </summary>
    public class RenderSpotWeldItem
    {
        private ISpotWeld spotWeld;
        public ISpotWeld SpotWeld { get { return spotWeld; } }

        private bool visible;
        public bool IsVisible { get { return visible; } }

        private Dictionary<IEvaluation, bool> pointVisibility;
        public Dictionary<IEvaluation, bool> PointVisibility { get { return pointVisibility; } }

        /// <summary>
        /// Casts the ray against every visible spot weld with valid geometry in the render list.
        /// Hits are reported in scene space through each item's Transform. The transform and view
        /// variables are shared by reference across all ComputeMasterRay calls.
        /// </summary>
        public static SelectionHitList SelectSpotWelds(RenderList renderList, ICursorRay cursorRay)
        {
            SelectionHitList ret = new SelectionHitList();
            Matrix transform = Matrix.Identity, transformInv = Matrix.Identity;
            IAbstractView xView = null;
            Matrix xClip = Matrix.Identity;

            CursorRay cRay = (CursorRay)cursorRay;
            Matrix xTransformInv = Matrix.Identity;

            foreach (RenderPartItem ri in renderList.spotWeldItems)
            {
                CursorRay ray = null;

                if ((object)ri.spotWelds != null)
                {
                    // Computed from the first valid weld of a part item and reused for that item's
                    // remaining welds.
                    Matrix invScTransf = null;

                    foreach (RenderSpotWeldItem rswi in ri.spotWelds)
                    {
                        if ((object)rswi == null || !rswi.IsVisible)
                            continue;

                        ISpotWeld spotWeldMaster = rswi.SpotWeld;
                        if ((object)spotWeldMaster == null || spotWeldMaster.IsDeleted)
                            continue;

                        ISpotWeld spotWeld = Occurrence.GetEquivalentOccurrence(ri.path, spotWeldMaster);
                        ISpotWeldGeometry geom = spotWeld.Geometry;
                        if ((object)geom == null || !geom.IsValid)
                            continue;

                        if ((object)invScTransf == null)
                            invScTransf = TransformOcc.GetTransformFromMaster(spotWeld);


                        // The master-space ray is worked out once per part item, and only after a
                        // weld with valid geometry has been found.
                        if (ray == null)
                            ray = ri.ComputeMasterRay(cRay, ref transform, ref xTransformInv, ref transformInv,
                                                           ref xView, ref xClip);


                        Point3D selPoint;
                        double distanceAlong;
                        if (SpotWeldDrawMethods.TrySelectSpotWeldGeometry(spotWeld, geom, ray,
                            rswi.IsVisible, rswi.PointVisibility, invScTransf.Inverse,
                            out selPoint, out distanceAlong))
                        {
                            // Selection works in master space, so both the hit point and the
                            // distance along the ray are mapped back through the item's transform.
                            ret.Add(new SelectionHit(spotWeld, ri.Transform * selPoint, ri.Transform * distanceAlong));
                        }

                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// Returns null when the part has no spot welds. The array has one slot per weld, but only
        /// welds with valid geometry are stored, packed from the front. For example, 3 welds with
        /// the second invalid give [item1, item3, null]; SelectSpotWelds skips the null slots.
        /// </summary>
        internal static RenderSpotWeldItem[] GetSpotWeldItems(IPart part, IComponent[] path, IHasVisualOverride overrides)
        {
            ICollection<ISpotWeld> spotWelds = part.SpotWelds;

            if (spotWelds == null || spotWelds.Count <= 0)
                return null;

            int i = 0;
            RenderSpotWeldItem[] ret = new RenderSpotWeldItem[spotWelds.Count];
            foreach (ISpotWeld spotWeldMaster in spotWelds)
            {
                RenderSpotWeldItem rswi = new RenderSpotWeldItem();
                rswi.spotWeld = spotWeldMaster;

                ISpotWeld spotWeld = Occurrence.GetEquivalentOccurrence(path, spotWeldMaster);

                ISpotWeldGeometry geom = spotWeld.Geometry;
                if ((object)geom != null && geom.IsValid)
                {
                    rswi.visible = AppearanceHelper.IsVisible(spotWeld, overrides);

                    rswi.pointVisibility = new Dictionary<IEvaluation, bool>();
                    // Each face a primary or mate point lies on gets one entry, holding the
                    // visibility of the face's parent; a face seen again is not looked up a second
                    // time.
                    foreach (Collections.Pair<SpotWeldPoint, SpotWeldPoint[]> pair in geom.WeldPairs)
                    {
                        SpotWeldPoint p = pair.First;
                        SpotWeldPoint[] mate = pair.Second;

                        INominalFace f = p.GetNominalFace(spotWeldMaster.Context);
                        if ((object)f != null && !f.IsDeleted && !rswi.pointVisibility.ContainsKey(f))
                            rswi.pointVisibility[f] = AppearanceHelper.IsVisible(f.Parent, overrides);

                        if ((object)mate != null)
                        {
                            foreach (SpotWeldPoint m in mate)
                            {
                                f = m.GetNominalFace(spotWeldMaster.Context);
                                if ((object)f != null && !f.IsDeleted && !rswi.pointVisibility.ContainsKey(f))
                                    rswi.pointVisibility[f] = AppearanceHelper.IsVisible(f.Parent, overrides);
                            }
                        }

                    }

                    ret[i++] = rswi;
                }

            }

            return ret;
        }
    }


    /// <summary>
    /// Draw and selection callbacks registered for ISpotWeld; here selection goes through the
    /// static TrySelectSpotWeldGeometry instead of GetSelectionHit.
    /// </summary>
    [Extension(typeof(ISpotWeld))]
    public class SpotWeldDrawMethods : IDrawMethods
    {
        public static Color ValidColor = Color.Black;
        public static Color MatelessColor = Color.Gray;
        public static Color MateColor = Color.FromArgb(unchecked((int)0xFF66CCFF));


        /// <summary>
        /// Draws the occurrence when one is given and the master otherwise. Geometry is passed with
        /// an empty face-visibility map and the inverse of the occurrence's transform from its
        /// master; invalid geometry draws nothing.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            ISpotWeld spotWeldMaster = data.Master as ISpotWeld;
            if ((object)spotWeldMaster == null)
                return;

            ISpotWeld spotWeld = (data.Occurrence as ISpotWeld) ?? spotWeldMaster;

            Matrix transf = TransformOcc.GetTransformFromMaster(spotWeld);
            ISpotWeldGeometry geom = spotWeld.Geometry;
            if ((object)geom == null || !geom.IsValid)
                return;

            data.Scene.DrawSpotWeldGeometry(spotWeldMaster.Context, geom, true,
                Collections.EmptyDictionary<IEvaluation, bool>.Default, data.SelectionStyle, null, false, transf.Inverse);
        }

        /// <summary>
        /// Returns no hit; in this file spot-weld picking is done by SelectSpotWelds.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return null;
        }

        /// <summary>
        /// Returns the first point the ray selects, scanning each weld pair's primary point and
        /// then its mates; this is the first match in that order, not the nearest. A point whose
        /// face is missing from pointVisibility counts as visible. Every location is mapped by
        /// transform before testing, and the selected point and the ray parameter of its projection
        /// are returned.
        /// </summary>
        public static bool TrySelectSpotWeldGeometry(ISpotWeld spotWeld, ISpotWeldGeometry geometry, ICursorRay cursorRay,
            bool visible, Dictionary<IEvaluation, bool> pointVisibility, Matrix transform,
            out Point3D selPoint, out double distanceAlong)
        {
            selPoint = Point3D.Origin;
            distanceAlong = 0.0;

            // Exit conditions
            if ((object)geometry == null || !geometry.IsValid)
                return false;

            if (!visible)
                return false;

            // A null map means no visibility was recorded, which GetSpotWeldItems leaves only for
            // welds with invalid geometry, so nothing is selected.
            if (pointVisibility == null)
                return false;

            foreach (Collections.Pair<SpotWeldPoint, SpotWeldPoint[]> pair in geometry.WeldPairs)
            {
                SpotWeldPoint p = pair.First;
                SpotWeldPoint[] mate = pair.Second;

                INominalFace f = p.GetNominalFace(spotWeld.Context);
                bool v = true;
                if ((object)f != null && !f.IsDeleted && pointVisibility.ContainsKey(f))
                    v = pointVisibility[f];

                if (v && CursorRay.IsSelectPoint(cursorRay, transform * p.Location))
                {
                    distanceAlong = cursorRay.Ray.ProjectPoint(transform * p.Location).Param;
                    selPoint = transform * p.Location;
                    return true;
                }

                if ((object)mate != null)
                {
                    foreach (SpotWeldPoint m in mate)
                    {
                        f = m.GetNominalFace(spotWeld.Context);
                        v = true;
                        if ((object)f != null && !f.IsDeleted && pointVisibility.ContainsKey(f))
                            v = pointVisibility[f];

                        if (v && CursorRay.IsSelectPoint(cursorRay, transform * m.Location))
                        {
                            distanceAlong = cursorRay.Ray.ProjectPoint(transform * m.Location).Param;
                            selPoint = transform * m.Location;
                            return true;
                        }
                    }

                }


            }

            return false;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Base for fillet weld render entries: the weld itself or one of its weld points, each with a
    /// visibility flag set by GetWeldItems.
    /// </summary>
    public abstract class ARenderWeldItem
    {
        private bool _visible = true;

        public virtual IWeldObject Weld { get; }
        public bool IsVisible => _visible;

        /// <summary>
        /// Hit-tests fillet welds and their weld points. Hits on weld points are kept apart from
        /// hits on welds, and when any weld-point hit exists the weld hits are dropped, so a point
        /// is returned instead of the weld it belongs to.
        /// </summary>
        public static SelectionHitList SelectFilletWelds(RenderList renderList, ICursorRay cursorRay)
        {
            List<SelectionHit> ret = new List<SelectionHit>();
            List<SelectionHit> retPt = new List<SelectionHit>();
            Matrix transform = Matrix.Identity, transformInv = Matrix.Identity;
            IAbstractView xView = null;
            Matrix xClip = Matrix.Identity;

            CursorRay cRay = (CursorRay)cursorRay;

            Matrix xTransformInv = Matrix.Identity;

            foreach (RenderPartItem ri in renderList.weldObjectItems)
            {
                CursorRay ray = null;

                if ((object)ri.weldObjects != null)
                {
                    Matrix invScTransf = null;

                    foreach (ARenderWeldItem rswi in ri.weldObjects)
                    {
                        if ((object)rswi == null || !rswi.IsVisible)
                            continue;

                        IWeldObject weldMaster = rswi.Weld;
                        if ((object)weldMaster == null || weldMaster.IsDeleted)
                            continue;

                        IWeldObject weld = Occurrence.GetEquivalentOccurrence(ri.path, weldMaster);
                        IWeldGeometry geom = weld.Geometry;
                        if ((object)geom == null || !geom.IsValid)
                            continue;

                        if ((object)invScTransf == null)
                            invScTransf = TransformOcc.GetTransformFromMaster(weld);


                        if (ray == null)
                            ray = ri.ComputeMasterRay(cRay, ref transform, ref xTransformInv, ref transformInv,
                                                           ref xView, ref xClip);


                        Point3D selPoint;
                        double distanceAlong;
                        SelectionHit hit = null;

                        // Weld-point entries are tested against their own point only; after a hit,
                        // break ends the scan of this part item's remaining entries.
                        if ((object)rswi is RenderWeldPointItem)
                        {
                            IWeldPoint fp = (rswi as RenderWeldPointItem).FilletPoint;
                            if (WeldPointDrawMethods.TrySelectFilletWeldPoint(fp, ray,
                                rswi.IsVisible, invScTransf.Inverse,
                                out selPoint, out distanceAlong))
                            {
                                hit = new SelectionHit(fp, ri.Transform * selPoint, ri.Transform * distanceAlong);
                                retPt.Add(hit);
                                break;
                            }
                            continue;
                        }

                        if (WeldDrawMethods.TrySelectFilletWeldGeometry(weld, geom, ray,
                            rswi.IsVisible, invScTransf.Inverse,
                            out selPoint, out distanceAlong))
                        {
                            hit = new SelectionHit(weld, ri.Transform * selPoint, ri.Transform * distanceAlong);
                            ret.Add(hit);
                        }
                    }

                }
            }


            // If there are any FilletWeldPoints at this location we don't want to also return the attached weld features.
            SelectionHitList retList = new SelectionHitList();

            if (retPt.Count > 0)
            {
                retList.AddRange(retPt);
                ret.Clear();
            }

            if (ret.Count > 0)
                retList.AddRange(ret);


            return retList;
        }

        protected ARenderWeldItem(IWeldObject weld)
        {
        }

        /// <summary>
        /// Returns null when the part has no welds. Each weld with valid geometry adds one weld
        /// entry followed by one entry per IWeldPoint child of its master, all sharing the weld's
        /// visibility. A weld with invalid geometry adds nothing, not even its points. The capacity
        /// of three per weld is only the starting size of the list.
        /// </summary>
        internal static ARenderWeldItem[] GetWeldItems(IPart part, IComponent[] path,
            IHasVisualOverride overrides)
        {
            ICollection<IWeldObject> welds = part.Welds;

            if (welds == null || welds.Count <= 0)
                return null;

            List<ARenderWeldItem> rwiList = new List<ARenderWeldItem>(welds.Count*3);
            foreach (IWeldObject weldMaster in welds)
            {
                RenderWeldItem rwi = new RenderWeldItem(weldMaster);

                IWeldObject weld = Occurrence.GetEquivalentOccurrence(path, weldMaster);

                IWeldGeometry geom = weld.Geometry;
                if ((object)geom != null && geom.IsValid)
                {
                    rwi._visible = AppearanceHelper.IsVisible(weld, overrides);


                    rwiList.Add(rwi);

                    IEnumerable<IWeldPoint> pList = weldMaster.GetChildren<IWeldPoint>();
                    foreach (IWeldPoint wp in pList)
                    {
                        RenderWeldPointItem rwpi = new RenderWeldPointItem(wp);
                        rwpi._visible = rwi._visible;

                        rwiList.Add(rwpi);
                    }
                }
            }

            return rwiList.ToArray();
        }

    }


    /// <summary>
    /// class to store drawing data for a Fillet Weld
    /// </summary>
    internal class RenderWeldItem : ARenderWeldItem
    {
        /// <summary>
        /// Weld passed to the constructor and returned by the Weld override.
        /// </summary>
        private IWeldObject _weld;

        internal RenderWeldItem(IWeldObject weld) : base(weld)
        {
            _weld = weld;
        }

        public override IWeldObject Weld
        {
            get { return _weld; }
        }
    }



    /// <summary>
    /// Constraint item that computes constraint values whose positions is
    /// three-point driven (angle, distance, and offset).
    /// </summary>
    internal class SketchConstraintItem3 : SketchConstraintItem
    {
        /// <summary>
        /// Stamps, visibility flags, anchors and directions for the second and third selected
        /// curves; the first curve's values live in the base class.
        /// </summary>
        internal ObjectId UpdateState2;
        internal ObjectId UpdateState3;
        internal bool Visible2;
        internal bool Visible3;
        internal Point3D Anchor2;
        internal Point3D Anchor3;
        internal Vector Dir2;
        internal Vector Dir3;

        internal SketchConstraintItem3(ISketchConstraintProxy constraint)
            : base(constraint)
        {
        }

        /// <summary>
        /// Needs at least three dimension selections. The item counts as current only when the
        /// definition stamp and all three curve stamps match those stored.
        /// </summary>
        internal override bool Compare(ISketchConstraintProxy constraint)
        {
            if (UpdateState != constraint.Definition.UpdateState)
                return false;

            IList<SketchSelection> selections = constraint.DimensionSelections;
            if (UpdateState1 != SketchConstraintItem.GetUpdateState(selections[0].CurveEval))
                return false;
            if (UpdateState2 != SketchConstraintItem.GetUpdateState(selections[1].CurveEval))
                return false;
            if (UpdateState3 != SketchConstraintItem.GetUpdateState(selections[2].CurveEval))
                return false;

            return true;
        }

        /// <summary>
        /// Visibility is checked once per distinct curve object. When c2 is the same object as c1,
        /// Visible2 is left as it was, and likewise for Visible3. Always returns true.
        /// </summary>
        internal override bool TryUpdateConstraintItem(ISketchConstraintProxy constraint, Direction dirZ, IHasVisualOverride overrides)
        {
            IList<SketchSelection> selections = constraint.DimensionSelections;

            ISketchCurve c1 = selections[0].CurveEval as ISketchCurve;
            ISketchCurve c2 = selections[1].CurveEval as ISketchCurve;
            ISketchCurve c3 = selections[2].CurveEval as ISketchCurve;

            Visible1 = AppearanceHelper.IsVisible(c1, overrides);
            if ((object)c2 != (object)c1)
                Visible2 = AppearanceHelper.IsVisible(c2, overrides);
            if ((object)c3 != (object)c2 && (object)c3 != (object)c1)
                Visible3 = AppearanceHelper.IsVisible(c3, overrides);

            return true;
        }
    }


    /// <summary>
    /// Constraint item that computes constraint values whose positions is
    /// four-point driven (angle, distance, and offset).
    /// </summary>
    internal class SketchConstraintItem4 : SketchConstraintItem
    {
        /// <summary>
        /// Same layout as the three-point item, extended to a fourth selected curve.
        /// </summary>
        internal ObjectId UpdateState2;
        internal ObjectId UpdateState3;
        internal ObjectId UpdateState4;
        internal bool Visible2;
        internal bool Visible3;
        internal bool Visible4;
        internal Point3D Anchor2;
        internal Point3D Anchor3;
        internal Point3D Anchor4;
        internal Vector Dir2;
        internal Vector Dir3;
        internal Vector Dir4;

        internal SketchConstraintItem4(ISketchConstraintProxy constraint)
            : base(constraint)
        {
        }

        /// <summary>
        /// Needs at least four dimension selections; any changed stamp among the definition and the
        /// four curves makes the item stale.
        /// </summary>
        internal override bool Compare(ISketchConstraintProxy constraint)
        {
            if (UpdateState != constraint.Definition.UpdateState)
                return false;

            IList<SketchSelection> selections = constraint.DimensionSelections;
            if (UpdateState1 != SketchConstraintItem.GetUpdateState(selections[0].CurveEval))
                return false;
            if (UpdateState2 != SketchConstraintItem.GetUpdateState(selections[1].CurveEval))
                return false;
            if (UpdateState3 != SketchConstraintItem.GetUpdateState(selections[2].CurveEval))
                return false;
            if (UpdateState4 != SketchConstraintItem.GetUpdateState(selections[3].CurveEval))
                return false;

            return true;
        }

        /// <summary>
        /// As with the three-point item, a repeated curve object leaves its visibility flag
        /// unchanged. A null fourth curve also leaves Visible4 unchanged. Always returns true.
        /// </summary>
        internal override bool TryUpdateConstraintItem(ISketchConstraintProxy constraint, Direction dirZ, IHasVisualOverride overrides)
        {
            IList<SketchSelection> selections = constraint.DimensionSelections;

            ISketchCurve c1 = selections[0].CurveEval as ISketchCurve;
            ISketchCurve c2 = selections[1].CurveEval as ISketchCurve;
            ISketchCurve c3 = selections[2].CurveEval as ISketchCurve;
            ISketchCurve c4 = selections[3].CurveEval as ISketchCurve;

            Visible1 = AppearanceHelper.IsVisible(c1, overrides);
            if ((object)c2 != (object)c1)
                Visible2 = AppearanceHelper.IsVisible(c2, overrides);
            if ((object)c3 != (object)c2 && (object)c3 != (object)c1)
                Visible3 = AppearanceHelper.IsVisible(c3, overrides);
            if ((object)c4 != null && (object)c4 != (object)c3 && (object)c4 != (object)c2 && (object)c4 != (object)c1)
                Visible4 = AppearanceHelper.IsVisible(c4, overrides);

            return true;
        }
    }

}
