using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;
using OblaLio;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Drag handle that rotates geometry about the axis of its circular track; drag values are
    /// angles in radians.
    /// </summary>
    internal class PullRotateHandle : TrackTransformHandle
    {
        /// <summary>
        /// Should snapping be performed
        /// </summary>
        private readonly IPlane snapPlane;
        /// <summary>
        /// Did we snap?
        /// </summary>
        private bool snapped;
        /// <summary>
        /// Algorithm normal face
        /// </summary>
        private readonly INominalFace nomFace;
        /// <summary>
        /// List of points defining the rotation axis
        /// </summary>
        private readonly Point3D[] axisPolyline;
        /// <summary>
        /// Is the rotation axis reversed?
        /// </summary>
        public bool ReverseDirection { get; private set; }

        /// <summary>
        /// The handle sits at the start of its circular track. With showAxis the rotation axis is
        /// drawn across the extent of the axis box (its corners projected onto the axis).
        /// </summary>
        public PullRotateHandle(IInteractionWindow window, INominalFace nomFace, ITrimmedCurve circle, Point3D center,
            IPlane snapPlane, Box axisBox, bool showAxis)
            : this(window, nomFace, circle, circle.StartPoint)
        {
            this.snapPlane = snapPlane;
            if (showAxis && !axisBox.IsEmpty)
            {
                Direction axisDirection = circle.GetGeometry<ICircle>().Axis.Direction;
                double min = double.MaxValue;
                double max = double.MinValue;
                foreach (Point3D corner in axisBox.Corners)
                {
                    double along = Vector.Dot(corner - center, axisDirection);
                    min = Math.Min(min, along);
                    max = Math.Max(max, along);
                }
                axisPolyline = new Point3D[] { center + axisDirection * min, center + axisDirection * max };
            }
        }

        protected PullRotateHandle(IInteractionWindow window, INominalFace nomFace, ITrimmedCurve track, Point3D location)
            : base(window, location)
        {
            this.nomFace = nomFace;
            SetTrack(track);
        }

        /// <summary>
        /// Gets the list of snaps to ignore while sketching.
        /// </summary>
        public override ICollection<SnapType> SnapIgnoreList
        {
            get
            {
                return CollectionHelper.Create(
                    SnapType.Silhouette,
                    SnapType.ModelOutlineSolid);
            }
        }

        /// <summary>
        /// Should this handle be visually selected (by hover)
        /// </summary>
        protected override bool SuppressHandleSelection(bool isPrimaryView)
        {
            return isPrimaryView;
        }

        /// <summary>
        /// Get the dimension type
        /// </summary>
        public override ValueInfo<double> DimensionType
        {
            get
            {
                return AngleValueInfo.Instance;
            }
        }

        /// <summary>
        /// direction in which to rotate the body
        /// </summary>
        public Direction RotateDirection
        {
            get
            {
                if (ReverseDirection)
                    return -Track.Evaluate(0.0).Tangent;
                else
                    return Track.Evaluate(0.0).Tangent;
            }
        }

        /// <summary>
        /// axis about which to rotate the body
        /// </summary>
        public ILine Axis
        {
            get
            {
                if (ReverseDirection)
                    return Circle.Axis.Reverse;
                else
                    return Circle.Axis;
            }
        }

        /// <summary>
        /// The design circle. Normal would point in the rotation direction
        /// if you weren't dragging
        /// </summary>
        protected ICircle Circle
        {
            get
            {
                return Track?.GetGeometry<ICircle>();
            }
        }

        public override void MouseDown(ILine cursorRay)
        {
            if (IsHighlighted)
            {
                // Clicking the highlighted handle flips direction instead of starting a drag, and
                // the active revolve puller is flipped too so the two stay in agreement.
                ReverseDirection = !ReverseDirection;
                if (Window.ActiveTool is PullTool activeTool)
                {
                    if (activeTool.ActivePuller is RevolvePuller rev)
                        rev.ReverseDirection();
                }
                // Redraw at once so the arrow and preview show the new direction.
                Window.UpdateScenes();
            }
            else
                base.MouseDown(cursorRay);
        }

        /// <summary>
        /// Update the snap manager.
        /// </summary>
        /// <param name="cursorRay">the ray generated by a mouse click in screen space.</param>
        /// <param name="dragAngle">point along the track, in radians</param>
        /// <returns>the snap instance, or null if nothing was snapped</returns>
        protected override SnapInstance Snap(ILine cursorRay, ref double dragAngle)
        {
            // Cleared on every call so Render draws snap feedback only for the latest drag.
            snapped = false;
            // Work on a copy so the caller's angle changes only when a snap is found.
            double dragValue = dragAngle;
            var snap = SnapImpl(cursorRay, ref dragValue);
            if (snap != null)
            { 
                snapped = true;
                dragAngle = dragValue;
            }
            return snap;
        }

        private SnapInstance SnapImpl(ILine cursorRay, ref double location)
        {
            // No solid snapping while angular snapping is enabled or when there is no snap plane.
            if (CurrentContext.SnapManager.IsSnapAngularEnabled || snapPlane == null)
                return null;

            // Rotate the snap plane to where the current drag angle has carried it, so snaps are
            // tested against the moved geometry.
            Matrix xform = Matrix.CreateRotationAboutAxis(
                Axis, GetDragValueAlongTrack(location));
            IPlane transformedSnapPlane = snapPlane.CreateTransformedCopy(xform);
            // always set the axis because the snapping ones need to be the same
            this.CurrentContext.SnapManager.ReferenceAxis = Axis;
            ICollection<SnapType> set = new List<SnapType>();
            if (nomFace != null)
            {
                set.Add(SnapType.Silhouette);
                set.Add(SnapType.ModelOutlineSolid);
            }
            SnapInstance snapInfo = this.CurrentContext.SnapManager.SnapSolid(cursorRay,
                transformedSnapPlane, set);

            if (snapInfo == null)
                return null;

            // A snap on the circle's centre gives no direction from the axis, so it is rejected.
            if (snapInfo.SnapPoint == Circle.Origin)
                return null;

            Direction snapDir;

            if (snapInfo.SnapObject is SnapFaceCandidate sfc )
            {
                // A face snap whose midpoint lies in the unrotated snap plane would only snap back
                // to the start, so it is rejected.
                if (snapPlane.ContainsPoint(sfc.MidPoint))
                    return null;
            }
            // The direction from the centre to the snap point, crossed with the axis, is the
            // tangent there and is used to measure the angle.
            snapDir = Vector.Cross((snapInfo.SnapPoint - Circle.Origin), Circle.Direction).Direction;

            double dragAngle = snapInfo.SnapValue;
            // A zero snap value means the snap gave no angle, so one is computed from the
            // geometry.
            if (dragAngle == 0.0)
            {
                // compute the drag angle relative to the reference snapping plane.
                dragAngle = AngleHelper.Asin(Vector.Tripple(transformedSnapPlane.DirZ, snapDir, Circle.Direction));
                // Asin only returns -pi/2 to pi/2, so the sign is set separately from which side
                // of the rotated plane the snap direction falls on.
                if (Vector.Dot(snapDir, transformedSnapPlane.DirZ) < 0.0)
                    dragAngle = -dragAngle;
            }

            // The angle is relative to the rotated plane, so it is added to the current location.
            location += dragAngle;
            // Rotate again to the corrected angle and snap once more, so the returned snap matches
            // the final position.
            xform = Matrix.CreateRotationAboutAxis(Axis, GetDragValueAlongTrack(location));
            transformedSnapPlane = snapPlane.CreateTransformedCopy(xform);
            // Perform subsequent snapping.
            return CurrentContext.SnapManager.SnapSolid(cursorRay, transformedSnapPlane, set);
        }

        /// <summary>
        /// Render the rotation preview.
        /// </summary>
        /// <param name="render">Keeper of drawing state, used for drawing</param>
        /// <param name="pixelSize">The size of a pixel</param>
        public override void RenderPreview(IGraphics render, double pixelSize)
        {
            ToolHelper.RenderRotatePreview(render, nomFace, Transformation, Axis);
        }

        /// <summary>
        /// Render the handle.
        /// </summary>
        /// <param name="render">Keeper of drawing state, used for drawing</param>
        /// <param name="pixelSize">The size of a pixel</param>
        /// <param name="highLight">Whether the handle should be highlighted</param>
        /// <returns>whether the handle requires a redraw for some reason</returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Color color = PullToolHelper.GetHandleColor(IsDragging, highLight);
            double radius = PullToolHelper.CalcRadius(render, pixelSize);

            // The arrow is drawn with the normal negated, so it points against the circle's stored
            // direction.
            PullToolHelper.DrawRotateArrow(render, pixelSize, Transformation,
                Circle.Origin,-Circle.DirZ, radius, color, IsEffectivelyLocked);

            if (axisPolyline != null)
                render.DrawLine(axisPolyline, LineAppearance.ConstructionRubberbandLine);

            if ( snapped )
                render.DrawSnapManager();
            
            return false;
        }

        /// <summary>
        /// Get the line chain corresponding to a single segment handle
        /// </summary>
        /// <param name="render">Keeper of drawing state, used for drawing</param>
        /// <param name="pixelSize">The size of a pixel</param>
        /// <param name="scale">The zoom value</param>
        /// <param name="hitRadius">the hit radius of circle control handles</param>
        /// <returns>line chain for a handle</returns>
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            double radius = PullToolHelper.CalcRadius(render, pixelSize);
            hitRadius = null;
            return PullToolHelper.GetArc(Circle.Origin, Circle.DirZ, radius, Transformation);
        }

        /// <summary>
        /// Move the pulled edge to a specific location (in radians)
        /// </summary>
        /// <param name="value">the new drag value</param>
        public override void GoToValueInDrag(double value)
        {
            // Typed values are limited to one full turn either way; for example 7.0 becomes 2*pi,
            // which is about 6.283.
            if (value > Math.PI * 2)
                value = Math.PI * 2;
            if (value < -Math.PI * 2)
                value = -Math.PI * 2;
            GoToRelativeValue(value);
        }

        /// <summary>
        ///  Set a new drag value.
        /// </summary>
        /// <param name="value">the new drag value</param>
        public override void SetLocationFromValue(double value)
        {
            // The value is treated as absolute from zero rather than relative to where the drag
            // started.
            StartValue = 0;
            AbsoluteDragValue = value;
        }

        /// <summary>
        /// Nudge the pulling amount
        /// </summary>
        /// <param name="direction">the nudge direction</param>
        /// <param name="type">the nudge type</param>
        public override void Nudge(NudgeDirection direction, NudgeType type)
        {
            double angle = NudgeHelper.GetNudgeAngle(type);
            DoNudge(direction, type, angle);
        }
    }
}
