/*
 * Drives a helical pull. The handle moves along the revolve axis, and the height travelled becomes
 * a rotation about that axis at 2π per pitch, with the sense set by the tool's right-handed
 * option. Height belongs to each handle, while pitch and taper angle are static and carry over to
 * later handles. A three-field dimension takes typed height, pitch and taper, rebuilds a gray
 * sweep-path preview and can move the drag to the typed height. While dragging, Snap turns height
 * into an angle, SnapImpl adjusts it against nearby solids, and the result is turned back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Numeric;
    using OblaLio.UserInterface.Snap;

    internal partial class PullHelixHandle : TrackTransformHandle
    {
        /// <summary>
        /// Active Pull tool of the window, whose options supply the helix handedness.
        /// </summary>
        private PullTool Tool
        {
            get
            {
                IInteractionWindow window = this.Window;
                return ((IHostWindow)window).ActiveTool as PullTool;
            }
        }

        public static PullHelixHandle Create(IInteractionWindow window, INominalFace nomFace, ITrimmedCurve curve, Point3D location, bool showAxis)
        {
            return new PullHelixHandle(window, nomFace, curve, location, showAxis);
        }

        protected override bool UnlockOnControlKey
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Circle about the axis through the pivot, with a radius equal to the face's distance from
        /// the axis; its origin and normal place the arrow and the hit arc.
        /// </summary>
        private readonly ICircle circle;

        /// <summary>
        /// Surface of the pulled face. It is left unset without a face, and then snapping is
        /// skipped.
        /// </summary>
        private readonly ISurface surface;

        /// <summary>
        /// Last height, either typed or derived from the drag; Height returns it while the cursor
        /// is back at the start point.
        /// </summary>
        private double height;

        private class HeightValueInfo : LengthValueInfo
        {
            public override string ShortName
            {
                get
                {
                    return OblaLio.Properties.Resources.Height;
                }
            }
        }

        private class PitchValueInfo : LengthValueInfo
        {
            public override string ShortName
            {
                get
                {
                    return OblaLio.Properties.Resources.Pitch;
                }
            }
        }

        /// <summary>
        /// Shared by all instances, so a typed pitch applies to later handles. HeightToAngleRatio
        /// divides the full turn by it, and DimensionValueSet never assigns zero.
        /// </summary>
        private static double pitch = 0.005;

        private class TaperAngleValueInfo : AngleValueInfo
        {
            public override string ShortName
            {
                get
                {
                    return OblaLio.Properties.Resources.TaperAngle;
                }
            }
        }

        /// <summary>
        /// Shared by all instances and passed only to the sweep-path trajectory; the drag rotation
        /// does not use it.
        /// </summary>
        private static double taperAngle = 0;

        private partial class HelixDimension : MultiFieldUIDimension
        {
            public HelixDimension(PullHelixHandle parent)
                : base(parent, new ShortestDistanceUIDimensionGeometry(parent.Location))
            {
                SetValue += DimensionValueSet;
            }

            public PullHelixHandle Parent
            {
                get
                {
                    return (PullHelixHandle)base.Parent;
                }
            }

            public override IList<ValueInfo> ValueInfos
            {
                get
                {
                    // The field order here (height, pitch, taper) matches the FieldIndex values
                    // handled in DimensionValueSet and the order of Values.
                    return ListHelper.Create<ValueInfo>(new ValueInfo[]
                    {
                        new HeightValueInfo(),
                        new PitchValueInfo(),
                        new TaperAngleValueInfo()
                    });
                }
            }

            public override IList<object> Values
            {
                get
                {
                    return ListHelper.Create<object>(new object[]
                    {
                        Parent.Height,
                        Parent.Pitch,
                        Parent.TaperAngle
                    });
                }
            }

            private void DimensionValueSet(object sender, UIDimension.DimensionChangedEventArgs e)
            {
                // Applies one typed field: 0 sets this handle's height, 1 sets the shared pitch
                // and 2 sets the shared taper.
                var args = (UIDimension.DimensionChangedEventArgs<double>)e;
                if (args.FieldIndex == 0)
                {
                    Parent.height = args.NewValue;
                }
                else if (args.FieldIndex == 1 && args.NewValue != 0)
                {
                    pitch = args.NewValue;
                }
                else if (args.FieldIndex == 2)
                {
                    // Taper must stay strictly inside ±(90° − angle accuracy). A value outside
                    // that range returns at once, with no preview rebuild or scene update.
                    double taperLimit = Math.PI / 2.0 - Accuracy.AngleAccuracy;
                    if(args.NewValue >= taperLimit || args.NewValue <= -taperLimit)
                    {
                        return;
                    }
                    taperAngle = args.NewValue;
                }
                // Cancel drops the sweep preview; any other result rebuilds it from the current
                // height, pitch and taper.
                if (args.Result != SnapEditFormResult.Canceled)
                {
                    Parent.sweepPathTrimmedCurve = Parent.CreateSweepPathTrimmedCurve();
                }
                else
                {
                    Parent.sweepPathTrimmedCurve = null;
                }
                // On Cancel or Preview with a non-zero height, the drag is moved to the typed
                // height.
                if (args.Result == SnapEditFormResult.Canceled || args.Result == SnapEditFormResult.Preview)
                {
                    if (!Accuracy.LengthIsZero(Parent.height))
                    {
                        Parent.GoToValueInDrag(Parent.height);
                    }
                }
                ((IHostWindow)this.Window).UpdateScenes(UpdateSceneType.DesignGraphics, false, true);
            }
        }

        /// <summary>
        /// Perpendicular offset from the axis to the face centre; its length is the circle radius,
        /// and CircleDirection crosses it with the selected face's normal.
        /// </summary>
        private readonly Vector axisToObject;

        /// <summary>
        /// Face midpoint, or the given location when no face is pulled. It is rotated with the drag
        /// to build the snap plane and starts the sweep path.
        /// </summary>
        private readonly Point3D faceCenter;

        private Point3D snapPoint;

        /// <summary>
        /// Midpoint of the last snapped face candidate; a snap onto a face with the same midpoint
        /// as the pulled face is discarded.
        /// </summary>
        private Point3D snapFaceCenter;

        /// <summary>
        /// Face normal at its midpoint, rotated with the face centre to form the snap plane.
        /// </summary>
        private readonly Direction snapFaceNormal;

        private bool snapped;

        private readonly INominalFace nomFace;

        private ITrimmedCurve sweepPathTrimmedCurve;

        /// <summary>
        /// Endpoints of the axis curve, set only when the axis is to be shown.
        /// </summary>
        private readonly Point3D[] axisPolyline;

        /// <summary>
        /// The handle rides the revolve axis from the pivot; its circle lies around the axis at the
        /// face's distance from it (the face centre is the pivot when no face is pulled). With
        /// showAxis the axis curve is drawn as a wire.
        /// </summary>
        private PullHelixHandle(IInteractionWindow window, INominalFace nomFace, ITrimmedCurve curve, Point3D location, bool showAxis)
            : base(window, location)
        {
            this.nomFace = nomFace;
            ILine axisLine = curve.GetCurve<ILine>();
            this.faceCenter = location;
            if (nomFace != null)
            {
                Modeler.IFace face = ((IDesignFace)nomFace).ModelerFace;
                this.surface = face.Surface;
                this.faceCenter = FaceGeometry.MidPoint(face);
                this.snapFaceNormal = FaceGeometry.Normal(face, this.faceCenter);
            }
            // Computed before CircleDirection is called, because CircleDirection reads
            // axisToObject.
            this.axisToObject = this.faceCenter - axisLine.ProjectPoint(this.faceCenter).Point;
            Direction axisDirection = this.CircleDirection(axisLine.Direction);
            // The pivot is the location projected onto the axis; a location on the axis with no
            // face gives a zero-radius circle.
            Point3D pivot = axisLine.ProjectPoint(location).Point;
            this.circle = new OblaLio.Geometry.Circle(pivot, axisDirection, this.axisToObject.Magnitude);
            // The track is a line through the pivot along the possibly flipped axis, so dragging
            // moves along the axis.
            this.SetTrack(TrimmedCurve.Create(new OblaLio.Geometry.Line(pivot, axisDirection)));
            if (showAxis)
                this.axisPolyline = new Point3D[] { curve.StartPoint, curve.EndPoint };
        }

        public override Matrix DraggingTransformation
        {
            get
            {
                // Only a rotation about the axis by Angle; the height along the track is not
                // applied as a translation here.
                return Matrix.CreateRotationAboutAxis(this.Axis, this.Angle);
            }
        }

        public Direction RotateDirection
        {
            get
            {
                return this.snapFaceNormal;
            }
        }

        public ILine Axis
        {
            get
            {
                ITrimmedCurve track = this.Track;
                if (track == null)
                {
                    // Null when no track is set.
                    return null;
                }
                return ((IHasGeometry)track).GetGeometry<ILine>();
            }
        }

        private double Angle
        {
            get
            {
                // Example: with the default pitch of 0.005, a height of 0.01 gives 4π, two full
                // turns, before angle snapping; a left-handed helix flips the sign.
                double angle = this.Height * this.HeightToAngleRatio;
                angle = ToolHelper.Snap(this.CurrentContext, angle, DimensionValueType.Angle);
                if (!this.Tool.Options.HelixRightHanded)
                    return -angle;
                return angle;
            }
        }

        public double Height
        {
            get
            {
                // While the drag point equals the start point, the stored height is returned, so a
                // typed height survives; otherwise the signed distance along the handle direction
                // replaces it.
                if (base.StartLocation == base.DragLocation)
                    return this.height;
                Vector vector = new Vector(base.StartLocation, base.DragLocation);
                double length = Point3D.GetDistanceOfTwoPoints(base.StartLocation, base.DragLocation);
                if (Vector.Dot(this.Direction, vector.Direction) < 0.0)
                    length = -length;
                this.height = length;
                return this.height;
            }
        }

        public override double DragValue
        {
            get
            {
                return this.Height;
            }
        }

        public double Pitch
        {
            get
            {
                return PullHelixHandle.pitch;
            }
        }

        public double TaperAngle
        {
            get
            {
                return PullHelixHandle.taperAngle;
            }
        }

        private double HeightToAngleRatio
        {
            get
            {
                return Math.PI * 2 / this.Pitch;
            }
        }

        public override void MouseDown(ILine cursorRay)
        {
            base.MouseDown(cursorRay);
            // Reset after the base call so a new drag starts from zero height.
            this.height = 0;
        }

        protected override SnapInstance Snap(ILine cursorRay, ref double dragHeight)
        {
            this.snapped = false;
            // SnapImpl works in angle, so the height is scaled by 2π / pitch on the way in and
            // back on the way out; without a snap, dragHeight is left unchanged.
            var angle = dragHeight * this.HeightToAngleRatio;
            var snapped = this.SnapImpl(cursorRay, ref angle);
            if (snapped != null)
            {
                this.snapped = true;
                dragHeight = angle / this.HeightToAngleRatio;
            }
            return snapped;
        }

        protected SnapInstance SnapImpl(ILine cursorRay, ref double location)
        {
            SnapInstance snap = null;

            //Skip snapping calculation if angular snapping is enabled!
            if ((this.surface != null) && !this.CurrentContext.SnapManager.IsSnapAngularEnabled)
            {
                var rotateMatrix = Matrix.CreateRotationAboutAxis(this.Axis, this.Angle);
                // Plane through the rotated face centre with the rotated face normal, where the
                // face sits at the current angle.
                IPlane plane = new Plane(rotateMatrix * this.faceCenter, rotateMatrix * this.snapFaceNormal);

                ((ISnapManager3D)this.CurrentContext.SnapManager).ReferenceAxis = this.Axis;
                snap = ((ISnapManager3D)this.CurrentContext.SnapManager).SnapSolid(cursorRay, plane, this.SnapIgnoreList);

                if (snap != null)
                {
                    snapPoint = snap.SnapPoint;
                    var snapFace = snap.SnapObject as UserInterface.Snap.SnapFaceCandidate;
                    if (snapFace != null)
                    {
                        snapFaceCenter = snapFace.MidPoint;
                        // Snapping onto the pulled face itself, recognised by an equal midpoint,
                        // yields no snap.
                        if (snapFaceCenter == this.faceCenter)
                        {
                            return null;
                        }
                    }
                    // Tangential direction of the circle at the snap point: the radial offset
                    // crossed with the axis.
                    Direction snapPointDirection = Vector.Cross(snapPoint - this.circle.Origin, this.circle.Direction).Direction;
                    double angleFromDrag;
                    // A non-zero snap value from the manager is used as the angle correction.
                    // Otherwise the correction is the arcsine of the triple product of the plane
                    // normal, that tangent and the axis, negated when the tangent points against
                    // the plane normal.
                    if (snap.SnapValue != 0)
                    {
                        angleFromDrag = snap.SnapValue;
                    }
                    else
                    {
                        angleFromDrag = AngleHelper.Asin(Vector.Tripple(plane.DirZ, snapPointDirection, circle.Direction));
                        if (Vector.Dot(snapPointDirection, plane.DirZ) < 0)
                        {
                            angleFromDrag = -angleFromDrag;
                        }
                    }
                    // The corrected angle is written back, and a second snap runs with the face
                    // plane rotated to it, applying the same handedness sign as Angle; that second
                    // result is returned.
                    var newAngle = location + angleFromDrag;
                    location = newAngle;
                    rotateMatrix = Matrix.CreateRotationAboutAxis(this.Axis, this.Tool.Options.HelixRightHanded ? newAngle : -newAngle);
                    plane = new Plane(rotateMatrix * this.faceCenter, rotateMatrix * this.snapFaceNormal);
                    snap = ((ISnapManager3D)this.CurrentContext.SnapManager).SnapSolid(cursorRay, plane, this.SnapIgnoreList);
                }
            }
            return snap;
        }

        public override void RenderPreview(IGraphics render, double pixelSize)
        {
            ToolHelper.RenderRotatePreview(render, this.nomFace, this.Transformation, this.Axis);
        }

        /// <summary>
        /// Draws the helix arrow at the circle origin facing against its normal, then the optional
        /// axis wire and the sweep preview. The snap display appears only while dragging after a
        /// snap away from the circle origin, and the method always returns false.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Color color = PullToolHelper.GetHandleColor(this.IsDragging, highLight);
            double size = PullToolHelper.CalcRadius(render, pixelSize);
            bool rightHanded = this.Tool.Options.HelixRightHanded;
            PullToolHelper.DrawHelixArrow(render, pixelSize, this.Transformation, this.circle.Origin, -this.circle.DirZ, size, rightHanded, color, IsEffectivelyLocked);

            if (axisPolyline != null)
            {
                render.DrawLine(axisPolyline, LineAppearance.CylinderAxis);
            }
            DrawSweepPathPreview(render);

            if (!IsDragging)
                return false;
            if (snapped && snapPoint != circle.Origin)
            {
                render.DrawSnapManager();
            }
            return false;
        }

        private void DrawSweepPathPreview(IGraphics graphics)
        {
            if (sweepPathTrimmedCurve == null)
            {
                return;
            }
            // Translucent gray (alpha 100 of 255), one pixel wide.
            graphics.DrawPolyline(sweepPathTrimmedCurve.GetPolyline((PolylineAccuracy)TessellationInfo.DefaultTessellationQuality), false, Color.FromArgb(100, Color.Gray), 1f);
        }

        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            // Hit testing uses an arc sized like the drawn arrow, with no explicit hit radius.
            double size = PullToolHelper.CalcRadius(render, pixelSize);
            hitRadius = null;
            return PullToolHelper.GetArc(this.circle.Origin, this.circle.DirZ, size, this.Transformation);
        }

        /// <summary>
        /// Orients the axis by the selected face. rotationAxis is the face normal crossed with the
        /// axis-to-face offset, and the axis is flipped when their dot product is negative: −0.3
        /// flips it, 0.4 keeps it. A tiny cross product or dot product leaves the axis as given.
        /// </summary>
        private Direction CircleDirection(Direction axisDirection)
        {
            INominalFace selectedFace = ToolHelper.GetSelectedFace(this.Window, this.CurrentContext);
            if (selectedFace != null)
            {
                Vector rotationAxis = Vector.Cross(FaceGeometry.Normal(((IDesignFace)selectedFace).ModelerFace), this.axisToObject);
                if (UIAccuracy.BelowLinearThreshold(rotationAxis.Magnitude))
                {
                    return axisDirection;
                }
                double cos = Vector.Dot(axisDirection, rotationAxis);
                if (UIAccuracy.BelowLinearThreshold(cos))
                {
                    return axisDirection;
                }
                return (cos * axisDirection).Direction;
            }
            return axisDirection;
        }

        private ITrimmedCurve CreateSweepPathTrimmedCurve()
        {
            // No path is built for a zero height or a zero pitch.
            if (Accuracy.LengthIsZero(this.height)) return null;
            if (Accuracy.LengthIsZero(pitch)) return null;
            bool rightHanded = this.Tool.Options.HelixRightHanded;

            return RevolveHelixFacesCommand.GetTrajectory(this.faceCenter, this.Axis, height, pitch, taperAngle, rightHanded, false);
        }

        public override void GoToValueInDrag(double value)
        {
            this.GoToRelativeValue(value);
        }

        public override void SetLocationFromValue(double value)
        { }
    }
}
