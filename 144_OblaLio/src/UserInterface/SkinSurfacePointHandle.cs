/*
 * Implements a draggable point handle for the skin surface tool that stays on one mesh, the
 * constraint. MouseDown unregisters the tool's pickbox plugin, saves the start point and takes the
 * tool's focus. MouseMoved re-hits the active view, snaps to an edge point, to an edge's curve or
 * to the raw hit, and refreshes the tool's preview. EndDrag registers the plugin again and raises
 * Changed with ignore false only if the point moved. Dispose registers the plugin again, clears
 * the focus and removes the handle from the tool.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public class SkinSurfacePointHandle : UIObject, ISelectionHitComparable
    {
        readonly SkinSurfaceTool tool;
        public bool Locked { get; set; }

        const int SelectedHandleSize = 7;
        const int UnselectedHandleSize = 4;

        readonly IMesh constraint;

        public IMesh Constraint
        {
            get { return constraint; }
        }

        public IGeometric Geometry { get; private set; }

        public IEdgePoint EdgeStartEnd
        {
            // Null when there is no geometry, when it is deleted or when it is not an IEdgePoint.
            get { return Geometry == null || Geometry.IsDeleted ? null : Geometry as IEdgePoint; }
        }

        public ICollection<INominalEdge> Edges
        {
            get
            {
                // Each call builds a new collection. An edge gives itself as the single item, an
                // edge point gives its adjacent edges from the helper, and anything else gives an
                // empty list.
                if (Geometry == null || Geometry.IsDeleted)
                    return new List<INominalEdge>();
                var edge = Geometry as INominalEdge;
                if (edge != null)
                    return new[] { edge };

                var geomPoint = Geometry as IEdgePoint;
                if (geomPoint != null)
                    return SkinSurfaceHelper.GetAdjacentEdges(EdgeStartEnd);

                return new List<INominalEdge>();
            }
        }

        public bool IsSelected
        {
            // The tool holds one FocusedHandle, so at most one handle reports selected at a time.
            get { return tool.FocusedHandle == this; }
        }

        public bool IsMouseOver { get; set; }

        Point3D _Point;

        public Point3D Point
        {
            get { return _Point; }
            private set
            {
                // Changed is raised only on a real change, with ignore left at its default of
                // true. Only EndDrag passes false.
                if (_Point != value)
                {
                    _Point = value;
                    if (Changed != null)
                        Changed(this);
                }
            }
        }

        public bool UpdateOnMouseMove { get; set; }

        public delegate void ChangedEventHandler(object sender, bool ignore = true);

        public event ChangedEventHandler Changed;

        bool _IsVertex = false;

        public bool IsVertex
        {
            get { return _IsVertex; }
            set
            {
                if (_IsVertex != value)
                {
                    _IsVertex = value;
                    if (Changed != null)
                        Changed(this);
                }
            }
        }

        Point3D PreDragPoint { get; set; }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;
            }
        }

        public override bool AbortMouseOperation()
        {
            OnMouseOperationAborted(EventArgs.Empty);
            return true;
        }

        public override MouseOperation MouseOperation
        {
            get { return MouseOperation.NoneWithSelection; }
        }

        public override void MouseDown(ILine cursorRay)
        {
            // The plugin stays removed for the whole drag. EndDrag and Dispose register it again.
            tool.UnregisterPlugin(tool.pickboxPlugin);
            PreDragPoint = Point;
            tool.FocusedHandle = this;
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            // Hit-tests with the active view's own cursor ray, not the cursorRay argument.
            SelectionHitList sel2 = Window.ActiveView.GetSelectionHitList(Window.ActiveView.CursorRay, new SelectionHitListParams(false, true, false));
            IMeshPoint constraintPoint;
            IEdgePoint meshEdgePoint;
            INominalEdge meshEdge;
            SkinSurfaceHelper.GetRefinedHit(Window, sel2, tool.SelectionMode() == SkinSurfaceToolHandler.SelectionMode.Freehand, out constraintPoint, out meshEdgePoint, out meshEdge);
            // If no hit targets the refined mesh point, the handle does not move.
            SelectionHit constraintHit = sel2.FirstOrDefault(h => h.Target == constraintPoint);

            if (constraintHit != null)
            {
                // Snaps in priority order: the edge point's exact position, then the hit projected
                // onto the edge's trimmed curve, then the raw refined hit.
                Point3D? refinedPoint = meshEdgePoint != null ? meshEdgePoint.Point : (meshEdge != null ? meshEdge.TrimmedCurve.ProjectPoint(constraintHit.RefinedPoint).Point : constraintHit.RefinedPoint);
                // Hits on other meshes are ignored, and so are hits at the current point. This way
                // Geometry, Changed and the preview only update on actual movement.
                if (constraintPoint != null && constraintPoint.Parent == constraint && refinedPoint.HasValue && Point != refinedPoint)
                {
                    if (meshEdgePoint != null)
                        Geometry = meshEdgePoint;
                    else if (meshEdge != null)
                        Geometry = meshEdge;
                    else
                        Geometry = null;
                    Point = refinedPoint.Value;
                    tool.UpdateSkinPreview();
                }
            }

            // Always reports the move as handled, even when the handle stays put.
            return true;
        }

        public override void EndDrag(ILine cursorRay)
        {
            tool.RegisterPlugin(tool.pickboxPlugin);

            // A drag that ends where it started raises no final Changed.
            if (PreDragPoint != Point)
            {
                if (Changed != null)
                    Changed(this, false);
            }
        }

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Hit testing also sets IsMouseOver, which Render reads to pick the sphere size.
            if (cursorRay.IsSelectPoint(Point))
            {
                IsMouseOver = true;
                return new SelectionHit(this, Point, cursorRay.Ray);
            }
            else
            {
                IsMouseOver = false;
                return SelectionHit.Empty;
            }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Color color = ToolHelper.GetHandleColor(IsVertex ? Color.Blue : Color.Yellow, IsSelected, highLight);
            // Alpha 128 makes the handle half transparent.
            color = System.Drawing.Color.FromArgb(128, color);
            // Multiplying by pixelSize keeps the size steady on screen. For example, it is 7 pixel
            // units when hovered or selected and 4 otherwise.
            double handleSize = IsMouseOver || IsSelected ? SelectedHandleSize : UnselectedHandleSize;
            render.DrawSphere(Point, pixelSize * handleSize, color, DepthBuffer.ReadWrite, false, false, Geometry != null);
            // An edge-point handle gets an inner yellow sphere of half the size, drawn with depth
            // read-only.
            if (EdgeStartEnd != null)
                render.DrawSphere(Point, pixelSize * handleSize / 2, System.Drawing.Color.Yellow, DepthBuffer.ReadOnly, false, false, false);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            tool.RegisterPlugin(tool.pickboxPlugin);
            if (tool.FocusedHandle == this) tool.FocusedHandle = null;
            tool.RemoveHandle(this);
            base.Dispose(disposing);
        }

        internal SkinSurfacePointHandle(SkinSurfaceTool tool, IMesh constraint, Point3D point, IGeometric geometry = null)
            : base(tool.Window.RootUIObject)
        {
            this.constraint = constraint;
            // No one can have subscribed to Changed yet, so this assignment raises no event.
            Point = point;
            this.tool = tool;
            // Creating a handle clears whichever handle the tool had focused.
            tool.FocusedHandle = null;
            Geometry = geometry;
        }

        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            // Against a curve handle, this handle always sorts first. Otherwise the smaller
            // DistanceAway sorts first.
            if (other.Target is SkinSurfaceCurveHandle) return -1;
            return myDistanceAway.CompareTo(other.DistanceAway);
        }
    }
}
