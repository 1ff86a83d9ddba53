/*
 * Provides a drag handle that changes the radius of a cylinder, torus tube, sphere or cone face by
 * moving along a straight track. The constructor captures the face's surface, plus a plane on the
 * axis for axial surfaces other than spheres. Create then runs SetupTrack, which uses either the
 * section setup or the 3D setup to place Location and a track line along the face normal, and
 * returns null when setup reports failure. While dragging, Radius turns DragValue into a radius
 * measured from startRadius, Snap maps solid snaps back to drag values, and the nested
 * RadiusDimension sends typed values to GoToRadius.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal partial class PullCylinderHandle : TrackTransformHandle, IHasRadiusDimension
    {
        private readonly INominalFace nomFace;
        private readonly Point3D? hintPoint;
        /// <summary>
        /// Taken from the face at construction; it flips the sign of the drag-to-radius mapping in
        /// Radius, Snap, GoToValueInDrag and GoToRadius, and it flips the track direction.
        /// </summary>
        private readonly bool faceGeometryReversed;
        private readonly ISurface surface;
        /// <summary>
        /// These come from as-casts of the one face surface; methods branch on whichever is
        /// non-null, usually testing cylinder, then torus, sphere, cone.
        /// </summary>
        private readonly ICylinder cylinder;
        private readonly ITorus torus;
        private readonly ISphere sphere;
        private readonly ICone cone;
        /// <summary>
        /// A plane whose normal runs along the axis and whose origin lies on the axis; null for
        /// spheres and for surfaces without an axis. Surface and Origin read it.
        /// </summary>
        private readonly IPlane plane;
        /// <summary>
        /// Parameter box of the face, used only for the V extent of the drawn axis line.
        /// </summary>
        private BoxUV boxUV;
        private readonly double startRadius;
        /// <summary>
        /// Set only by GoToRadius when a value is typed; null until then.
        /// </summary>
        private double? endRadius;
        private bool thicken = false;

        private PullCylinderHandle(IInteractionWindow window, INominalFace nomFace, Point3D? hintPoint, bool showDimension)
            : base(window, FaceGeometry.MidPoint(((IDesignFace)nomFace).ModelerFace))
        {
            this.nomFace = nomFace;
            this.hintPoint = hintPoint;
            Modeler.IFace face = ((IDesignFace)nomFace).ModelerFace;
            surface = face.Surface;
            faceGeometryReversed = face.IsReversed;
            boxUV = face.BoxUV;
            cylinder = surface as ICylinder;
            torus = surface as ITorus;
            sphere = surface as ISphere;
            cone = surface as ICone;
            IHasAxis hasAxis = surface as IHasAxis;
            // Spheres are skipped because Surface uses the sphere itself, so Origin becomes its
            // centre.
            if (sphere == null && hasAxis != null)
                plane = GetPlaneForAxialSurface(face, hasAxis);

            // The radius pulled: the cylinder or sphere radius, the torus tube radius, and for a
            // cone the distance from the axis to the picked point (the face midpoint without one).
            if (cylinder != null)
                startRadius = cylinder.Radius;
            else if (torus != null)
                startRadius = torus.MinorRadius;
            else if (sphere != null)
                startRadius = sphere.Radius;
            else if (cone != null)
            {
                Point3D point = hintPoint ?? FaceGeometry.MidPoint(face);
                startRadius = (point - cone.Axis.ProjectPoint(point).Point).Magnitude;
            }

            // RadiusDimension's constructor reads Frame.Origin, so it is only added when Surface
            // has a frame.
            if (showDimension && Frame != null)
                Add(new RadiusDimension(this));
        }

        public bool Thicken
        {
            get => thicken;
            set => thicken = value;
        }

        protected override string JournalCommandName => "DimensionPullEDIT_CMD";

        public static PullCylinderHandle Create(IInteractionWindow window, INominalFace nomFace, Point3D? hintPoint, bool showDimension)
        {
            // The window's current hit is passed on only outside legacy mode and only when it
            // targets this face; otherwise setup runs without a hit.
            SelectionHit selectionHit = LegacyBehavior.IsLegacy(1.342) || (((IHostWindow)window).CurrentHit.Target != nomFace)
                ? null
                : ((IHostWindow)window).CurrentHit;
            PullCylinderHandle handle = new PullCylinderHandle(window, nomFace, hintPoint, showDimension);
            // A handle whose track can't be set up is discarded and Create returns null.
            return handle.SetupTrack(handle.CurrentContext.ActiveGraphics.CursorLine,
                       selectionHit)
                ? handle
                : null;
        }

        public INominalFace Face => nomFace;

        public override HandleUIDimension RulerDimension
        {
            get
            {
                // Yields the first RadiusDimension child, or null when ShowDimension is false.
                return !ShowDimension
                    ? null
                    : UIObjects.OfType<RadiusDimension>().FirstOrDefault<RadiusDimension>();
            }
        }

        public bool IsPullingCylinder
        {
            get
            {
                // True only while this handle is selected and not being dragged, and only for
                // cylinder, torus or sphere faces. The surface is read fresh from the face here,
                // not from the field.
                if (IsHandleSelected)
                {
                    ISurface surface = ((IDesignFace)Face).ModelerFace.Surface;
                    return ((surface is ICylinder || surface is ITorus) || surface is ISphere) && !IsDragging;
                }

                return false;
            }
        }

        /// <summary>
        /// Reports the typed radius only while IsPullingCylinder holds; otherwise it is empty.
        /// </summary>
        public double? RadiusDimensionValue => IsPullingCylinder ? endRadius : new double?();

        /// <summary>
        /// If a sketch plane exists, the axis is parallel to its normal and the axis meets it, the
        /// plane is the sketch plane's normal through that meeting point. Otherwise the plane is
        /// normal to the axis and passes through the axis projection of a source point.
        /// </summary>
        private IPlane GetPlaneForAxialSurface(Modeler.IFace face, IHasAxis hasAxis)
        {
            IPlane sketchingPlane = CurrentContext.SketchingPlane;
            if (sketchingPlane != null)
            {
                Direction direction = hasAxis.Axis.Direction;
                Point3D point;
                if (direction.IsParallelTo(sketchingPlane.DirZ) && sketchingPlane.TryGetPointInPlane(hasAxis.Axis, out point))
                {
                    return new Plane(point, sketchingPlane.DirZ);
                }
            }

            // The hint point is the source only when there is no sketch plane and legacy mode is
            // off; the face midpoint is used in every other case.
            Point3D planePoint = sketchingPlane == null && hintPoint.HasValue && !LegacyBehavior.IsLegacy(1.342) ? hintPoint.Value : FaceGeometry.MidPoint(face);
            return new Plane(hasAxis.Axis.ProjectPoint(planePoint).Point, ((IHasDirection)hasAxis).Direction);
        }

        protected bool ShowDimension
        {
            get
            {
                // Thickening hides the dimension. So does a sketch plane whose normal is neither
                // parallel nor perpendicular to the surface axis.
                if (ThickenSymmetric || Thicken)
                {
                    return false;
                }

                IPlane sketchingPlane = CurrentContext.SketchingPlane;
                if (sketchingPlane != null)
                {
                    IHasAxis hasAxis = surface as IHasAxis;
                    if (hasAxis != null && (!hasAxis.Direction.IsParallelTo(sketchingPlane.DirZ) && !hasAxis.Direction.IsPerpendicularTo(sketchingPlane.DirZ)))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Cones never get the radius dimension, even when ShowDimension holds; this also decides
        /// DraggingSensitivity and IsCurrentlyDraggingForward.
        /// </summary>
        public bool ShowRadiusDimension => cone == null && ShowDimension;

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Only hovering counts: any mouse operation or pressed button leaves the track
            // unchanged.
            if (MouseOperation!=MouseOperation.None || eventArgs.Button!=System.Windows.Forms.MouseButtons.None)
            {
                return;
            }

            IInteractionWindow window = Window;
            bool isLegacy = LegacyBehavior.IsLegacy(1.342);
            // Outside legacy mode, the track stays fixed while the face is selected; otherwise it
            // is rebuilt from the cursor ray on every move.
            if (isLegacy || !((IHostWindow)window).IsSelected(nomFace))
            {
                SetupTrack(cursorRay.Ray, isLegacy || ((IHostWindow)window).CurrentHit.IsEmpty ? null : ((IHostWindow)window).CurrentHit);
            }

            ((IHostWindow)window).ActiveView.UpdateScene(UpdateSceneType.CameraChanged, false, false);
        }

        public double Radius
        {
            get
            {
                // Works out the radius as startRadius plus the signed drag. For a cylinder with
                // radius 5 and drag 2, this gives 7, or 3 if the face is reversed. A reversed drag
                // of 7 gives −2, and that falls back to the current cylinder radius of 5.
                double dragValue = DragValue;
                double radiusPerPull = 1.0;
                if (cone != null)
                {
                    // A pull along the cone normal moves a point's distance from the axis by drag
                    // / cos(halfAngle). At a 60° half-angle, a drag of 1 adds 2.
                    radiusPerPull = 1.0 / System.Math.Cos(cone.HalfAngle);
                }

                double radius = startRadius + radiusPerPull * (faceGeometryReversed ? -dragValue : dragValue);
                // Cones keep negative results. A negative sphere radius, or one for any other
                // surface, falls back to 0.
                if (radius >= 0.0 || cone != null)
                {
                    return radius;
                }

                if (cylinder != null)
                {
                    return cylinder.Radius;
                }
                return torus != null ? torus.MinorRadius : 0.0;
            }
        }

        protected override double DimensionReferenceOffset => startRadius;

        private bool SetupTrack(ILine cursorRay, SelectionHit hit)
        {
            // Section views build the track inside the section plane; otherwise it is built on the
            // 3D face.
            return ((IHasSectionSite)Window).ShowSection ? SetupTrackSection(cursorRay, hit) : SetupTrack3D(cursorRay, hit);
        }

        private Point3D ProjectCursorToCrossSectionCurve(ILine cursorRay, ITrimmedCurve trimmedCurve)
        {
            // Meets the cursor ray with the sketch plane and projects that point onto the section
            // curve. Without a sketch plane, or when the ray misses the plane, it uses the curve
            // midpoint.
            IPlane sketchingPlane = CurrentContext.SketchingPlane;
            if (sketchingPlane == null)
            {
                return trimmedCurve.MidPoint;
            }

            Point3D point;
            if (sketchingPlane.TryGetPointInPlane(cursorRay, out point))
            {
                return trimmedCurve.ProjectPoint(point).Point;
            }

            bool screenFacing = CurrentContext.ActiveGraphics.ScreenDirZ.IsPerpendicularTo(sketchingPlane.DirZ);
            return trimmedCurve.MidPoint;
        }

        private bool SetupTrackSection(ILine cursorRay, SelectionHit hit)
        {
            // A real hit point takes priority over the stored hint point when choosing the
            // cross-section curve.
            Point3D? hintPoint = hit == null ? this.hintPoint : new Point3D?(hit.RefinedPoint);
            ITrimmedCurve trimmedCurve;
            IPlane inPlane;
            // If no cross-section curve is found, setup fails and Create drops the handle.
            if (!ToolHelper.TryGetCrossSectionCurve(CurrentContext, nomFace, hintPoint, out trimmedCurve, out inPlane))
            {
                return false;
            }

            IHasAxis hasAxis = surface as IHasAxis;
            if (sphere != null)
            {
                Location = ProjectCursorToCrossSectionCurve(cursorRay, trimmedCurve);
                // The sphere centre is projected into the section plane, so the radial track
                // direction stays in that plane.
                Point3D point = inPlane.ProjectPoint(Origin).Point;
                Direction direction = (Location - point).Direction;
                // If Location sits on the projected centre, the plane's direction is used so the
                // track is never degenerate.
                if (direction.IsZero)
                {
                    direction = (inPlane).Direction;
                }

                if (faceGeometryReversed)
                {
                    direction = -direction;
                }

                SetTrack(
                    TrimmedCurve.Create((OblaLio.Geometry.ICurve)new Line(Location, direction)),
                    true);
            }
            else if (hasAxis != null)
            {
                // When the axis lies in the section plane, the curve midpoint is used; otherwise
                // the point under the cursor is used.
                Location = hasAxis.Direction.IsPerpendicularTo(inPlane.DirZ)
                    ? trimmedCurve.MidPoint
                    : ProjectCursorToCrossSectionCurve(cursorRay, trimmedCurve);
                // Takes the foot of Location on the axis, then projects it into the section plane,
                // so the track points radially within the plane.
                Point3D origin = inPlane.ProjectPoint(hasAxis.Axis.ProjectPoint(Location).Point).Point;
                Direction direction = (Location - origin).Direction;
                if (direction.IsZero)
                {
                    direction = (inPlane).Direction;
                }

                if (faceGeometryReversed)
                {
                    direction = -direction;
                }

                SetTrack(
                    TrimmedCurve.Create((OblaLio.Geometry.ICurve)new Line(Location, direction)),
                    true);
            }

            return true;
        }

        private bool SetupTrack3D(ILine cursorRay, SelectionHit hit)
        {
            Point3D pickPoint;
            // The pick point comes from the first of these that works: the hint point (outside
            // legacy mode), a sphere hit test, the cursor ray meeting the axis plane, or Origin.
            if (!LegacyBehavior.IsLegacy(1.342) && hintPoint.HasValue)
            {
                pickPoint = hintPoint.Value;
            }
            else if (sphere != null)
            {
                if (!NominalHelper.HitTest(
                    nomFace, cursorRay, 0.0, out pickPoint))
                {
                    pickPoint = Origin;
                }
            }
            else if (!((IPlane)Surface)
                     .TryGetPointInPlane(cursorRay, out pickPoint))
            {
                pickPoint = Origin;
            }

            Modeler.IFace face = ((IDesignFace)nomFace).ModelerFace;
            Point3D handlePoint = Origin;
            if (cone != null)
            {
                if (!face.IsDeleted)
                {
                    // For cones, the handle point is where the line through the axis plane origin
                    // and the pick point crosses the face. The line is clipped to the face's
                    // bounding box when the two overlap.
                    Vector vectorToApex =
                        plane.Origin - pickPoint;
                    if (!vectorToApex.Direction
                            .IsZero)
                    {
                        IFace aface = face;
                        ITrimmedCurve linNormal = TrimmedCurve.Create((OblaLio.Geometry.ICurve)new Line(
                            plane.Origin, vectorToApex.Direction));
                        Box uvBox = face.GetBoundingBox(Matrix.Identity);
                        double t0;
                        double t1;
                        if (uvBox.Intersect(linNormal.GetGeometry<ILine>(), out t0,
                                out t1))
                        {
                            linNormal = new TrimmedCurve(linNormal.Curve, new OblaLio.Geometry.Interval(t0, t1));
                        }

                        ICollection<ISurfaceCurveIntPoint> surfaceCurveIntPoints =
                            aface.IntersectCurve(
                                linNormal);
                        if (surfaceCurveIntPoints.Count > 0)
                        {
                            handlePoint = surfaceCurveIntPoints.GetFirstMember().Point;
                        }
                    }
                }
            }
            else
            {
                // For other surfaces, the handle point is the pick point projected onto the
                // surface.
                ISurfaceEvaluation surfaceEvaluation = ((IHasSurface)surface)
                    .ProjectPoint(pickPoint);
                handlePoint = surfaceEvaluation.Point;
                if (torus != null)
                {
                    // For a torus, V is kept from the projection, but U is taken from the hint
                    // point or the face midpoint, so the handle follows that U.
                    Point3D uSourcePoint = LegacyBehavior.IsLegacy(1.342) || !hintPoint.HasValue ? FaceGeometry.MidPoint(((IDesignFace)Face).ModelerFace) :
                        hintPoint.Value;
                    handlePoint = torus.Evaluate(new ParamUV(
                        ((IHasSurface)torus).ProjectPoint(uSourcePoint)
                        .Param.U, surfaceEvaluation.Param.V)).Point;
                }
            }

            bool usedMidPoint = false;
            // Location comes from the first of these that applies: a hit point, the handle point
            // if it lies on the face, or the face midpoint. The midpoint is used only while
            // Location is still the global origin; otherwise the previous Location is kept.
            if (hit != null)
            {
                Location = hit.RefinedPoint;
            }
            else if (!face.IsDeleted
                     && ((ISpatial)face).ContainsPoint(handlePoint))
            {
                Location = handlePoint;
            }
            else if (Location == Point3D.Origin)
            {
                Location = FaceGeometry.MidPoint((ITrimmedSurface)face);
                usedMidPoint = true;
            }

            Direction direction;
            // The track follows the face normal in current behaviour and for cones and tori.
            // Otherwise, or when the face is deleted, it runs radially from Origin.
            if ((LegacyBehavior.IsCurrent(1.342) || cone != null || torus != null) && !face.IsDeleted)
            {
                direction = FaceGeometry.Normal(face, Location);
                // The midpoint normal may face the viewer, which makes dragging hard. So u and v
                // are sampled at 0, 0.25, 0.5, 0.75 and 1, and the normal with the smallest |dot|
                // against the screen direction is kept. The search stops as soon as |dot| drops
                // below 0.6. For example, a midpoint |dot| of 0.95 gives way to a grid point with
                // 0.4, and that ends both loops.
                if (usedMidPoint)
                {
                    Direction screenDirZ = CurrentContext.ActiveGraphics.ScreenDirZ;
                    double bestDot =
                        System.Math.Abs(
                            Vector.Dot(direction, screenDirZ));
                    double dotLimit = 0.59999999999999998;
                    int gridSteps = 4;
                    double gridStep = 1.0 / gridSteps;
                    for (int uIndex = 0; uIndex <= gridSteps; ++uIndex)
                    {
                        if (bestDot < dotLimit)
                        {
                            break;
                        }

                        double u = uIndex == gridSteps ? 1.0 : uIndex * gridStep;
                        for (int vIndex = 0; vIndex <= gridSteps; ++vIndex)
                        {
                            double v = vIndex == gridSteps ? 1.0 : vIndex * gridStep;
                            Point3D gridPoint =
                                FaceGeometry.Point(face, u, v);
                            Direction gridNormal =
                                FaceGeometry.Normal(face, gridPoint);
                            double dot =
                                System.Math.Abs(
                                    Vector.Dot(gridNormal,
                                        screenDirZ));
                            if (bestDot > dot)
                            {
                                bestDot = dot;
                                Location = gridPoint;
                                direction = gridNormal;
                            }

                            if (bestDot < dotLimit)
                            {
                                break;
                            }
                        }
                    }
                }

                if (face.IsReversed)
                {
                    direction = -direction;
                }
            }
            else
            {
                direction = (Location - Origin).Direction;
            }

            if (faceGeometryReversed)
            {
                direction = -direction;
            }

            // A track parallel to the cursor ray is seen end-on and can't be dragged. So it is
            // turned by crossing it with the plane normal, and Location moves to the surface point
            // near Origin in that new direction.
            if (direction.IsParallelTo(
                    cursorRay.Direction) && plane != null)
            {
                direction = Vector.Cross(direction,
                    ((IHasDirection)(plane)).Direction).Direction;
                Location = (surface).ProjectPoint(
                    Origin + direction.UnitVector).Point;
            }

            SetTrack(TrimmedCurve.Create(
                (OblaLio.Geometry.ICurve)new Line(Location, direction)), true);
            return true;
        }

        /// <summary>
        /// Gives the axis polyline across the face's V interval, scaled with ScaleAboutMidValue.
        /// Only cylinders and cones have one; other surfaces return null and draw no axis.
        /// </summary>
        private Point3D[] GetCenterAxisLineChain(double scale)
        {
            if (cylinder != null)
            {
                return cylinder.Axis.GetPolyline(boxUV.IntervalV.ScaleAboutMidValue(scale));
            }
            return cone != null ? cone.Axis.GetPolyline(boxUV.IntervalV.ScaleAboutMidValue(scale)) : null;
        }

        /// <summary>
        /// Null when Surface has no frame, including when plane is null.
        /// </summary>
        private IHasFrame Frame => Surface as IHasFrame;

        private ISurface Surface => sphere != null ? (ISurface)sphere : plane;

        /// <summary>
        /// The radial centre: the sphere centre, or the origin of the axis plane, which lies on the
        /// axis.
        /// </summary>
        private Point3D Origin => ((IHasOrigin)Surface).Origin;

        protected override int DraggingSensitivity => ShowRadiusDimension ? 3 : 1;

        protected override bool IsCurrentlyDraggingForward => !ShowRadiusDimension || base.IsCurrentlyDraggingForward;

        /// <summary>
        /// Runs only when linear snapping is off. It turns the drag into a radius-like offset, lets
        /// the snap manager snap against solids, and maps a positive snap value back to a drag
        /// value.
        /// </summary>
        protected override Snap.SnapInstance Snap(ILine cursorRay, ref double dragValue)
        {
            Snap.SnapInstance snap = null;
            if (!CurrentContext.SnapManager.IsSnapLinearEnabled)
            {
                ICollection<INominalFace> nominalFaces = ((IHasSelection)CurrentContext).FilterSelection<INominalFace>();
                if (nominalFaces.Count > 0)
                {
                    ((Snap.ISnapManager3D)CurrentContext.SnapManager).ReferenceFace =
                        new Snap.SnapFaceCandidate(((IDesignFace)nominalFaces.GetFirstMember()).ModelerFace);
                }

                // With startRadius 5, StartValue 0 and drag 2 on an unreversed face, this gives 7.
                // A snap value of 8 then maps back to a drag of 0 − (5 − 8) = 3, which gives an
                // offset of 8 again.
                double offsetDist = startRadius + 1 * (faceGeometryReversed ? -1 : 1) * (dragValue - StartValue);
                snap = ((Snap.ISnapManager3D)CurrentContext.SnapManager).SnapSolid(cursorRay, offsetDist, SnapIgnoreList);
                if (snap != null && snap.SnapValue > 0.0)
                {
                    dragValue = StartValue + 1 * (faceGeometryReversed ? 1 : -1) * (startRadius - snap.SnapValue);
                }
            }
            return snap;
        }

        public override bool Render(OblaLio.IGraphics render, double pixelSize, bool highLight)
        {
            Color handleColor = PullToolHelper.GetHandleColor(true, highLight);
            // Holding Ctrl drops the Valid flag and keeps only LockCurve.
            CursorHintFlags hint = ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control)
                ? CursorHintFlags.LockCurve
                : CursorHintFlags.Valid | CursorHintFlags.LockCurve;
            PullToolHelper.DrawDoubleArrow(render, Window,
                DraggingTransformation * Location, Direction, handleColor, hint,
                IsEffectivelyLocked);
            // The axis is drawn a quarter longer than the face's V span.
            Point3D[] centerAxisLineChain = GetCenterAxisLineChain(1.25);
            if (centerAxisLineChain != null)
            {
                render.DrawLine((IList<Point3D>)centerAxisLineChain, LineAppearance.CylinderAxis);
            }

            if (!IsDragging)
            {
                return true;
            }

            render.DrawSnapManager();
            return true;
        }

        public override void GoToValueInDrag(double value)
        {
            // Once a drag direction exists and the radius has shrunk below its start, the typed
            // value is negated, then negated again for a reversed face.
            if (!InitialDragDirection.IsZero && Radius < (double)startRadius)
            {
                value = -value;
            }

            if (faceGeometryReversed)
            {
                value = -value;
            }

            GoToRelativeValue(value);
            // Normally the cursor is warped to the new location; while special results are active,
            // the view zooms to fit it instead.
            if (!ApplicationHelper.Instance.SpecialResultsActive)
            {
                CurrentContext.ActiveGraphics.WarpCursor(DragLocation);
                return;
            }

            CurrentContext.ActiveGraphics.ZoomToFitModelPoint(DragLocation);
        }

        private void GoToRadius(double radius)
        {
            // Typing 8 with startRadius 5 gives +3, or −3 on a reversed face; Radius maps either
            // one back to 8.
            double relativeValue = radius - (double)startRadius;
            endRadius = new double?(radius);
            if (faceGeometryReversed)
            {
                relativeValue = -relativeValue;
            }

            GoToRelativeValue(relativeValue);
            if (!ApplicationHelper.Instance.SpecialResultsActive)
            {
                return;
            }

            CurrentContext.ActiveGraphics.ZoomToFitModelPoint(DragLocation);
        }

        /// <summary>
        /// A typed radius dimension whose geometry measures the shortest distance from the parent's
        /// frame origin. It needs parent.Frame to be non-null.
        /// </summary>
        public class RadiusDimension : HandleUIDimension
        {
            public RadiusDimension(PullCylinderHandle parent)
                : base(parent, null, RadiusValueInfo.Instance, true)
            {
                SelectableMode = SelectableModes.SelectDynamic;
                IHasFrame frame = parent.Frame;
                Geometry = new ShortestDistanceUIDimensionGeometry(frame.Origin);
            }

            protected override void DimensionSetValue(object sender, DimensionChangedEventArgs e)
            {
                Parent.GoToRadius(e.NewValue);
            }

            public override Point3D TargetPoint
            {
                get
                {
                    Point3D graphicLocation = Parent.DraggingTransformation * Parent.Location;
                    // Outside legacy mode, the target is simply the dragged handle location.
                    if (LegacyBehavior.IsLegacy(1.342))
                    {
                        if (Parent.cylinder == null && Parent.sphere == null)
                        {
                            return graphicLocation;
                        }

                        if (Geometry is ShortestDistanceUIDimensionGeometry geometry
                            && geometry.Curve is IPointCurve curve)
                        {
                            if (Parent.cylinder != null)
                            {
                                // In legacy mode, the target is shifted by the offset between the
                                // cylinder axis foot and the dimension curve origin; for a sphere,
                                // the offset is from its centre.
                                graphicLocation -= Parent.cylinder.Axis.ProjectPoint(graphicLocation)
                                                       .Point - curve.Origin;
                            }

                            if (Parent.sphere != null)
                            {
                                graphicLocation -= Parent.sphere.Origin - curve.Origin;
                            }
                        }
                    }

                    return graphicLocation;
                }
            }

            public override bool Render(OblaLio.IGraphics render, double pixelSize, bool highLight)
            {
                // It only draws in legacy mode; otherwise Render returns false.
                return LegacyBehavior.IsLegacy(1.342) && base.Render(render, pixelSize, highLight);
            }

            protected override bool IsEnabledUIDimension
            {
                get
                {
                    // It accepts input only when the parent is unlocked and shows the radius
                    // dimension, so it never does so for cones.
                    return !Parent.IsEffectivelyLocked && base.IsEnabledUIDimension && Parent.ShowRadiusDimension;
                }
            }

            public PullCylinderHandle Parent => (PullCylinderHandle)base.Parent;
        }
    }
}
