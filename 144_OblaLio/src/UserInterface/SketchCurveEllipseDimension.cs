/*
 * Puts three dimensions on an ellipse sketch curve: major axis, minor axis, and a rotation angle
 * marked by a null isMajorAxis. UpdateDimensionFromEval derives each one's geometry and target
 * point from the ellipse, and MoveCurve turns an edited value into a DragCurvesCommand that the
 * session executes, clearing the drag context cache afterwards. SetupEllipseDimensions adds all
 * three to the root UI object and focuses the major-axis text.
 */
using System;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal partial class SketchCurveEllipseDimension : SketchModificationDimension
    {
        public static void SetupEllipseDimensions(IInteractionWindow window, ISketchCurve curve,
            SketchDragContext context)
        {
            var root = window.RootUIObject;

            // A curve whose geometry is not an ellipse gets no dimensions at all.
            if (curve.TrimmedCurve.GetGeometry<IEllipse>() == null)
                return;

            var major = new SketchCurveEllipseDimension(root, context, curve, true);
            var minor = new SketchCurveEllipseDimension(root, context, curve, false);
            var radial = new SketchCurveEllipseDimension(root, context, curve, null);

            root.Add(major);
            root.Add(minor);
            root.Add(radial);

            root.RootUIObject.SetFocus(major.DimensionText);
        }

        private readonly ISketchCurve curve;
        private readonly SketchDragContext context;

        /// <summary>
        /// true for the major axis, false for the minor axis, null for the rotation angle.
        /// </summary>
        private bool? isMajorAxis;

        public SketchCurveEllipseDimension(UIObject parent, SketchDragContext context, ISketchCurve curve, bool? isMajorAxis)
            : base(parent, curve, null, null, false)
        {
            this.context = context;
            this.curve = curve;
            this.isMajorAxis = isMajorAxis;
            // Computes geometry and target point right away, so each new dimension is placed
            // before it is added to the root.
            UpdateDimensionFromEval();
        }

        public override ISketchCurve Curve
        {
            get { return curve; }
        }

        public override bool AllowChangingReferenceDirection
        {
            // Only the angle dimension lets its reference direction be changed.
            get { return !isMajorAxis.HasValue; }
        }

        public override bool AllowReanchoring
        {
            get { return false; }
        }

        protected override void MoveCurve(object sender, ValueChangedEventArgs<double> e)
        {
            var geometry = curve.TrimmedCurve.GetGeometry<IEllipse>();

            if (geometry == null)
                return;

            DragCurvesCommand move;
            Matrix moveMatrix;

            if (!isMajorAxis.HasValue)
            {
                var radialGeometry = Geometry as AngleUIDimensionGeometry;
                if (radialGeometry == null)
                    return;

                // The rotation is the change in angle; its sign is flipped unless the cross
                // product of the dimension arm with the reference direction points against the
                // ellipse normal. Example: from 10 to 30 rotates by 20 or -20 depending on that
                // side.
                var diff = e.NewValue - e.OldValue;

                if (!Accuracy.LengthIsNegative(Vector.Dot(
                        Vector.Cross(TargetPoint - BasePoint, radialGeometry.Direction).Direction, geometry.DirZ)))
                    diff = -diff;

                moveMatrix = Matrix.CreateRotationAboutAxis(geometry.Axis, diff);

                // The whole curve is dragged with an identity matrix here; the rotation is applied
                // through Update below.
                move = new DragCurvesCommand(Window.RootContext, CurrentContext, context,
                    CollectionHelper.Create<ISketchCurve>(new[] { curve }),
                    EmptyCollection<ICurvePoint>.Default, curve, null, false, Matrix.Identity, true, false, false);
            }
            else //ellipse axis
            {
                // Picks the curve point at the positive end of the chosen axis.
                var point = isMajorAxis.Value
                    ? curve.GetCurvePoint(new CardinalPoint(curve.TrimmedCurve, CardinalDirection.MajorMax))
                    : curve.GetCurvePoint(new CardinalPoint(curve.TrimmedCurve, CardinalDirection.MinorMax));

                // Moves that point to origin plus half the new value along DirX or DirY. Example:
                // origin (0,0,0), DirX (1,0,0), value 10 and the point at (4,0,0) give a
                // translation of (1,0,0).
                moveMatrix =
                    Matrix.CreateTranslation(geometry.Origin +
                                             (isMajorAxis.Value ? geometry.DirX : geometry.DirY) * e.NewValue / 2.0 -
                                             point.Point);

                move = new DragCurvesCommand(Window.RootContext, CurrentContext, context,
                    EmptyCollection<ISketchCurve>.Default,
                    CollectionHelper.Create<ICurvePoint>(new[] { point }), curve, null, false, Matrix.Identity, true, false, false);
            }

            // The matrix is applied before execution, and the cached drag data is cleared once the
            // command has run.
            move.Update(false, moveMatrix, EmptyList<SketchCurveSnapRequestData>.Default, null, false);
            Session.Current.ExecuteCommand(move);
            context.ClearCache();
        }

        protected override void UpdateDimensionFromEval()
        {
            var ellipse = curve.TrimmedCurve.GetGeometry<IEllipse>();

            // If the curve is no longer an ellipse, the dimension removes itself from its parent.
            if (ellipse == null)
            {
                Parent.Remove(this);
                return;
            }

            if (!isMajorAxis.HasValue)
            {
                var angleDimensionDirection = Geometry as AngleUIDimensionGeometry;
                Direction radialDirection;
                var sketchingPlane = CurrentContext.SketchingPlane;

                // An existing angle reference is kept; otherwise the sketching plane's X is used
                // if that plane coincides with the ellipse plane, else the ellipse's own DirX.
                if (angleDimensionDirection != null)
                {
                    radialDirection = angleDimensionDirection.Direction;
                }
                else
                {
                    if ((sketchingPlane != null) && Plane.Coincident(ellipse.Plane, sketchingPlane))
                    {
                        radialDirection = sketchingPlane.DirX;
                    }
                    else
                    {
                        radialDirection = ellipse.DirX;
                    }
                }

                Geometry = new AngleUIDimensionGeometry(ellipse.Origin, radialDirection, true, false, false,
                    ellipse.DirZ);
                TargetPoint = ellipse.Evaluate(0.0).Point;
            }
            else
            {
                Geometry = new DirectedDistanceUIDimensionGeometry(ellipse.Origin,
                    isMajorAxis.Value ? ellipse.DirX : ellipse.DirY, true, true, true);
                // Targets are the ellipse points at parameter 0 for the major axis and at π/2 for
                // the minor axis.
                TargetPoint = isMajorAxis.Value ? ellipse.Evaluate(0.0).Point : ellipse.Evaluate(Math.PI / 2).Point;
            }
        }

        /// <summary>
        /// Returns null, so no snap curve is offered for these dimensions.
        /// </summary>
        protected override ITrimmedCurve GetSnapCurve(Point3D point, SnapInfo info, double desiredValue)
        {
            return null;
        }
    }
}
