/*
 * Drives interactive spline sketching: the user places vertices, and the handler interpolates a
 * cubic spline through them, bending its ends to match the tangent of any curve picked at the
 * first or last vertex. Create raises SplineToBeCreated so subscribers can veto, writes to the
 * sketch only when writeSketchToDatabase is set, and raises SplineCreated when the sketch
 * completes. ProcessPoint snaps the cursor to the start vertex and, if self-intersection is
 * disallowed, rejects cursor positions that would make the spline cross itself.
 * ContinueLoopHandler decides when vertex collection stops, and state changes go through a
 * SplineUIStateCommand inside a feature-track scripting environment.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents a sketch handler for creating spline curves.
    /// </summary>
    public class SplineHandler : SketchHandler
    {
        public bool WriteSketchToDatabase => writeSketchToDatabase;
        public bool AllowSelfIntersectionSplines => allowSelfIntersectionSplines;

        /// <summary>
        /// The single-window constructor leaves both flags true and customSection null.
        /// </summary>
        private bool writeSketchToDatabase = true;
        private bool allowSelfIntersectionSplines = true;
        /// <summary>
        /// When null, TryConvertCursorRayForcePlane falls back to the base plane.
        /// </summary>
        private readonly IPlane customSection;

        /// <summary>
        /// Constructs a spline handler for the specified window which defaults to the current sketch section plane.
        /// </summary>
        /// <param name="window">The window to draw in.</param>
        public SplineHandler(IInteractionWindow window)
            : base(window, -1)
        {
        }

        /// <summary>
        /// Constructs a spline handler for the specified window.
        /// </summary>
        /// <param name="window">The window to draw in.</param>
        /// <param name="writeSketchToDatabase">Indicates whether the created spline is written to the sketch.</param>
        /// <param name="allowSelfIntersectionSplines">Indicates whether self intersecting spline geometry is 
        /// permitted. Certain surfacing operations will not successfully execute against splines which have
        /// self intersections.</param>
        /// <param name="customSection">
        /// The spline section plane, or null to use the default plane.
        /// </param>
        public SplineHandler(IInteractionWindow window, bool writeSketchToDatabase, bool allowSelfIntersectionSplines,
            IPlane customSection)
            : this(window)
        {
            this.writeSketchToDatabase = writeSketchToDatabase;
            this.allowSelfIntersectionSplines = allowSelfIntersectionSplines;
            this.customSection = customSection;
        }

        public override bool IsEnabled
        {
            // Each true assignment adds one subscription and each false removes one, so
            // preselection changes reach the handler only while enabled; enable and disable calls
            // are expected to alternate.
            set
            {
                base.IsEnabled = value;
                if (value)
                {
                    Window.PreselectionHitChanged += PreselectionHitChanged;
                }
                else
                {
                    Window.PreselectionHitChanged -= PreselectionHitChanged;
                }
            }
        }

        private void PreselectionHitChanged(object sender, System.EventArgs eventArgs)
        {
            Window_PreselectionChanged(sender, eventArgs);
        }

        #region Spline sketch events

        /// <summary>
        /// An event invoked when the spline sketch is created.
        /// </summary>
        public event System.EventHandler SplineCreated;

        /// <summary>
        /// Raises the SplineCreated event.
        /// </summary>
        /// <param name="e">The SplineSketchEventArgs for the event.</param>
        protected void OnSplineCreated(SplineSketchEventArgs e)
        {
            if (SplineCreated != null)
                SplineCreated(this, e);
        }

        /// <summary>
        /// An event invoked before the spline sketch is created.
        /// </summary>
        public event System.EventHandler SplineToBeCreated;

        /// <summary>
        /// Raises the SplineToBeCreated event.
        /// </summary>
        /// <param name="e">The SplineSketchEventArgs for the event.</param>
        protected void OnSplineToBeCreated(SplineSketchEventArgs e)
        {
            if (SplineToBeCreated != null)
                SplineToBeCreated(this, e);
        }

        /// <summary>
        /// An event invoked after the spline sketch has been aborted.
        /// </summary>
        public event System.EventHandler SplineSketchingAborted;

        /// <summary>
        /// Raises the SplineSketchingAborted event.
        /// </summary>
        /// <param name="e">The SplineSketchEventArgs for the event.</param>
        protected void OnSplineSketchingAborted(SplineSketchEventArgs e)
        {
            if (SplineSketchingAborted != null)
                SplineSketchingAborted(this, e);
        }

        #endregion

        /// <summary>
        /// Builds the spline twice when needed: first without end conditions, to get its parameter
        /// interval and end derivatives, then again with tangents for whichever end vertex has an
        /// associated curve. If the constrained rebuild returns null, the unconstrained spline is
        /// kept.
        /// </summary>
        private ISpline GetSplineCurve(IList<Point3D> vertices)
        {
            ISpline iSpline = GetSplineCurve(vertices, null, null);
            if (iSpline == null)
                return null;

            Interval interval = iSpline.GetInterval();
            Vector? startTangent = null;
            Vector? endTangent = null;
            OblaLio.Collections.Pair<IEvaluation, ParamPoint> associatedCurve;

            if (AssociatedCurves.TryGetValue(0, out associatedCurve))
                startTangent = GetEndTangent(iSpline, interval.Start, associatedCurve.Second, true);

            // The key is the index of the last raw vertex, so duplicate vertices still count
            // towards it.
            if (AssociatedCurves.TryGetValue(vertices.Count - 1, out associatedCurve))
                endTangent = GetEndTangent(iSpline, interval.End, associatedCurve.Second, false);

            if (startTangent.HasValue || endTangent.HasValue)
            {
                ISpline tangentSpline = GetSplineCurve(vertices, startTangent, endTangent);
                if (tangentSpline != null)
                    iSpline = tangentSpline;
            }

            return iSpline;
        }

        /// <summary>
        /// Scales the picked curve's tangent by the unconstrained spline's derivative magnitude at
        /// that end, so the end speed stays as before. If the vertex is an end of the picked
        /// trimmed curve, the tangent is flipped when that end's IsStart matches atStart, e.g. a
        /// spline starting at a curve's start heads away against the curve's direction. Otherwise
        /// it is flipped when it points against the current derivative.
        /// </summary>
        private static Vector GetEndTangent(ISpline spline, double param, ParamPoint point, bool atStart)
        {
            Vector derivative = ((IHasCurve)spline).Evaluate(param).Derivative;
            Vector tangent = derivative.Magnitude * point.Tangent;
            EndPoint endPoint = EndPoint.GetCurvePoint(point.TrimmedCurveOwner, point.Point);

            bool reverse = endPoint != null
                ? endPoint.IsStart == atStart
                : Accuracy.LengthIsNegative(Vector.Dot(derivative, point.Tangent));

            return reverse ? -tangent : tangent;
        }

        /// <summary>
        /// Drops consecutive duplicates, e.g. A,A,B,B,C becomes A,B,C, and returns null for fewer
        /// than two distinct points. A three-point list A,B,A loses its closing point and becomes
        /// the open spline A,B; otherwise the spline is closed exactly when the first and last
        /// remaining points are equal.
        /// </summary>
        public static ISpline GetSplineCurve(IList<Point3D> vertices, Vector? startTangent, Vector? endTangent)
        {
            List<Point3D> points = new List<Point3D>();
            foreach (Point3D vertex in vertices)
            {
                if (points.Count == 0 || points[points.Count - 1] != vertex)
                    points.Add(vertex);
            }

            if (points.Count < 2)
                return null;

            if (points.Count == 3 && points[2] == points[0])
                points.RemoveAt(2);

            return SplineCurve.InterpolateCubic(points, startTangent, endTangent, points[0] == points.Last<Point3D>());
        }

        /// <summary>
        /// A subscriber to SplineToBeCreated can mark the args invalid to veto creation, which
        /// yields an empty collection. With WriteSketchToDatabase false nothing is written, yet
        /// SplineCreated still fires on completion with the same args carrying the vertices.
        /// </summary>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            SplineSketchEventArgs e = new SplineSketchEventArgs(null, Vertices);
            OnSplineToBeCreated(e);
            if (!e.IsValid)
                return EmptyCollection<ISketchCurve>.Default;

            IEnumerable<ISketchCurve> curves = EmptyCollection<ISketchCurve>.Default;
            if (WriteSketchToDatabase)
                curves = base.Create(complete);

            if (complete)
                OnSplineCreated(e);

            return curves;
        }

        /// <summary>
        /// Returns true to keep collecting vertices. With snapping disabled, collection stops once
        /// more than one vertex exists.
        /// </summary>
        protected override bool ContinueLoopHandler()
        {
            if ((bool)DisableSnap && Vertices.Count > 1)
                return false;

            List<Point3D> points = new List<Point3D>();
            foreach (Point3D vertex in Vertices)
            {
                // A vertex equal to the previous one after at least two points (e.g. A,B,B from a
                // repeated click) ends the loop; an early A,A does not.
                if (points.Count > 0 && points[points.Count - 1] == vertex && points.Count > 1)
                    return false;
                points.Add(vertex);
            }

            if (points.Count < 2)
                return true;

            // An end vertex attached to a curve ends the spline there.
            if (GetAssociatedParamPoint(Vertices.Count - 1) != null)
                return false;

            if (Vertices.Count < 3)
                return true;

            // Placing the end vertex on any earlier vertex, such as the snapped start, ends the
            // loop.
            for (int i = 0; i < Vertices.Count - 1; i++)
            {
                if (EndVertex == Vertices[i])
                    return false;
            }

            return true;
        }

        protected override bool RecordUndoSteps => true;

        /// <summary>
        /// In a feature-track environment the transition from oldState to newState is executed as a
        /// session command and returns early, so the base recording is skipped and the step is not
        /// recorded twice.
        /// </summary>
        public override void DoRecordState(SketchHandlerState newState)
        {
            if (((IScriptContext)Session.Current.ScriptingContext).HasEnvironment &&
                Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                SplineUIStateCommand command = new SplineUIStateCommand(Window, this, oldState, newState);
                Session.Current.ExecuteCommand(command);
                return;
            }

            base.DoRecordState(newState);
        }

        /// <summary>
        /// With more than two vertices, the last one (the cursor point) is set equal to the one
        /// before it and the spline is committed; the duplicate disappears in GetSplineCurve, so
        /// A,B,C,cursor yields a spline through A,B,C. With fewer, a feature-track environment
        /// undoes one step unless an undo is already rolling. Both paths then run the base abort
        /// and raise SplineSketchingAborted.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            if (Vertices.Count > 2)
            {
                SetPoint(Vertices.Count - 1, Vertices[Vertices.Count - 2], null);
                Create(true);
                OnMouseOperationCompleted(System.EventArgs.Empty);
            }
            else if (!UndoManagerBase.Instance.IsRolling &&
                     ((IScriptContext)Session.Current.ScriptingContext).HasEnvironment &&
                     Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                Session.Current.Undo(1);
            }

            base.AbortMouseOperation();
            OnSplineSketchingAborted(new SplineSketchEventArgs(null, null));
            return true;
        }

        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            if (Vertices.Count > 1)
            {
                // SnapEpsilon is in pixels; multiplying by the pixel size at the cursor converts
                // it to model length, and squared lengths are compared to avoid a square root.
                double snapDistance = SnapInfo.SnapEpsilon * CurrentContext.ActiveGraphics.GetPixelSize(cursorPoint);
                if ((cursorPoint - StartVertex).MagnitudeSquared < snapDistance * snapDistance)
                    cursorPoint = StartVertex;
            }

            // Tests the spline the cursor would produce: the vertex list is padded with the cursor
            // point up to CurrentState, and the cursor point is placed at that index.
            if (!allowSelfIntersectionSplines && Vertices.Count > 2)
            {
                List<Point3D> points = new List<Point3D>(Vertices);
                while (points.Count <= CurrentState)
                    points.Add(cursorPoint);
                points[CurrentState] = cursorPoint;

                ISpline spline = GetSplineCurve(points);
                // A null spline, meaning fewer than two distinct points, also counts as an invalid
                // pick.
                isValidPickpoint = spline != null && spline.FindSelfIntersections(spline.GetInterval()).Count == 0;
            }
            else
            {
                isValidPickpoint = true;
            }

            return cursorPoint;
        }

        protected override string CreationCommandName => Properties.Resources.SketchSplineCommandName;

        protected override SketchCommandType CreationCommandType => SketchCommandType.Spline;

        /// <summary>
        /// Returns one trimmed curve over the whole spline, or an empty list when no spline can be
        /// built.
        /// </summary>
        protected override IList<ITrimmedCurve> GetCurves()
        {
            ISpline spline = GetSplineCurve(Vertices);
            if (spline == null)
                return EmptyList<ITrimmedCurve>.Default;

            return ListHelper.Create<ITrimmedCurve>(new ITrimmedCurve[] { TrimmedCurve.Create((ICurve)spline) });
        }

        /// <summary>
        /// Only points with a non-zero tangent can be associated, since that tangent sets the
        /// spline's end condition.
        /// </summary>
        protected override bool IsCurveValid(ParamPoint point)
        {
            return !point.Tangent.IsZero;
        }

        protected override bool TryGetAssociatedCurve(Point3D vertex,
            OblaLio.Collections.Pair<IEvaluation, ParamPoint> currentPair,
            out OblaLio.Collections.Pair<IEvaluation, ParamPoint> resultPair)
        {
            // Association only happens when the host window's NextSelectionAlt is set, and only
            // when the found point lies exactly on the vertex; otherwise failure is reported
            // through TryGetHelper.Failed.
            if (!((IHostWindow)Window).NextSelectionAlt)
                return TryGetHelper.Failed(out resultPair);

            if (!base.TryGetAssociatedCurve(vertex, currentPair, out resultPair))
                return false;

            return resultPair.Second.Point == vertex || TryGetHelper.Failed(out resultPair);
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            base.Render(render, pixelSize, highLight);

            // Tangent indicators are drawn for every associated vertex, even when no mouse
            // operation is active.
            foreach (KeyValuePair<int, OblaLio.Collections.Pair<IEvaluation, ParamPoint>> associatedCurve in AssociatedCurves)
            {
                ParamPoint point = associatedCurve.Value.Second;
                IndicatorHelper.DrawVertexTangentIndicator(render, point.Point, point.Tangent);
            }

            if (MouseOperation == MouseOperation.None)
                return true;

            Color layerColor = PresentationHelper.GetLayerColor(CurrentContext);
            // The last vertex is the moving cursor point, so only the placed vertices get a
            // sprite.
            for (int i = 0; i < Vertices.Count - 1; i++)
            {
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallColored.png", Vertices[i], Vector.Zero, layerColor);
            }

            return true;
        }

        protected override void InitializeCreationDimensions()
        {
            RemoveSketchDimensions();
            // Dimensions are added only after the first vertex is placed, because they measure
            // from StartVertex.
            if (CurrentState > 0)
            {
                ((UIObject)Window.RootUIObject).Add((UIObject)CreateAutoExtrudeDimension());
                // The section plane is moved into the current context so the dimension axes match
                // the coordinates of StartVertex.
                IPlane sectionPlane = ((IHasSectionSiteReadOnly)Window).SectionPlane.CreateTransformedCopy(CurrentContext.TransformToContext);

                // Together with the next dimension, this gives distances from StartVertex along
                // the plane's Y and X axes.
                CreationDimensions.Add(new SketchDimension(this, (UIObject)Window.RootUIObject)
                {
                    Geometry = new DirectedDistanceUIDimensionGeometry(StartVertex, ((IHasFrame)sectionPlane).DirY),
                    NoOffset = true,
                    TargetPoint = StartVertex
                });
                CreationDimensions.Add(new SketchDimension(this, (UIObject)Window.RootUIObject)
                {
                    Geometry = new DirectedDistanceUIDimensionGeometry(StartVertex, ((IHasFrame)sectionPlane).DirX),
                    NoOffset = true,
                    TargetPoint = StartVertex
                });

                Window.RootUIObject.AdvanceFocus();
            }
        }

        /// <summary>
        /// A custom section given to the constructor replaces the base plane used to convert the
        /// cursor ray.
        /// </summary>
        protected override IPlane TryConvertCursorRayForcePlane => customSection ?? base.TryConvertCursorRayForcePlane;
    }
}
