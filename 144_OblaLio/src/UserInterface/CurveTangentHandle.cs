/*
 * Shows draggable handles at the two ends of a selected sketch spline and turns each drag into a
 * change of the spline's end tangent direction. AddHandles creates one handle per spline end. Each
 * handle listens to the session's PreUpdated and Updated events. On each update it either removes
 * itself or rebuilds its guide plane or line from the secondary selection. During a drag, Move
 * turns the cursor position into a tangent vector, applies a ChangeSplineOptionsCommand, and
 * completes the command when the drag ends. The nested snap provider and the overridden snap
 * settings decide where the handle may snap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Serves as the handle for one end point of a sketch spline, placed at lengthFactor times the
    /// curve derivative away from that end.
    /// </summary>
    internal class CurveTangentHandle : MoveableUIObject, ICustomCursor, IHasSnapProviders, IInteractionHandler, IDrag
    {
        /// <summary>
        /// Scales the curve derivative to the on-screen handle offset, and back again in Move.
        /// </summary>
        private const double lengthFactor = 0.075;
        private readonly ICurvePoint curvePoint;
        /// <summary>
        /// True for the start end, so the handle sits against the parameter direction there.
        /// </summary>
        private readonly bool antiTangent;
        /// <summary>
        /// Snap categories used while dragging; all are disabled except the five enabled in the
        /// constructor.
        /// </summary>
        private readonly SnapSettings overrideSnapSettings;
        private readonly ISnapProvider sameTangentSnapProvider;
        /// <summary>
        /// A plane or line from the secondary selection that constrains the drag; when null, the
        /// sketching plane is used.
        /// </summary>
        private IGeometry guideGeometry;
        /// <summary>
        /// Handle position captured on the first Move of a drag; it is null when no drag is in
        /// progress.
        /// </summary>
        private Point3D? initialPoint;
        private Flag doSnap;
        private Session session;

        public static double LengthFactor { get { return lengthFactor; } }

        /// <summary>
        /// The marker at the handle's point.
        /// </summary>
        private TriangleAdornment AdornmentRectangle { get; set; }

        /// <summary>
        /// Adds handles only when the single selection is a non-generated spline sketch curve. Each
        /// end point gets a handle unless one already exists for it, so calling this again adds no
        /// duplicates.
        /// </summary>
        public static void AddHandles(UIObject parent)
        {
            ISketchCurve sketchCurve = ((IHasSelection)parent.Window.RootContext).SingleSelection as ISketchCurve;
            if (sketchCurve == null) return;
            if (sketchCurve.IsGeneratedCurve || !sketchCurve.TrimmedCurve.IsGeometry<ISpline>()) return;
            sketchCurve = NativeContextHelper.GetNativeEval(parent.Window.RootContext, sketchCurve);
            if (sketchCurve == null) return;

            Set<ICurvePoint> existingPoints = new Set<ICurvePoint>();

            //Checking currently added handles
            foreach (CurveTangentHandle cth in Walk.Filter<CurveTangentHandle>(parent.UIObjects))
                existingPoints.Add(cth.curvePoint);

            //Checking parent points
            foreach (EndPoint point in EndPoint.GetCurvePoints(sketchCurve.TrimmedCurve))
            {
                ICurvePoint p = sketchCurve.GetCurvePoint(point);
                if (existingPoints.Contains(p) || p is null) continue;
                // point.IsStart becomes antiTangent, so the start handle points opposite to the
                // derivative.
                parent.Add(new CurveTangentHandle(parent, p, point.IsStart));
            }
        }

        public CurveTangentHandle(UIObject parent, ICurvePoint curvePoint, bool antiTangent)
            : base(parent)
        {
            this.curvePoint = curvePoint;
            this.antiTangent = antiTangent;
            this.sameTangentSnapProvider = new SameTangentSnapProvider(this);
            AdornmentRectangle = new TriangleAdornment(null, () => HandlePoint);

            // Starts with every snap category off, then turns on only surface, edge, tangent,
            // perpendicular and parallel snapping for this handle.
            this.overrideSnapSettings = new SnapSettings(false);
            this.overrideSnapSettings.SetState("SnapToSurface", true);
            this.overrideSnapSettings.SetState("SnapToEdge", true);
            this.overrideSnapSettings.SetState("SnapCurveTangent", true);
            this.overrideSnapSettings.SetState("SnapCurvePerpendicular", true);
            this.overrideSnapSettings.SetState("SnapCurveParallel", true);

            // Reads the non-public instance field named "session" from the root UI object's
            // runtime type through reflection, then subscribes to both of its update events.
            this.session = parent.RootUIObject.GetType().GetField("session", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(parent.RootUIObject) as Session;
            session.PreUpdated += OnSessionUpdated;
            session.Updated += OnSessionUpdated;
        }

        #region Events

        /// <summary>
        /// Runs on both PreUpdated and Updated. A handle whose root is disposed, whose point is
        /// gone, or whose spline is no longer the single selection unsubscribes before leaving, so
        /// a removed handle gets no further events.
        /// </summary>
        private void OnSessionUpdated(object sender, EventArgs e)
        {
            if (!IsEnabled) return;

            if (RootUIObject.IsDisposed)
            {
                UnsubscribeSession();
                Dispose();
                return;
            }
            //Sketch spline deleted or changed, or context switched
            if (curvePoint.IsDeleted || CurrentContext == null || CurrentContext.SingleSelection != curvePoint.Parent)
            {
                UnsubscribeSession();
                RootUIObject.Remove(this);
                return;
            }

            UpdateGuideGeometryFromSelection();
        }

        private void UnsubscribeSession()
        {
            session.PreUpdated -= OnSessionUpdated;
            session.Updated -= OnSessionUpdated;
        }

        #endregion Events

        /// <summary>
        /// Refreshes the guide only while the handle has focus and no mouse operation is running,
        /// so the guide never changes in the middle of a drag.
        /// </summary>
        private void UpdateGuideGeometryFromSelection()
        {
            if (MouseOperation != MouseOperation.None || !HasFocus)
                return;

            IHasGeometry geo = null;
            foreach (var item in CurrentContext.SecondarySelection)
            {
                IHasGeometry hasGeometry = NominalHelper.GetHasGeometry<IGeometry>(item);
                if (hasGeometry == null) continue;
                if (hasGeometry.IsGeometry<IPlane>() || hasGeometry.IsGeometry<ILine>() || hasGeometry.ContainsPoint(curvePoint.Point))
                {
                    // A second matching item makes the choice ambiguous, so no guide is used at
                    // all.
                    if (geo != null)
                    {
                        geo = null;
                        break;
                    }
                    geo = hasGeometry;
                }
            }

            IHasSurface surfacePart = geo as IHasSurface;
            if (surfacePart != null)
            {
                // A surface becomes the tangent plane at the curve point's projection onto it.
                ISurfaceEvaluation evaluation = surfacePart.ProjectPointToSurface(curvePoint.Point);
                IPlane planePart = new Plane(evaluation.Point, evaluation.Normal);
                UpdateGuideGeometry(planePart);
                return;
            }

            IHasCurve curvePart = geo as IHasCurve;
            if (curvePart != null)
            {
                // A curve becomes the line tangent to it at the curve point's projection.
                ICurveEvaluation evaluation = curvePart.Curve.ProjectPoint(curvePoint.Point);
                ILine linePart = new Line(evaluation.Point, evaluation.Tangent);
                UpdateGuideGeometry(linePart);
                return;
            }

            UpdateGuideGeometry(null);
        }

        /// <summary>
        /// Stores the new guide and, if the current handle is not on it, moves the handle onto it
        /// with the same offset length. The guide is moved to pass through the curve end first. An
        /// identical guide returns early so the spline is not rewritten again.
        /// </summary>
        private void UpdateGuideGeometry(IGeometry newGeometry)
        {
            int sign = antiTangent ? -1 : 1;
            ICurveEvaluation evaluation = curvePoint.Parent.TrimmedCurve.Evaluate(curvePoint.Param);
            Vector tangent = sign * lengthFactor * evaluation.Derivative;
            Point3D handlePoint = evaluation.Point + tangent;

            var geomAsPlane = newGeometry as IPlane;
            if (geomAsPlane != null)
            {
                if (!geomAsPlane.ContainsPoint(evaluation.Point))
                    geomAsPlane = new Plane(evaluation.Point, geomAsPlane.DirZ);
                IPlane oldPlane = guideGeometry as IPlane;
                if (oldPlane != null && Plane.Coincident(geomAsPlane, oldPlane))
                    return;

                guideGeometry = geomAsPlane;
                if (!geomAsPlane.ContainsPoint(handlePoint))
                {
                    // Projects the tangent into the plane and keeps its length. A tangent normal
                    // to the plane has no in-plane part, so DirX is used instead.
                    Vector comp = tangent.RemoveComponent(geomAsPlane.DirZ);
                    Direction dir = comp.Direction;
                    if (dir.IsZero)
                        dir = geomAsPlane.DirX;
                    tangent = tangent.Magnitude * dir;
                    // The Move runs inside a SetFlag scope over doSnap, the flag Move checks
                    // before it snaps.
                    using (new SetFlag(doSnap, false, true)) Move(handlePoint, evaluation.Point + tangent, true);
                }
                return;
            }

            var geomAsLine = newGeometry as ILine;
            if (geomAsLine != null)
            {
                if (!geomAsLine.ContainsPoint(evaluation.Point))
                    geomAsLine = new Line(evaluation.Point, geomAsLine.Direction);
                ILine oldLine = guideGeometry as ILine;
                if (oldLine != null)
                    if (Line.Coincident(geomAsLine, oldLine))
                        return;

                guideGeometry = geomAsLine;
                if (!geomAsLine.ContainsPoint(HandlePoint))
                {
                    // Chooses the direction along the line that agrees with the current tangent,
                    // and treats perpendicular as positive. For example, with tangent (-0.3,0,0)
                    // and direction (1,0,0), the dot product is -0.3 and sign2 is -1, so the
                    // handle lands 0.3 before the point.
                    int sign2 = Accuracy.CompareLength(Vector.Dot(tangent, geomAsLine.Direction), 0);
                    if (sign2 == 0)
                        sign2 = 1;
                    using (new SetFlag(doSnap, false, true)) Move(handlePoint, evaluation.Point + sign2 * geomAsLine.Direction * tangent.Magnitude, true);
                }
            }
        }

        #region MoveableUIObject Overrides

        protected override MouseOperation SupportedMouseOperations
        {
            get { return MouseOperation.Leftdrag; }
        }

        public override bool IsFocusable
        { get { return true; } }

        /// <summary>
        /// Maps the cursor ray to a drag point in this order: the closest point on a guide line,
        /// the intersection with a guide plane, or the intersection with the sketching plane. It
        /// fails when none of these exist.
        /// </summary>
        protected override bool TryConvertCursorRay(ILine ray, out Point3D point)
        {
            if (guideGeometry != null)
            {
                ILine line = guideGeometry as ILine;
                if (line != null)
                {
                    point = CurvesHelper.GetPointOnTrack(line, ray);
                    return true;
                }
                IPlane plane = guideGeometry as IPlane;
                if (plane != null)
                    return plane.TryGetPointInPlane(ray, out point);
            }
            IPlane defaultPlane = CurrentContext.SketchingPlane;
            if (defaultPlane == null)
                return TryGetHelper.Failed(out point);
            return defaultPlane.TryGetPointInPlane(ray, out point);
        }

        /// <summary>
        /// Clears the tangency at this handle's end and rebuilds the spline through its existing
        /// points with the changed options, as a sketch modification command.
        /// </summary>
        public void UnsetTangentDirection()
        {
            bool removeEnd = ((EndPoint)curvePoint.Evaluation).IsStart;

            ISpline spline = (ISpline)curvePoint.Parent.TrimmedCurve.Curve;
            SplineOptions options = spline.GetSplineOptions();
            if (removeEnd)
            {
                options.StartTangency = SplineTangency.None;
            }
            else
            {
                options.EndTangency = SplineTangency.None;
            }

            ModifiedCurveTable curveTable = new ModifiedCurveTable();
            curveTable.Add(curvePoint.Parent, SplineCurve.GetModifiedSpline(spline, spline.GetPoints(), options));
            SketchCurveModificationCommand.DoModification(Window.RootContext, CurrentContext, Resources.Spline, SketchCommandType.Sketch, curveTable, null);
        }

        /// <summary>
        /// Keeps the spline's own curve out of snapping so the handle cannot snap onto it. Every
        /// call applies a command and only the final call completes it. As an example, for a start
        /// handle offset (-0.3,0,0), antiTangent gives tangent = -1 × (-0.3,0,0) / 0.075 = (4,0,0),
        /// which recovers the derivative.
        /// </summary>
        protected override void Move(Point3D startPoint, Point3D dragPoint, bool complete)
        {
            RootUIObject.SetFocus(this);
            CurrentContext.SnapManager.IgnoreObjects.Add(curvePoint.Parent);
            EndPoint segmentPoint = curvePoint.Evaluation as EndPoint;
            if (segmentPoint == null) return;
            ISpline spline = curvePoint.Parent.TrimmedCurve.GetGeometry<ISpline>();
            if (spline == null) return;
            // Drag vectors are measured from the handle position at the start of the drag, so
            // repeated Moves within one drag don't build on each other.
            if (initialPoint == null) { initialPoint = HandlePoint; }
            Vector dragVector = dragPoint - startPoint;
            int dragDirection = antiTangent ? -1 : 1;

            if (doSnap)
            {
                // Snaps the absolute cursor position with the curve end as the base point, then
                // turns the result back into an offset from initialPoint.
                dragVector = ((ISnapManager2D)CurrentContext.SnapManager).SnapSketch(initialPoint.Value + dragVector, segmentPoint.Point, null, overrideSnapSettings) - initialPoint.Value;
            }
            Vector tangent = dragDirection * (initialPoint.Value + dragVector - segmentPoint.Point) / lengthFactor;

            SplineOptions options = spline.GetSplineOptions();
            if (segmentPoint.IsStart)
            {
                options.StartTangency = SplineTangency.DirectionOnly;
                options.StartTangent = tangent;
            }
            else
            {
                options.EndTangency = SplineTangency.DirectionOnly;
                options.EndTangent = tangent;
            }

            Session.Current.ApplyCommand(new ChangeSplineOptionsCommand(Window.RootContext, curvePoint.Parent, options, null));
            if (complete)
            {
                Session.Current.CompleteCommand(false, false);
                // Clearing initialPoint ends the drag state, which also stops the drag line in
                // Render and the snap provider's line.
                initialPoint = null;
            }
        }

        #endregion MoveableUIObject Overrides

        #region Complex Member Declarations

        public override IInteractionContext CurrentContext

        {
            get { return NativeContextHelper.GetContext<IInteractionContext>(Window.RootContext, curvePoint); }
        }

        /// <summary>
        /// Worked example: a derivative of (4,0,0) at a start end gives a handle at the point minus
        /// (0.3,0,0).
        /// </summary>
        public Point3D HandlePoint
        {
            get
            {
                int sign = antiTangent ? -1 : 1;
                ICurveEvaluation evaluation = curvePoint.Parent.TrimmedCurve.Evaluate(curvePoint.Param);
                return evaluation.Point + sign * lengthFactor * evaluation.Derivative;
            }
        }

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Reports a hit only near HandlePoint; the handle's projection parameter along the ray
            // goes into the hit.
            if (!CursorRay.IsSelectPoint(cursorRay, HandlePoint)) return null;
            double param = cursorRay.Ray.ProjectPoint(HandlePoint).Param;
            return new SelectionHit(this, HandlePoint, param);
        }

        /// <summary>
        /// True when the spline stores a tangency for this handle's end.
        /// </summary>
        private bool IsDirectionSet
        {
            get
            {
                ISpline spline = curvePoint.Parent.TrimmedCurve.GetGeometry<ISpline>();
                if (spline == null) return false;
                EndPoint segmentPoint = curvePoint.Evaluation as EndPoint;
                if (segmentPoint == null) return false;

                return segmentPoint.IsStart
                    ? spline.GetSplineOptions().StartTangency != SplineTangency.None
                    : spline.GetSplineOptions().EndTangency != SplineTangency.None;
            }
        }

        // The cursor to use for positioning handle
        public System.Windows.Forms.Cursor Cursor
        {
            get
            { return guideGeometry != null || CurrentContext.SketchingPlane != null ? Cursors.SizeAll : Cursors.Default; }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            SnapAnnotation.RenderSprite(render, (highLight || HasFocus) ? "OblaLio.Resources.SnapDotEndpoint.bmp" : "OblaLio.Resources.SketchPoint.bmp", HandlePoint);
            // Draws the line from the curve end to the handle thicker, and with a different
            // pattern argument, once a tangent direction is set.
            render.DrawLine(new[] { curvePoint.Point, HandlePoint }, IsDirectionSet ? 3 : 1, IsDirectionSet ? -1 : 0x11111111, 1, AppearanceHelper.GetColor(((IHasSelection)CurrentContext).ConvertToWindow(curvePoint.Parent), Window.VisualOverrides));

            if (initialPoint != null)
            {
                // During a drag, shows the line through the curve end toward the drag's start
                // position.
                render.DrawLine(TrimmedCurve.Create(new Line(curvePoint.Point, (initialPoint.Value - curvePoint.Point).Direction)).GetPolyline(PolylineAccuracy.Tessellate), LineAppearance.DragRegionBoundary);
            }

            return true;
        }

        #endregion Complex Member Declarations

        #region IHasSnapProviders Members

        public ICollection<ISnapProvider> SnapProviders
        {
            get { return CollectionHelper.Create<ISnapProvider>(sameTangentSnapProvider); }
        }

        private class SameTangentSnapProvider : ISnapProvider
        {
            private readonly CurveTangentHandle handle;

            public SameTangentSnapProvider(CurveTangentHandle handle)
            {
                this.handle = handle;
            }

            #region ISnapProvider Members

            /// <summary>
            /// During a drag, offers snapping onto the line from the curve end through the handle's
            /// start position. This lets the tangent keep its original direction. Its category,
            /// SnapCurveParallel, is one that overrideSnapSettings enables.
            /// </summary>
            public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
            {
                //Provide a line along the same tangent as the current point
                if (!handle.initialPoint.HasValue) yield break;
                ILine line = new Line(handle.curvePoint.Point, (handle.initialPoint.Value - handle.curvePoint.Point).Direction);

                yield return new SnapCurveIncidentInstance(TrimmedCurve.Create(line), line.ProjectPoint(cursorPoint).Point, false, false, Category);
            }

            public bool NeedsCurve
            {
                get { return false; }
            }

            public SnapCategory Category
            {
                get { return SnapCategory.SnapCurveParallel; }
            }

            public void Reset()
            { }

            #endregion ISnapProvider Members

            public IInteractionContext CurrentContext
            { get { return handle.CurrentContext; } }
        }

        #endregion IHasSnapProviders Members

        /// <summary>
        /// Dropping initialPoint makes the next drag capture a fresh start position.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            initialPoint = null;
            return base.AbortMouseOperation();
        }
    }
}
