/*
 * Turns mouse drags in a graphics view into view rotations. MouseDown chooses the rotation center
 * and mode and saves the projection at press. The center can be a user-set spin center, a picked
 * point, an axis from a clicked edge, curve, datum line or coordinate axis, or the camera in
 * fly-through. MouseMove builds each new projection from that saved state, using spin angles from
 * the cursor offset, an ArcBall direction, a drag distance across an axis, or the angle between
 * track points on a small circle. MouseUp commits the result through SetViewProjectionCommand,
 * while Cancel only restores display state. MouseMove does nothing until MouseDown has set
 * mouseDown, so the shared per-gesture fields are always filled first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Sketch;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    public class ViewRotationHandler : ViewHandler
    {
        /// <summary>
        /// The track buffer holds exactly three points: an anchor, a reference point and the latest
        /// point, as managed by TryGetTrackPoints.
        /// </summary>
        public ViewRotationHandler(IInteractionWindow window)
            : base(window)
        {
            trackPoints = new Point3D[3];
        }
        /// <summary>
        /// Cursor position at press, in screen-plane coordinates; spin angles are measured from it
        /// and the ArcBall starts there.
        /// </summary>
        private Point3D downScreenPoint;
        private Point3D rotationCenter;
        /// <summary>
        /// Projection captured at press; non-fly-through rotations are always applied to this, not
        /// to the current projection, so each move gives an absolute rotation from the press.
        /// </summary>
        private Matrix oldProjection;
        /// <summary>
        /// Last rotation applied in fly-through mode, reset to identity on each press, so the next
        /// move can undo it before applying the new one.
        /// </summary>
        private Matrix oldRotation;
        private readonly ArcBall arcBall = new ArcBall();
        /// <summary>
        /// Set on press when model Z points downward on screen, so the horizontal spin direction
        /// flips and keeps following the drag.
        /// </summary>
        private bool reverseAngle;
        private Box sceneBox;
        /// <summary>
        /// True for a free ArcBall rotation; false once a fixed axis in alongAxis is used instead.
        /// </summary>
        private bool useArcBallAxis = true;
        private Vector alongAxis;
        /// <summary>
        /// Small circle around the center, perpendicular to the axis; when set, the angle comes
        /// from track points in its plane instead of from drag distance.
        /// </summary>
        private ICircle trackCircle;
        private Point3D[] trackPoints;
        private int trackPointsCount;
        /// <summary>
        /// True until a reference point far enough from the anchor has been accepted for this
        /// gesture.
        /// </summary>
        private bool setSecondTrackPoint = true;
        /// <summary>
        /// Angle carried between moves in track mode, so a move that yields no angle keeps the
        /// previous one.
        /// </summary>
        private double oldAngle;
        /// <summary>
        /// Reported in the journal record; set on press only when the background-click branch found
        /// a close point.
        /// </summary>
        private bool useJournal;
        private bool mouseDown;
        private bool mouseMoved;

        /// <summary>
        /// A quarter turn; used to decide whether a chosen axis is close enough to the view
        /// direction to need track-point tracking.
        /// </summary>
        private const double thresholdAngle = Math.PI / 2;
        private const double speed = 300.0; //ideal rotation when moving 300 pixels is 180 degrees
        /// <summary>
        /// Backing field for IsTransient; nothing else in this class reads it.
        /// </summary>
        private bool isTransient;

        /// <summary>
        /// Loads the initial spin speed and subscribes to later changes, so all handlers share one
        /// static value.
        /// </summary>
        static ViewRotationHandler()
        {
            SpinSpeed = UserSettings.Default.SpinSpeed;
            UserSettings.SpinSpeedChanged += UserSettings_SpinSpeedChanged;
        }

        public Point3D RotationCenter
        {
            get { return rotationCenter; }
            set { rotationCenter = value; }
        }

        /// <summary>
        /// Exposes the press-time projection that MouseMove builds on; setting it changes the base
        /// for the next moves.
        /// </summary>
        public Matrix Projection
        {
            get { return oldProjection; }
            set { oldProjection = value; }
        }

        /// <summary>
        /// Intersects the ray with the plane and stores the point in the next slot. Slot 0 is the
        /// anchor. Slot 1 is kept only once it lies more than 3 pixels from the anchor; until then
        /// the count falls back to 1, so slot 1 is overwritten. After that, slot 2 is kept only if
        /// it also lies beyond 3 pixels, otherwise the count drops to 2. Callers must bring the
        /// count back to 2 before the next call, as MouseMove does, or the three-slot array would
        /// overflow.
        /// </summary>
        private void TryGetTrackPoints(IGraphics scene,IPlane plane, ILine ray)
        {
            Point3D screenPosition;
            plane.TryGetPointInPlane(ray, out screenPosition);
            trackPoints[trackPointsCount++] =  screenPosition;
            if (setSecondTrackPoint && trackPointsCount > 1)
            {
                Vector vector = new Vector(trackPoints[0], trackPoints[1]);
                if (vector.Magnitude > scene.PixelSize*3)
                    setSecondTrackPoint = false;
                else
                    trackPointsCount = 1;
            }
            if (trackPointsCount > 2)
            {
                Vector vector = new Vector(trackPoints[0], trackPoints[2]);
                if (vector.Magnitude < scene.PixelSize*3)
                    trackPointsCount = 2;
            }
        }

        /// <summary>
        /// triggered by the user pressing the mouse down
        /// decides whether this is a FlyThrough rotation or an ArcBall
        /// or a ArcBall axis rotation 
        /// </summary>
        public override void MouseDown(ICursorRay cursorRay, EventArgs args)
        {
            IInteractionWindow window = Window;
            // A locked view leaves mouseDown false, so the following moves and releases do
            // nothing.
            if (window.IsViewProjectionLocked)
                return;
            GraphicsScene scene = window.ActiveView;
            // Reset per-gesture state, so nothing from the previous drag (axis, track circle,
            // journal flag) carries over.
            oldRotation = Matrix.Identity;
            useArcBallAxis = true;
            trackCircle = null;
            setSecondTrackPoint = true;
            useJournal=false;
			// A spin center set by the user takes priority over every hit-test rule below.
			if (scene.IsSpinCenterSet)
			{
                // if user has set a spin center use that point
				Point3D viewSpin = scene.SpinCenter;
			    rotationCenter = viewSpin;
				sceneBox = scene.SceneBox;
			    // An empty scene box is replaced by a point box at the origin, so later box
			    // centers and projections stay defined.
			    if (sceneBox.IsEmpty)
                    sceneBox = new Box(Point3D.Origin);
				oldProjection = scene.Projection;
				scene.Unproject(ref viewSpin);
                downScreenPoint = GraphicsScene.ScreenPlanePoint(cursorRay.CursorPoint);
			}
			else
			{
                bool flyThrough = false;
                downScreenPoint = GraphicsScene.ScreenPlanePoint(cursorRay.CursorPoint);
                oldProjection = scene.Projection;
                // The window is told about the press first; its return value from
                // RotateViewMouseMove later decides whether a move is processed.
                window.RotateViewMouseDown(downScreenPoint);
                Vector up = Direction.DirZ.UnitVector;
                // Maps model Z through the saved projection and checks whether it points along
                // negative screen Y, meaning the view is upside down.
                reverseAngle = Vector.Dot(oldProjection*up, Direction.DirY) < 0;
                sceneBox = scene.SceneBox;
                if (sceneBox.IsEmpty)
                    sceneBox = new Box(Point3D.Origin);
                // When LegacyBehavior.IsLegacy(1.138) is true, the default center is the center of
                // the preselection's bounds, falling back to the scene box. Otherwise it is always
                // the scene box center.
                if (LegacyBehavior.IsLegacy(1.138))
                {
                    Box box = GraphicsScene.GetBoundingBox(window.RootContext.Preselection, scene);
                    if (box.IsEmpty)
                        box = sceneBox;
                    rotationCenter = box.Center;
                }
                else
                {
				    rotationCenter = sceneBox.Center;
                }
                // Only the TurnTable rotation type looks at what was clicked; other types keep the
                // box-center default.
                if (UserSettings.Default.RotationType == RotationType.TurnTable)
                {
                    // find out what the user may have clicked on
                    bool hasPreselection = true;
                    SelectionHit target;
                    // A fresh hit test along the cursor ray replaces the window's cached hit,
                    // which may be stale.
                    if (args is ViewRotationHandlerIgnoreCurrentHit) //mouse move can be too slow to keep up with mouse and returns odd hits
                    {
                        SelectionHitListParams hitListParams = new SelectionHitListParams(false, allowOccurrences:true, allowOctree:true);
                        target = scene.GetSelectionHitList(cursorRay, hitListParams).GetFirstHit();
                    }
                    else
                    {
                        // Handles are tried first. If none is hit, the analysis tool's hit or the
                        // window's current hit is used, and hasPreselection is cleared so no
                        // instance path transform is applied later.
                        target = window.SelectHandles(scene, cursorRay).GetFirstHit();
                        if (target.IsEmpty)
                        {
                            hasPreselection = false;
                            IAnalysisInteractionTool analysisTool = window.ActiveTool as IAnalysisInteractionTool;
                            if (analysisTool != null && analysisTool.SelectionHit != null)
                            {
                                target = analysisTool.SelectionHit;
                            }
                            else
                            {
                                target = window.CurrentHit;
                            }
                        }
                        if (hasPreselection)
                        {
                            // Screen-space UI objects have no model position, so the window's
                            // current hit is used instead.
                            if (target.Target is UIObject screenObject && screenObject.IsScreenSpace)
                            {
                                hasPreselection = false;
                                target = window.CurrentHit;
                            }
                        }
                        // As a last resort, when hit testing on mouse move is enabled, the first
                        // cached hit is used if the list has more than one entry; otherwise a
                        // detailed hit test is run, including deleted designs in patch section
                        // mode.
                        if (target.IsEmpty && !GraphicsSceneContext.NoHitTestOnMouseMove)
                        {
                            if (window.CurrentHitList.Count > 1)
                            {
                                target = window.CurrentHitList[0];
                            }
                            else
                            {
                                // detailed hit test
                                bool supportsDeletedDesigns = window.SectionMode == SectionMode.Patch;
                                SelectionHitListParams hitListParams = new SelectionHitListParams(false, supportsDeletedDesigns, true);
                                target = scene.GetSelectionHitList(cursorRay, hitListParams).GetFirstHit();
                            }
                        }
                    }

                    // Fly-through with Alt rotates about the camera itself, mapped back to world
                    // space by the inverse world projection.
                    if (scene.FlyThrough && ModifierKeyHelper.IsPressed(Keys.Alt))
                    {
                        Point3D flyPoint = scene.WorldProjection.Inverse * scene.CameraPosition;
                        rotationCenter = flyPoint;
                        flyThrough = true;
                    }
                    else if (!target.IsEmpty && target.TargetEvaluation != null && !target.TargetEvaluation.IsDeleted || target.Target is IProblemAreaBase)
                    {
                        Vector? alongDirection = null;
                        rotationCenter = target.RefinedPoint;
                        if (hasPreselection)
                        {
                            SelectionHitWithPath withPath = target as SelectionHitWithPath;
                            // A handle hit with a path has its refined point in local instance
                            // space; the path transform moves it into world space.
                            if (withPath!= null)
                                rotationCenter = TransformInstance.GetInstancePathTransform(withPath.Path)*rotationCenter;
                        }
                        if (target.TargetEvaluation != null && !target.TargetEvaluation.IsDeleted)
                        {
                            // The rotate-screen request spins about the view direction through the
                            // center, tracked on a circle 30 pixels in radius.
                            if (args is ViewRotationHandlerRotateScreen)
                            {
                                useArcBallAxis = false;
                                alongAxis = oldProjection.Inverse.DirZ.UnitVector;
                                trackCircle = new Circle(rotationCenter, alongAxis.Direction,radius:30*scene.PixelSize);
                                trackPointsCount = 0;
                                TryGetTrackPoints(scene, trackCircle.Plane, cursorRay.Ray);
                            }
                            // An axis is derived from the picked object only when rotating about
                            // the preselection is enabled or Alt is held.
                            if (UserSettings.Default.RotateAboutPreselected || ModifierKeyHelper.IsPressed(Keys.Alt))
                            {
                            IDesignEdge designEdge = target.Target as IDesignEdge;
                            if (designEdge != null)
                            {
                                // For a circular or elliptical edge, the ring's own axis is used
                                // when the ring origin is nearer to the approximate hit point than
                                // the refined point is; the center then moves to the ring origin.
                                if (designEdge.ModelerEdge.IsGeometry<ICircle>() || designEdge.ModelerEdge.IsGeometry<IEllipse>())
                                {
                                    IHasAxis hasAxis = designEdge.ModelerEdge.GetGeometry<IHasAxisGeometry>();
                                    Point3D onRing = target.ApproximatePoint;
                                    Vector vectRing = new Vector(hasAxis.Origin, onRing);
                                    Vector vectPoint = new Vector(rotationCenter, onRing);
                                    if (vectRing.Magnitude < vectPoint.Magnitude)
                                    {
                                        rotationCenter = hasAxis.Origin;
                                        alongDirection = hasAxis.Axis.Direction.UnitVector;
                                    }
                                }
                                if (alongDirection == null)
                                {
                                    // Otherwise the axis is the edge tangent at the center's
                                    // projection. The parameter is normalized to 0..1 over the
                                    // interval, so with interval [2, 6] a parameter of 3 gives (3
                                    // - 2) / 4 = 0.25.
                                    double param =
                                        designEdge.ModelerEdge.ProjectPoint(rotationCenter).Param;
                                    param -= designEdge.ModelerEdge.Interval.Start;
                                    param /= designEdge.ModelerEdge.Interval.Span;
                                    alongDirection = designEdge.ModelerEdge.EvalProportion(param).Tangent.UnitVector;
                                }
                            }
                            else
                            {
                                ISketchCurve curve = target.Target as ISketchCurve;
                                if (curve != null)
                                {
                                    if (curve.TrimmedCurve.IsGeometry<ICircle>() || curve.TrimmedCurve.IsGeometry<IEllipse>())
                                    {
                                        IHasAxis hasAxis = curve.TrimmedCurve.GetGeometry<IHasAxisGeometry>();
                                        Point3D onRing = target.ApproximatePoint;
                                        Vector vectRing = new Vector(hasAxis.Origin, onRing);
                                        Vector vectPoint = new Vector(rotationCenter, onRing);
                                        if (vectRing.Magnitude < vectPoint.Magnitude)
                                        {
                                            rotationCenter = hasAxis.Origin;
                                            alongDirection = hasAxis.Axis.Direction.UnitVector;
                                        }
                                    }
                                    if (alongDirection == null)
                                    {
                                        double param = curve.TrimmedCurve.ProjectPoint(rotationCenter).Param;
                                        param -= curve.TrimmedCurve.Interval.Start;
                                        // A zero-length span leaves alongDirection null, so the
                                        // free ArcBall stays in use for this curve.
                                        double span = curve.TrimmedCurve.Interval.Span;
                                        //Interval.Span - avoid zero divide error
                                        if (!Geometry.Accuracy.LengthIsZero(span))
                                        {
                                            param /= span;
                                            alongDirection = curve.TrimmedCurve.EvalProportion(param).Tangent.UnitVector;
                                        }
                                    }
                                }
                                else
                                {
                                    // Datum lines and coordinate system axes give their line
                                    // direction directly, with no check for nearness.
                                    IDatumLine datumLine = target.Target as IDatumLine;
                                    if (datumLine != null)
                                    {
                                        IHasAxis hasAxis = datumLine.Line;
                                        alongDirection = hasAxis.Axis.Direction.UnitVector;
                                    }
                                    else
                                    {
                                        ICoordinateSystemAxis axis = target.Target as ICoordinateSystemAxis;
                                        if (axis!= null)
                                        {
                                            IHasAxis hasAxis = axis.Line;
                                            alongDirection = hasAxis.Axis.Direction.UnitVector;
                                        }
                                    }
                                }
                            }
                            if (alongDirection != null)
                            {
                                    alongAxis = alongDirection.Value;
                                useArcBallAxis = false;
                                double axisAngle;
                                // The axis angle is wrapped into [0, 2π) and then measured as its
                                // distance from a right angle. For example, an axis along the view
                                // direction gives 0, then |0 - π/2| = π/2, which reaches the
                                // threshold and starts tracking. An axis across the view gives
                                // |π/2 - π/2| = 0 and uses drag distance instead.
                                Vector.TryGetAngleBetween(alongAxis.Direction, oldProjection.Inverse.DirZ, out axisAngle);
                                if (axisAngle < 0)
                                    axisAngle += 2 * Math.PI;
                                axisAngle = Math.Abs(axisAngle - thresholdAngle);
                                if (axisAngle >= thresholdAngle)
                                {
                                    // An axis nearly along the line of sight gives almost no
                                    // sideways drag distance, so the angle is tracked on a circle
                                    // around it.
                                    trackCircle = new Circle(rotationCenter, alongAxis.Direction, radius: 30 * scene.PixelSize);
                                    trackPointsCount = 0;
                                    TryGetTrackPoints(scene, trackCircle.Plane, cursorRay.Ray);
                                }
                            }
                        }
                        }
                    }
                    else
                    {
                        // user clicked on background. rotate around nearest point in view or user can see
                        if (LegacyBehavior.IsLegacy(1.27) || !scene.TryFindClosePoint(cursorRay, true, out rotationCenter))
                        {
                            if (scene.FlyThrough)
                            {
                                flyThrough = true;
                                Point3D flyPoint = scene.WorldProjection.Inverse * scene.CameraPosition;
                                rotationCenter = flyPoint;
                            }
                            else
                            {
                                if (window.IsClipViewSet)
                                    rotationCenter = window.ClipViewFrame.Origin;
                                // The fallback center is where the cursor ray meets the plane
                                // through the scene box center, facing the viewer.
                                new Plane(sceneBox.Center, Projection.Inverse.DirZ).TryGetPointInPlane(cursorRay.Ray, out rotationCenter);
                                // With this incubator option, a visible custom object whose bounds
                                // center is nearest the cursor ray replaces that plane point, but
                                // only if its screen position is inside the view.
                                if (IncubatorOptions.ValdanoSpinFix)
                                {
                                    Point3D? objectPoint = GetClosestCustomObject(cursorRay);
                                    if (objectPoint.HasValue && IsPointOnScreen(scene, objectPoint.Value))
                                    {
                                        rotationCenter = objectPoint.Value;
                                    }
                                }
                            }
                        }
                        else // we're in version 1.27 and found a close point
                            useJournal = true;
                        // Same screen-axis setup as for a picked target, applied here with the
                        // background center.
                        if (args is ViewRotationHandlerRotateScreen)
                        {
                            useArcBallAxis = false;
                            alongAxis = oldProjection.Inverse.DirZ.UnitVector;
                            trackCircle = new Circle(rotationCenter, alongAxis.Direction, radius: 30 * scene.PixelSize);
                            trackPointsCount = 0;
                            TryGetTrackPoints(scene, trackCircle.Plane, cursorRay.Ray);
                        }
                    }
                }
                // The spin center marker is shown unless an analysis tool is supplying its own
                // hit.
                if (window.ShowSpinCenter)
                {
                    IAnalysisInteractionTool analysisTool = window.ActiveTool as IAnalysisInteractionTool;
                    if (analysisTool == null || analysisTool.SelectionHit == null)
                    {
                        scene.SetSpinCenter(rotationCenter, flyThrough);
                        scene.ShowSpinCenter(true, true);
                    }
                }
			}

			// The ArcBall always starts at the press point, whatever center and mode were chosen
			// above.
			arcBall.OnBegin(downScreenPoint.X, downScreenPoint.Y);
            // The chosen center and projection are journaled at each press, through
            // ValidateRotateInfo.
            RecordRotateInfo();
            scene.UpdateScene(UpdateSceneType.Annotation);
            // Track-mode rotation starts from zero at each press.
            oldAngle = 0F;
			mouseDown = true;
        }

        /// <summary>
        /// Gathers the window's implicit custom objects plus the visible custom objects of the
        /// current part, or none if there is no part. Each one is scored by the squared distance
        /// from its bounds center to the infinite cursor line. Returns null when there are no
        /// candidates; on a tie the first candidate found is kept.
        /// </summary>
        private Point3D? GetClosestCustomObject(ICursorRay cursorRay)
        {
            double? distanceSquared = null;
            Point3D? closestPoint = null;
            IEnumerable<SceneGraph> renderings = Window.ImplicitCustomObjects.Select(c => c.Rendering);
            IEnumerable<SceneGraph> partRenderings = CurrentPartHelper.GetCurrentPart(Window)
                ?.GetChildren<ICustomObject>().Where(c => ((IHasVisibility)c).IsVisible()).Select(
                    c => c.Rendering) ?? Enumerable.Empty<SceneGraph>();
            // ReSharper disable PossibleMultipleEnumeration
            foreach (var rendering in renderings.Concat(partRenderings))
            {
                Point3D point = rendering.GetBoundingBox(Matrix.Identity).Center;
                double distance = GetDistanceSquaredToPoint(point, cursorRay.Ray);
                if (!distanceSquared.HasValue)
                {
                    distanceSquared = distance;
                    closestPoint = point;
                }
                else if (distance < distanceSquared)
                {
                    distanceSquared = distance;
                    closestPoint = point;
                }
            }

            return closestPoint;
        }

        /// <summary>
        /// Keeps a one-pixel margin; with width 800, X must lie strictly between 1 and 799.
        /// </summary>
        private static bool IsPointOnScreen(IGraphics graphics, Point3D point)
        {
            Point3D screenPoint = graphics.GetScreenPoint(point);
            int width = graphics.Width;
            int height = graphics.Height;
            return screenPoint.X > 1 && screenPoint.Y > 1 && screenPoint.X < width - 1 && screenPoint.Y < height - 1;
        }

        /// <summary>
        /// Removes the component of the offset along the line and returns the squared length of the
        /// rest, which is the perpendicular distance. This assumes the line direction is unit
        /// length. Example: origin (0,0,0), direction X, point (3,4,0) gives offset (3,4,0),
        /// projection (3,0,0) and result 16.
        /// </summary>
        private static double GetDistanceSquaredToPoint(Point3D point, ILine line)
        {
            Vector linePointToPoint = point - line.Origin;
            Direction lineDirection = line.Direction;
            Vector projectionOfPointOnLine = Vector.Dot(linePointToPoint, lineDirection) * lineDirection;
            Vector vectorToPoint = linePointToPoint - projectionOfPointOnLine;
            return vectorToPoint.MagnitudeSquared;
        }

        /// <summary>
        /// triggered by the user moving the mouse while holding down button
        /// in ArcBall mode updates the view to match the rotation 
        /// </summary>
        public override void MouseMove(ICursorRay cursorRay)
        {
            if (Window.IsViewProjectionLocked)
                return;
            Point3D cursorPoint = GraphicsScene.ScreenPlanePoint(cursorRay.CursorPoint);

            // The window can refuse the move, and this check comes before mouseDown, so the window
            // sees every move.
            if (!Window.RotateViewMouseMove(cursorPoint))
                return;
            if (!mouseDown) 
                return;

            GraphicsScene scene = ActiveView;
            if (!mouseMoved)
            {
                // Hardware hidden-line display is switched on for the first move of a drag;
                // MouseUp and Cancel switch it back off.
                scene.HardwareHiddenLine = true;
            }
            mouseMoved = true;

            // user is doing spin style rotation
            if (UserSettings.Default.RotationStyle == RotationStyle.Spin)
            {
                // Horizontal drag turns the view about model Z through the center at π per 500 /
                // SpinSpeed pixels. For example, with SpinSpeed 1 a 250-pixel drag gives π/2.
                double angle = 500.0 / SpinSpeed;
                angle = Math.PI * (cursorPoint.X - downScreenPoint.X) / angle;
                if (reverseAngle)
                    angle = -angle;
                Matrix newProjection = oldProjection
                                       * Matrix.CreateRotationAboutAxis(
                                           new Line(rotationCenter, Direction.DirZ), angle);
                
                Vector vectX = Direction.DirX.UnitVector;
                // The recorder is told to skip the next frame before the projection changes.
                Session.Current.AviController.SkipNextFrame = true;
                double angleX = 500.0 / SpinSpeed;
                angleX = Math.PI * (cursorPoint.Y - downScreenPoint.Y) / angleX;
                // Vertical drag then tilts about the model direction that the first rotation maps
                // to screen X, so tilting always happens about the current horizontal screen axis.
                scene.Projection = newProjection
                                   *
                                   Matrix.CreateRotationAboutAxis(
                                       new Line(rotationCenter, (newProjection.Inverse*vectX).Direction), angleX);
                return;
            }
            // user is doing arcball style rotation
            if (UserSettings.Default.RotationStyle == RotationStyle.ArcBall)
            {
                // arcball has provided a direction perpendicular to the arc and angle of the sweep
                arcBall.OnMove(cursorRay.CursorPoint.X, cursorRay.CursorPoint.Y);
                if (arcBall.Direction.IsZero)
                    return;
                double angleValue;
                if (useArcBallAxis)
                {
                    // The ArcBall direction is in screen space; the inverse saved projection turns
                    // it into a model-space axis.
                    alongAxis = oldProjection.Inverse * arcBall.Direction.UnitVector;
                    angleValue = arcBall.Angle;
                }
                else
                {
                    Matrix localProjection = scene.Projection;
                    // The projection is swapped back temporarily, so the cursor ray is built in
                    // the press-time frame of the track circle and planes, then restored.
                    scene.Projection = oldProjection;
                    CursorRay localRay = new CursorRay(scene, cursorRay.CursorPoint.X, cursorRay.CursorPoint.Y);
                    scene.Projection = localProjection;
                    // user is doing a rotation around an axis, continue with whatever was set when the
                    // mouse down event was received.   This starts off as an offset from zero and will
                    // have been previously adjusted by track points to attempt to rotate about a clock axis
                    angleValue = oldAngle;
                    if (trackCircle == null)
                    {
                        // posCross is the in-plane direction across the axis. The signed distance
                        // of the cursor from the center along it, in pixels, gives the angle: π
                        // per 300 pixels, times SpinSpeed.
                        Vector posCross = Vector.Cross(alongAxis.Direction, oldProjection.Inverse.DirZ);
                        Plane localPlane = new Plane(rotationCenter, oldProjection.Inverse.DirZ);
                        Point3D planePosition;
                        localPlane.TryGetPointInPlane(localRay.Ray, out planePosition);
                        Line crossLine = new Line(rotationCenter, posCross.Direction);
                        Vector vectPosition = new Vector(rotationCenter, crossLine.ProjectPoint(planePosition).Point);
                        double sign = Math.Sign(Vector.Dot(posCross.Direction,vectPosition.Direction));
                        angleValue = Math.PI * vectPosition.Magnitude / scene.PixelSize / speed * sign;
                        angleValue *= SpinSpeed;
                    }
                    else// track the screen to determine which way to rotate
                    {
                        // The anchor and reference points stay fixed, and each move replaces slot
                        // 2, so the angle is measured from the first stable drag direction.
                        // Resetting the count to 2 keeps the next call inside the array.
                        TryGetTrackPoints(scene, trackCircle.Plane, localRay.Ray);
                        if (trackPointsCount > 2)
                        {
                            Vector vect1 = new Vector(trackPoints[0], trackPoints[1]);
                            Vector vect2 = new Vector(trackPoints[0], trackPoints[2]);
                            if (vect2.Magnitude > scene.PixelSize * 3)
                            {
                                // If the clockwise angle cannot be found, the last good angle is
                                // reused, so the view does not jump.
                                if (Vector.TryGetAngleClockwiseViewedInDir(vect1, vect2, alongAxis.Direction, out angleValue))
                                {
                                    angleValue *= SpinSpeed;
                                    oldAngle = angleValue;
                                }
                                else
                                {
                                    angleValue = oldAngle;
                                }
                            }
                            trackPointsCount = 2;
                        }
                    }
                }
                Session.Current.AviController.SkipNextFrame = true;
                Matrix rotation = Matrix.CreateRotationAboutAxis(new Line(rotationCenter, alongAxis.Direction), angleValue);
                Matrix newProjection;
                if (scene.FlyThrough)
                {
                    // Fly-through rotates the live projection. It undoes the previous move's
                    // rotation before applying the new one, so the rotation stays relative to the
                    // press even when other changes are made to the projection.
                    newProjection = scene.Projection * oldRotation.Inverse * rotation;
                    if (!newProjection.IsWellFormed)
                        newProjection = newProjection.WellFormed;
                    oldRotation = rotation;
                }
                else
                {
                    newProjection = oldProjection * rotation;
                    if (!newProjection.IsWellFormed)
                        newProjection = newProjection.WellFormed;

                    // When LegacyBehavior.IsLegacy(1.119) is false, the result is shifted along
                    // view Z so the rotated scene box is centered on view depth 0.
                    if (!LegacyBehavior.IsLegacy(1.119))
                    {
                        // View (0,0,0) in right-handed coordinates order: right (X), up (Y), back (Z)
                        Box view = newProjection * sceneBox;
                        newProjection = Matrix.CreateTranslation(Point3D.Origin - new Point3D(0, 0, view.Center.Z)) * newProjection;
                    }

                }
                scene.Projection = newProjection;
            }
        }

        /// <summary>
        /// triggered by the user releasing the mouse button
        /// </summary>
        public override void MouseUp(ICursorRay cursorRay)
        {
            if (Window.IsViewProjectionLocked)
                return;
            GraphicsScene scene = ActiveView;
            // Only a marker shown for this drag is hidden; a user-set spin center stays visible.
            if (Window.ShowSpinCenter && !scene.IsSpinCenterSet)
                scene.ShowSpinCenter(false, false);
            // The rotation is committed as a command only when the window accepts the release.
            if (Window.RotateViewMouseUp())
            {
                SetViewProjectionCommand.Execute(scene,scene.Projection,false);
            }
            if (mouseMoved)
            {
                scene.HardwareHiddenLine = false;
                mouseMoved = false;
            }
            mouseDown = false;
        }

        /// <summary>
        /// triggered by the user pressing the Esc key
        /// </summary>
        public override void Cancel()
        {
            // Unlike MouseUp, no command is run here, so the projection is not committed.
            base.Cancel();
            GraphicsScene scene = ActiveView;
            if (Window.ShowSpinCenter && !scene.IsSpinCenterSet)
                scene.ShowSpinCenter(false, false);
            if (mouseMoved)
            {
                scene.HardwareHiddenLine = false;
                mouseMoved = false;
            }
            mouseDown = false;
        }

        /// <summary>
        /// draws any additional lines in the view that show the center of rotation and rotation axis
        /// </summary>
        public override void OnRender(IGraphics graphics)
        {
            // The axis hint is drawn only for a fixed axis driven by drag distance, not for free
            // ArcBall or track-circle rotation.
            if (UserSettings.Default.ShowCursorHints && !useArcBallAxis && trackCircle == null)  
            {
                ((GraphicsScene) graphics).ShowRotateAlongDirection(RotationCenter, alongAxis.Direction);
            }
            // Draws a 20-pixel cross at the ArcBall center and a closed square 1.5 diameters wide.
            // For example, a diameter of 400 gives a half-side of 300 and a 600-pixel square.
            if (ArcBallShowRange)
            {
                ICustomLine cl = ((GraphicsScene) graphics).CustomLine;
                using (new CustomLine.Pen(cl, 1, -1, 1, true))
                {
                    DxWrapper.Vector2[] pointsArcHorz =
                    {
                        new DxWrapper.Vector2((float)(arcBall.CenterX - 10), (float)arcBall.CenterY),
                        new DxWrapper.Vector2((float)(arcBall.CenterX + 10), (float)arcBall.CenterY)
                    };
                    DxWrapper.Vector2[] pointsArcVert =
                    {
                        new DxWrapper.Vector2((float)arcBall.CenterX, (float)(arcBall.CenterY - 10)),
                        new DxWrapper.Vector2((float)arcBall.CenterX, (float)(arcBall.CenterY + 10))
                    };
                    float check = (float)(ArcBallDiameter * 0.75);
                    DxWrapper.Vector2[] pointsArc =
                    {
                        new DxWrapper.Vector2((float)arcBall.CenterX - check, (float)(arcBall.CenterY - check)),
                        new DxWrapper.Vector2((float)arcBall.CenterX + check, (float)(arcBall.CenterY - check)),
                        new DxWrapper.Vector2((float)arcBall.CenterX + check, (float)(arcBall.CenterY + check)),
                        new DxWrapper.Vector2((float)arcBall.CenterX - check, (float)(arcBall.CenterY + check)),
                        new DxWrapper.Vector2((float)arcBall.CenterX - check, (float)(arcBall.CenterY - check))
                    };
                    Color arcColor = Color.FromArgb(200, Color.LightBlue);
                    cl.Draw(pointsArcHorz, arcColor);
                    cl.Draw(pointsArcVert, arcColor);
                    cl.Draw(pointsArc, arcColor);
                }
            }
        }

        public override Cursor Cursor
        {
            // The ArcBall style gets the rotate cursor; every other style gets the turntable
            // cursor.
            get { return UserSettings.Default.RotationStyle == RotationStyle.ArcBall
                        ? PublicViewCursors.RotateCursor.Cursor
                        : PublicViewCursors.TurntableRotateCursor.Cursor; }
        }

        public void SetRotationInfo()
        {
        }

        /// <summary>
        /// The journal is told that this handler validates the record, and ValidateRotateInfo is
        /// named as the method that supplies its contents.
        /// </summary>
        private void RecordRotateInfo()
        {
            JournalManager.Instance.JournalValidateClass = this;
            string record = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
            record = JournalManager.BuildJournalValidateContents(this, record, "ValidateRotateInfo");
            JournalManager.Instance.WriteToJournal(record);
        }

        /// <summary>
        /// Reports completeness, the journal flag, the rotation center and the press-time
        /// projection. With no window, completeness is reported as true.
        /// </summary>
        public JournalRotateInfo ValidateRotateInfo()
        {
            IInteractionWindow window = Window;
            JournalRotateInfo info = null == window
                ? new JournalRotateInfo(true, useJournal, rotationCenter,
                    oldProjection)
                : new JournalRotateInfo(window.IsComplete, useJournal, rotationCenter,
                    oldProjection);
            return info;
        }

        /// <summary>
        /// true if this is only a test rotation and the screen will be restored afterwards
        /// </summary>
        public override bool IsTransient
        {
            get { return isTransient; }
            set
            {
                isTransient = value;
            }
        }

        /// <summary>
        /// bounds of the arc ball within which the cursor will cause a rotation about the three axes of the ball
        /// </summary>
        public static double ArcBallDiameter
        {
            get
            {
                // A stored diameter of zero or less means the default: 200 when
                // LegacyBehavior.IsLegacy(1.286) is true, otherwise 400.
                if (arcBallDiameter > 0)
                    return arcBallDiameter;
                if (LegacyBehavior.IsLegacy(1.286))
                    return 200;
                return 400;
            }
            set { arcBallDiameter = value; }
        }

        static double arcBallDiameter;
        internal static double spinSpeed;
        /// <summary>
        /// When true, OnRender draws the ArcBall range markers.
        /// </summary>
        public static bool ArcBallShowRange;

        internal static double SpinSpeed
        {
            get { return spinSpeed;} set
            {
                // Zero or negative speeds become 1. The extra check for a non-positive stored
                // value means the first assignment is always applied, even if it equals the
                // current zero.
                if (spinSpeed != value || spinSpeed <= 0)
                {
                    spinSpeed = value;
                    if (spinSpeed <= 0)
                        spinSpeed = 1;
                }
            }
        }
        /// <summary>
        /// Rereads the setting on each change so open handlers pick up the new speed.
        /// </summary>
        private static void UserSettings_SpinSpeedChanged(object sender, EventArgs e)
        {
            SpinSpeed = UserSettings.Default.SpinSpeed;
        }
    }
}
