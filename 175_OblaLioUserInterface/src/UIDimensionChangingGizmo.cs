/*
 * Base for gizmos that drag one or more UIDimensions into new geometry. During a drag,
 * TryConvertCursorRay turns the cursor ray into a point. It uses the dimensions' common line or
 * circle, a preselected object projected onto that curve, or the section plane. Move then passes
 * the point to SetPosition. The first Move of a drag gathers dimensions sharing the first one's
 * base point and snapshots their state. The subclass supplies snapshot, restore, positioning and
 * support checks, and this class restores the snapshot when SetPosition refuses or the drag is
 * aborted.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// <para>
    /// Represents a <see cref="UIDimension"/> gizmo that causes the UIDimension(s) to change geometry.
    /// </para>
    /// </summary>
    public abstract class UIDimensionChangingGizmo :
        MoveableUIObject,
        ISelectionHitComparable,
        ISelectionPostFilter,
        ICustomSelection
    {
        /// <summary>
        /// <para>
        /// The distance away from the UIDimension origin, where gizmos are drawn.
        /// </para>
        /// </summary>
        public const double PixelRadius = 10;

        // The UIDimensionChangingGizmo represents the first UIDimension found,
        // but all UIDimensions at the same location will also be changed as a group
        private List<UIDimension> allDimensions = new List<UIDimension>();
        private readonly UIDimension firstDimension;
        /// <summary>
        /// When true, FindOtherDimensions adds nothing, so only firstDimension is edited.
        /// </summary>
        private readonly bool separate;

        // Used to determine whether or not the active tool allows the UIDimension to move off the common plane.
        protected readonly bool isMoveGridTool;

        /// <summary>
        /// Snapshot from GetInitialState, taken on the first Move of a drag and cleared on abort or
        /// completion; null means none is held.
        /// </summary>
        private object initialState;
        /// <summary>
        /// First dimension's StartAnchorSelection at snapshot time, restored to every dimension
        /// along with initialState.
        /// </summary>
        private IEvaluation initialSelected;

        protected UIDimensionChangingGizmo(UIDimension firstDimension, bool separate)
            : base(firstDimension.Parent)
        {
            this.firstDimension = firstDimension;
            allDimensions.Add(firstDimension);
            this.separate = separate;
            // Paired with the unsubscribe in Dispose, so the window stops calling a disposed
            // gizmo.
            Window.PreselectionChanged += Window_PreselectionChanged;
            
            var activeTool = Window.ActiveTool as ICustomUIDimensionSelectability;
            if (activeTool != null && activeTool.AllowOffPlaneDimension)
            {
                isMoveGridTool = true;
            }
        }

        /// <summary>
        /// True only while the active tool's selected handle is one of these gizmos and a mouse
        /// operation is running.
        /// </summary>
        public static bool IsGizmoActive(IInteractionWindow window)
        {
            var gizmo = window.ActiveTool.SelectedHandle as UIDimensionChangingGizmo;
            return gizmo != null && gizmo.MouseOperation != MouseOperation.None;
        }

        /// <summary>
        /// Replays the current cursor line as a mouse move during a drag, so the geometry follows a
        /// change of preselection even when the mouse has not moved.
        /// </summary>
        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            if (MouseOperation != MouseOperation.None && CurrentContext.ActiveGraphics.CursorLine != null)
            {
                MouseMoved(CurrentContext.ActiveGraphics.CursorLine);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Window.PreselectionChanged -= Window_PreselectionChanged;
            }
            base.Dispose(disposing);
        }

        public override IInteractionContext CurrentContext
        {
            get { return firstDimension.CurrentContext; }
        }

        /// <summary>
        /// Merges coincident dimensions into the group without duplicates; Move calls it before
        /// taking the snapshot.
        /// </summary>
        protected void FindOtherDimensions()
        {
            if (separate)
            {
                return;
            }

            foreach (var dimension in CurrentlyCoincidentDimensions)
            {
                if (!allDimensions.Contains(dimension))
                {
                    allDimensions.Add(dimension);
                }
            }
        }

        /// <summary>
        /// Matches base points by exact equality with firstDimension's base point; yields nothing
        /// once firstDimension is disposed.
        /// </summary>
        public IEnumerable<UIDimension> CurrentlyCoincidentDimensions
        {
            get
            {
                if (firstDimension.IsDisposed)
                {
                    yield break;
                }

                var thePoint = firstDimension.BasePoint;
                foreach (var dimension in Parent.UIObjects.Filter<UIDimension>())
                {
                    if (SupportsOperation(dimension) && thePoint == dimension.BasePoint)
                    {
                        yield return dimension;
                    }
                }
            }
        }

        /// <summary>
        /// Yields live, supported group members that share the first yielded member's base point.
        /// For example, A at (0,0,0), B at (1,0,0) and C at (0,0,0) yield A and C, so a member that
        /// moved away drops out.
        /// </summary>
        public IEnumerable<UIDimension> Dimensions
        {
            get
            {
                Point3D? thePoint = null;
                foreach (var dimension in allDimensions)
                {
                    if (!dimension.IsDisposed && SupportsOperation(dimension))
                    {
                        if (thePoint == null || thePoint == dimension.BasePoint)
                        {
                            if (SupportsOperation(dimension))
                            {
                                thePoint = dimension.BasePoint;
                                yield return dimension;
                            }
                        }
                    }
                }
            }
        }

        protected static Point3D? GetLocation(IEnumerable<UIDimension> dimensions)
        {
            UIDimension first = null;
            foreach (var dimension in dimensions)
            {
                first = dimension;
                break;
            }

            if (first != null)
            {
                return first.BasePoint;
            }
            return null;
        }

        /// <summary>
        /// With no live dimension the gizmo removes itself and fails; otherwise the common curve is
        /// tried first and the section plane only if that fails.
        /// </summary>
        protected override bool TryConvertCursorRay(ILine ray, out Point3D point)
        {
            UIDimension first = null;
            foreach (var dimension in Dimensions)
            {
                first = dimension;
                break;
            }

            if (first == null)
            {
                ExitReanchor();
                return TryGetHelper.Failed(out point);
            }

            var plane = UIDimensionHelper.GetCommonPlane(Dimensions, isMoveGridTool);

            return TryConvertCursorRayFromCurve(UIDimensionHelper.GetCommonCurve(Parent), plane, ray, out point)
                   || TryConvertCursorRayFromSectionPlane(plane, ray, out point);
        }

        /// <summary>
        /// Works only while the section view is shown; a sketch snap near the ray's hit on the
        /// plane replaces the raw hit.
        /// </summary>
        private bool TryConvertCursorRayFromSectionPlane(IPlane plane, ILine cursorRay, out Point3D point)
        {
            if (!Window.ShowSection)
            {
                return TryGetHelper.Failed(out point);
            }
            Point3D temp;
            if (!plane.TryGetPointInPlane(cursorRay, out temp))
            {
                return TryGetHelper.Failed(out point);
            }

            Point3D? snap = CurrentContext.SnapManager.SnapSketch(temp);
            point = snap ?? temp;
            return true;
        }

        private bool TryConvertCursorRayFromCurve(ICurve commonCurve, IPlane plane, ILine ray, out Point3D point)
        {
            if (commonCurve == null)
            {
                return TryGetHelper.Failed(out point);
            }

            var commonLine = commonCurve as ILine;
            var commonCircle = commonCurve as ICircle;

            // With a preselection, the point is the preselected object's projection onto the
            // common line or circle. When no projection exists this method fails, and the caller
            // falls back to the section plane.
            if (CurrentContext.Preselection != null)
            {
                Point3D? pointOut = null;
                if (commonLine != null)
                {
                    pointOut = DirectedDistanceUIDimensionGeometry.TryGetProjectedBasePoint(
                        CurrentContext.Preselection,
                        commonLine,
                        CurrentContext.PreselectionPoint.ApproximatePoint);
                }
                else if (commonCircle != null)
                {
                    pointOut = AngleUIDimensionGeometry.TryGetProjectedBasePoint(
                        CurrentContext.Preselection,
                        commonCircle,
                        CurrentContext.PreselectionPoint.ApproximatePoint);
                }
                if (pointOut != null)
                {
                    point = pointOut.Value;
                    return true;
                }
            }
            else if (commonLine != null)
            {
                // A ray parallel to the common line yields no point.
                if (!commonLine.Direction.IsParallelTo(ray.Direction))
                {
                    Point3D p1 = Point3D.Origin, p2 = Point3D.Origin;
                    // Without a section view, or with a tool that allows off-plane dimensions, the
                    // point is the first of the two closest points between the common line and the
                    // ray.
                    if (!Window.ShowSection || isMoveGridTool)
                    {
                        if (DimensionHelper.LineLineIntersection(commonLine, ray, ref p1, ref p2))
                        {
                            point = p1;
                            return true;
                        }
                    }

                    // In section view the ray's hit on the common plane is projected onto the
                    // common line.
                    if (Window.ShowSection && plane.TryGetPointInPlane(ray, out p2))
                    {
                        point = commonLine.ProjectPoint(p2).Point;
                        return true;
                    }

                    return TryGetHelper.Failed(out point);
                }
            }
            else if (commonCircle != null)
            {
                // For a circle the point is where the ray crosses the circle's own plane, with no
                // snapping.
                var commonPlane = new Plane(commonCircle.Origin, commonCircle.DirX, commonCircle.DirY);
                return commonPlane.TryGetPointInPlane(ray, out point);
            }

            return TryGetHelper.Failed(out point);
        }

        protected override void Move(Point3D startPoint, Point3D dragPoint, bool complete)
        {
            UIDimension first = null;
            foreach (var dimension in Dimensions)
            {
                first = dimension;
                break;
            }

            if (first == null)
            {
                ExitReanchor();
                return;
            }

            // Only the first Move of a drag gathers the group and snapshots it; if GetInitialState
            // returns null, initialState stays null and the next Move tries again.
            if (initialState == null)
            {
                FindOtherDimensions();
                initialState = GetInitialState();
                initialSelected = first.StartAnchorSelection;
            }

            // A refused position rolls geometry and anchor selection back to the start of the
            // drag, not to the last accepted move.
            if (!SetPosition(dragPoint, CurrentContext.Preselection))
            {
                RestoreInitialState(initialState);

                foreach (var dimension in Dimensions)
                {
                    dimension.StartAnchorSelection = initialSelected;
                }
            }
        }

        public override bool AbortMouseOperation()
        {
            if (initialState != null)
            {
                RestoreInitialState(initialState);
                foreach (var dimension in Dimensions)
                {
                    dimension.StartAnchorSelection = initialSelected;
                }
                // Cleared so the next drag takes a fresh snapshot.
                initialState = null;
            }
            return base.AbortMouseOperation();
        }

        protected override void OnMouseOperationCompleted(EventArgs e)
        {
            // Keeps the changes; clearing the snapshot makes the next drag start from the new
            // state.
            initialState = null;
            base.OnMouseOperationCompleted(e);
        }

        /// <summary>
        /// Ranks by distance along the ray first. On a tie, it returns -1 against a UIDimension or
        /// a child of one. A MoveBasePointGizmo returns 1 against a ChangeReferenceAngleGizmo, and
        /// the reverse pairing returns -1.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            var comparison = Accuracy.CompareDoubles(myDistanceAlong, other.DistanceAlong);
            if (comparison != 0)
            {
                return comparison;
            }

            var parentOrSelf = other.Target as UIObject;
            if (parentOrSelf != null)
            {
                if (parentOrSelf is UIDimension || (parentOrSelf.Parent is UIDimension))
                {
                    return -1;
                }
            }

            if (this is MoveBasePointGizmo && other.Target is ChangeReferenceAngleGizmo)
            {
                return 1;
            }
            if (other.Target is MoveBasePointGizmo && this is ChangeReferenceAngleGizmo)
            {
                return -1;
            }

            return 0;
        }

        protected abstract object GetInitialState();
        protected abstract void RestoreInitialState(object state);
        protected abstract bool SetPosition(Point3D movePoint, IEvaluation selection);

        public abstract bool SupportsOperation(UIDimension dimension);
        public abstract void ExitReanchor();

        protected void ExitReanchor<T>() where T : UIObject
        {
            // Members are collected first because Parent.Remove would otherwise change
            // Parent.UIObjects while it is being walked.
            List<T> remove = new List<T>();
            foreach (var member in Parent.UIObjects.Filter<T>())
            {
                remove.Add(member);
            }

            foreach (var member in remove)
            {
                Parent.Remove(member);
                // Tool references to a removed gizmo are cleared too, so the tool does not keep
                // driving it.
                if (Window.ActiveTool.SelectedHandle == member)
                {
                    Window.ActiveTool.SelectedHandle = null;
                }
                if (Window.ActiveTool.InteractionHandler == member)
                {
                    Window.ActiveTool.InteractionHandler = null;
                }
            }
        }

        /// <summary>
        /// Removes every changing gizmo under uiObject through each one's own ExitReanchor, which
        /// removes all gizmos of its type from their parent.
        /// </summary>
        public static void ExitReanchor(UIObject uiObject)
        {
            foreach (var gizmo in uiObject.UIObjects.Copy().Filter<UIDimensionChangingGizmo>())
            {
                gizmo.ExitReanchor();
            }
        }

        /// <summary>
        /// With no common curve every target passes; with a line or circle a target passes only if
        /// its base point projects onto that curve.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            var commonCurve = UIDimensionHelper.GetCommonCurve(Parent);

            if (commonCurve == null)
            {
                return true;
            }

            var commonLine = commonCurve as ILine;
            var commonCircle = commonCurve as ICircle;

            if (commonLine != null)
            {
                return DirectedDistanceUIDimensionGeometry.TryGetProjectedBasePoint(
                    target,
                    commonLine) != null;
            }
            else if (commonCircle != null)
            {
                return AngleUIDimensionGeometry.TryGetProjectedBasePoint(
                    target,
                    commonCircle) != null;
            }
            return true;
        }

        /// <summary>
        /// True for no custom selection and for adding a dimension partner; null for every other
        /// type.
        /// </summary>
        public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            if (customSelectionType == CustomSelectionType.None || customSelectionType == CustomSelectionType.AddDimensionPartner)
            {
                return true;
            }
            return null;
        }
    }
}
