using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base of the sketch curve handlers. Each click gives the next vertex and advances CurrentState; when
    /// the handler's number of states is reached the curves from GetCurves are created through the sketch
    /// commands and the state goes back to 0. While the mouse moves the last vertex follows the cursor.
    /// </summary>
    public abstract partial class SketchHandler : AbstractClickInteractionHandler, ICancelClickInteractionHandler, ICustomRender, IUndoableState<SketchHandlerState>, IDisposable
    {
        /// <summary>
        /// Set by a handler when its next start should continue from the end of the curve it made last.
        /// </summary>
        public static bool continuePolyline;

        /// <summary>
        /// The states most handlers share: the first point, the second point, further points.
        /// </summary>
        public static class State
        {
            public const int DefineOrigin = 0;
            public const int DefineEndpoint = 1;
            public const int DefineVertices = 2;
        }

        /// <summary>
        /// Which shift dimensions a handler offers while it sketches.
        /// </summary>
        public enum ShiftDimensionModes
        {
            None,
            CoincidentOnly,
            All
        }

        private readonly int numStates;
        private readonly List<Point3D> vertices = new List<Point3D>();
        private readonly List<SelectionPoint> selectionPoints = new List<SelectionPoint>();
        private readonly Dictionary<int, Pair<IEvaluation, ParamPoint>> associatedCurves = new Dictionary<int, Pair<IEvaluation, ParamPoint>>();
        private readonly List<UIDimension> creationDimensions = new List<UIDimension>();
        private readonly List<UIDimension> autoExtrudeDimensions = new List<UIDimension>();
        protected ISketchCurve previousSketchCurveInPolylineChain;
        protected SketchHandlerState oldState = SketchHandlerState.Empty;

        /// <param name="window">The window sketched in.</param>
        /// <param name="maxStates">Number of points that make the curves; -1 for as many as the user gives.</param>
        protected SketchHandler(IInteractionWindow window, int maxStates)
            : base(window)
        {
            numStates = maxStates;
        }

        /// <summary>
        /// A handler that takes over the sketch in progress of other: its vertices, curves and state.
        /// </summary>
        protected SketchHandler(SketchHandler other)
            : base(other.Window)
        {
            numStates = other.numStates;
            vertices.AddRange(other.vertices);
            selectionPoints.AddRange(other.selectionPoints);
            foreach (KeyValuePair<int, Pair<IEvaluation, ParamPoint>> pair in other.associatedCurves)
                associatedCurves.Add(pair.Key, pair.Value);
            CurrentState = other.CurrentState;
            mouseOperation = other.mouseOperation;
            previousSketchCurveInPolylineChain = other.previousSketchCurveInPolylineChain;
        }

        public int CurrentState { get; protected set; }

        protected int NumStates
        {
            get { return numStates; }
        }

        public IList<Point3D> Vertices
        {
            get { return vertices; }
        }

        public Point3D StartVertex
        {
            get { return vertices[0]; }
        }

        public Point3D EndVertex
        {
            get { return vertices[vertices.Count - 1]; }
        }

        public IList<SelectionPoint> SelectionPoints
        {
            get { return selectionPoints; }
        }

        /// <summary>
        /// The curve, and the point on it, that each vertex (by index) lies on.
        /// </summary>
        public IDictionary<int, Pair<IEvaluation, ParamPoint>> AssociatedCurves
        {
            get { return associatedCurves; }
        }

        public ParamPoint GetAssociatedParamPoint(int index)
        {
            Pair<IEvaluation, ParamPoint> pair;
            return associatedCurves.TryGetValue(index, out pair) ? pair.Second : null;
        }

        /// <summary>
        /// False when the last point given was refused by ProcessPoint.
        /// </summary>
        public bool LastPointWasValid { get; private set; } = true;

        public bool DisableSnap { get; set; }

        /// <summary>
        /// Set to end a polyline chain after the curve being made.
        /// </summary>
        protected bool TerminatePolyline { get; set; }

        public IRootContext RootContext
        {
            get { return Window.RootContext; }
        }

        /// <summary>
        /// The sketch plane of the window in the coordinates of the current context; null without one.
        /// </summary>
        public IPlane SectionPlane
        {
            get
            {
                IInteractionWindow window = Window;
                if (window == null || window.SectionPlane == null)
                    return null;
                return window.SectionPlane.CreateTransformedCopy(CurrentContext.TransformToContext);
            }
        }

        protected Direction DirZ
        {
            get { return SectionPlane.DirZ; }
        }

        public virtual SketchExtrudeMode ExtrudeMode
        {
            get { return SketchExtrudeMode.None; }
        }

        public IList<UIDimension> CreationDimensions
        {
            get { return creationDimensions; }
        }

        public IList<UIDimension> AutoExtrudeDimensions
        {
            get { return autoExtrudeDimensions; }
        }

        protected bool HaveLockedCreationDimensions
        {
            get { return creationDimensions.Any(d => d.IsLocked); }
        }

        #region What handlers give

        protected virtual string CreationCommandName
        {
            get { return GetType().Name; }
        }

        protected virtual SketchCommandType CreationCommandType
        {
            get { return SketchCommandType.Other; }
        }

        protected virtual IList<ITrimmedCurve> GetCurves()
        {
            return EmptyList<ITrimmedCurve>.Default;
        }

        protected virtual bool IsConstruction
        {
            get { return false; }
        }

        protected virtual bool CreatesClosedCurves
        {
            get { return false; }
        }

        protected virtual bool AbortOnSectionChange
        {
            get { return false; }
        }

        protected virtual bool IsDragSupported
        {
            get { return true; }
        }

        protected virtual bool RecordUndoSteps
        {
            get { return false; }
        }

        protected virtual bool MustHaveCurve
        {
            get { return false; }
        }

        protected virtual bool ApplyLoopMode
        {
            get { return false; }
        }

        /// <summary>
        /// With ApplyLoopMode, asked after each point whether the handler takes another one.
        /// </summary>
        protected virtual bool ContinueLoopHandler()
        {
            return NumStates < 0 || CurrentState < NumStates;
        }

        protected virtual ShiftDimensionModes ShiftDimensionMode
        {
            get { return ShiftDimensionModes.All; }
        }

        protected virtual SnapSettings OverrideSnapSettings
        {
            get { return null; }
        }

        /// <summary>
        /// Point to which ortho snaps are anchored: the last vertex given.
        /// </summary>
        protected virtual Point3D? SnapAnchorPoint
        {
            get { return CurrentState > 0 && vertices.Count >= CurrentState ? (Point3D?)vertices[CurrentState - 1] : null; }
        }

        public virtual ICollection<ISnapProvider> SnapProviders
        {
            get { return EmptyCollection<ISnapProvider>.Default; }
        }

        protected virtual IPlane TryConvertCursorRayForcePlane
        {
            get { return SectionPlane; }
        }

        protected virtual IEnumerable<IEvaluation> TargetsForConvertCursorRay
        {
            get { return EmptyCollection<IEvaluation>.Default; }
        }

        /// <summary>
        /// Point used when the cursor ray misses the sketch plane; none by default.
        /// </summary>
        protected virtual Point3D? TryConvertCursorRayFallback(ILine ray)
        {
            return null;
        }

        protected virtual bool IsCurveValid(ParamPoint point)
        {
            return point != null;
        }

        #endregion

        #region State machine

        /// <summary>
        /// Puts the cursor ray onto the sketch plane; the fallback answers when the ray misses it.
        /// </summary>
        protected bool TryConvertCursorRay(ILine ray, out Point3D point)
        {
            IPlane plane = TryConvertCursorRayForcePlane;
            if (plane != null)
            {
                if (plane.TryGetPointInPlane(ray, out point))
                    return true;
            }
            Point3D? fallback = TryConvertCursorRayFallback(ray);
            point = fallback.GetValueOrDefault();
            return fallback.HasValue;
        }

        /// <summary>
        /// Snaps the cursor point in the sketch; isValidPickpoint tells whether it may be taken.
        /// </summary>
        protected virtual Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            isValidPickpoint = true;
            if (DisableSnap || CurrentContext.SnapManager == null)
                return cursorPoint;
            return CurrentContext.SnapManager.SnapSketch(cursorPoint, SnapAnchorPoint, null, OverrideSnapSettings);
        }

        /// <summary>
        /// Sets vertex index (adding it when it is the next one) and the curve it lies on.
        /// </summary>
        protected internal void SetPoint(int index, Point3D point, IEvaluation evaluation = null)
        {
            if (index < vertices.Count)
                vertices[index] = point;
            else
                vertices.Add(point);

            Pair<IEvaluation, ParamPoint> current;
            associatedCurves.TryGetValue(index, out current);
            Pair<IEvaluation, ParamPoint> result;
            if (evaluation is ITrimmedCurve && !(evaluation is ISketchCurve))
                associatedCurves.Remove(index);
            else if (TryGetAssociatedCurve(point, current, out result))
                associatedCurves[index] = result;
            else
                associatedCurves.Remove(index);

            SelectionPoint selectionPoint = evaluation == null ? SelectionPoint.Empty : new SelectionPoint(evaluation, point);
            if (index < selectionPoints.Count)
                selectionPoints[index] = selectionPoint;
            else
                selectionPoints.Add(selectionPoint);
        }

        /// <summary>
        /// Converts and snaps the cursor ray and sets vertex index to it; false when no valid point results.
        /// </summary>
        protected bool SetPointWithSnap(int index, ILine cursorRay, bool associate)
        {
            Point3D point;
            if (!TryConvertCursorRay(cursorRay, out point))
                return false;
            bool isValid;
            point = ProcessPoint(point, out isValid);
            LastPointWasValid = isValid;
            if (!isValid)
                return false;
            SetPoint(index, point, associate ? CurrentContext.Preselection : null);
            return true;
        }

        /// <summary>
        /// The curves under the preselection that pass through the vertex.
        /// </summary>
        public IEnumerable<Pair<IEvaluation, ITrimmedCurve>> WalkPreselectedCurves(Point3D vertex)
        {
            IEvaluation preselection = CurrentContext.Preselection;
            if (preselection == null)
                yield break;
            foreach (ITrimmedCurve curve in ToolPlaneFactory.GetCurvesFromObjectRespectingSectioning(CurrentContext, preselection))
            {
                if (curve.ContainsPoint(vertex))
                    yield return new Pair<IEvaluation, ITrimmedCurve>(preselection, curve);
            }
        }

        protected ITrimmedCurve GetPreselectedCurve()
        {
            return GetPreselectedCurves().FirstOrDefault();
        }

        protected IEnumerable<ITrimmedCurve> GetPreselectedCurves()
        {
            IEvaluation preselection = CurrentContext.Preselection;
            if (preselection == null)
                return EmptyCollection<ITrimmedCurve>.Default;
            return ToolPlaneFactory.GetCurvesFromObjectRespectingSectioning(CurrentContext, preselection);
        }

        /// <summary>
        /// The preselected curve through the vertex, keeping the current one while it still passes through it.
        /// </summary>
        protected virtual bool TryGetAssociatedCurve(Point3D vertex, Pair<IEvaluation, ParamPoint> currentPair, out Pair<IEvaluation, ParamPoint> resultPair)
        {
            if (currentPair.Second != null && currentPair.Second.TrimmedCurveOwner.ContainsPoint(vertex))
            {
                resultPair = new Pair<IEvaluation, ParamPoint>(currentPair.First,
                    new ParamPoint(currentPair.Second.TrimmedCurveOwner, currentPair.Second.TrimmedCurveOwner.ProjectPoint(vertex).Param));
                return true;
            }
            foreach (Pair<IEvaluation, ITrimmedCurve> pair in WalkPreselectedCurves(vertex))
            {
                ParamPoint paramPoint = new ParamPoint(pair.Second, pair.Second.ProjectPoint(vertex).Param);
                if (IsCurveValid(paramPoint))
                {
                    resultPair = new Pair<IEvaluation, ParamPoint>(pair.First, paramPoint);
                    return true;
                }
            }
            resultPair = default(Pair<IEvaluation, ParamPoint>);
            return false;
        }

        /// <summary>
        /// Moves to the next state; once the last state is passed the curves are created and StateTransition
        /// starts over at 0.
        /// </summary>
        protected virtual void IncrementState(MouseOperation operation)
        {
            mouseOperation = operation;
            CurrentState++;
            bool done = ApplyLoopMode ? !ContinueLoopHandler() : NumStates >= 0 && CurrentState >= NumStates;
            if (done)
            {
                Create(true);
                OnMouseOperationCompleted(EventArgs.Empty);
            }
            else if (RecordUndoSteps)
            {
                DoRecordState(GetState());
            }
            StateTransition();
        }

        /// <summary>
        /// Runs after every state change: past the last state the handler is reset, otherwise the
        /// creation dimensions of the new state are set up.
        /// </summary>
        protected virtual void StateTransition()
        {
            if (NumStates >= 0 && CurrentState >= NumStates)
                Cleanup();
            InitializeCreationDimensionsWithDefault();
        }

        /// <summary>
        /// Forgets the vertices and dimensions and goes back to state 0.
        /// </summary>
        protected virtual void Cleanup()
        {
            CurrentState = 0;
            mouseOperation = MouseOperation.None;
            vertices.Clear();
            selectionPoints.Clear();
            associatedCurves.Clear();
            TerminatePolyline = false;
            LastPointWasValid = true;
            oldState = SketchHandlerState.Empty;
            if (Window != null)
                RemoveSketchDimensions();
        }

        public override void StartClick(ILine cursorRay)
        {
            if (CurrentState == 0)
                vertices.Clear();
            SetPointWithSnap(CurrentState, cursorRay, true);
        }

        public override void Click(ILine cursorRay)
        {
            if (SetPointWithSnap(CurrentState, cursorRay, true))
                IncrementState(MouseOperation.Click);
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            if (CurrentState == 0 && vertices.Count == 0)
                return false;
            if (SetPointWithSnap(CurrentState, cursorRay, true))
                UpdateCreationDimensions(false);
            return base.MouseMoved(cursorRay);
        }

        public override void EndDrag(ILine cursorRay)
        {
            if (IsDragSupported && SetPointWithSnap(CurrentState, cursorRay, true))
                IncrementState(MouseOperation.Drag);
            base.EndDrag(cursorRay);
        }

        public override bool AbortMouseOperation()
        {
            Cleanup();
            return base.AbortMouseOperation();
        }

        /// <summary>
        /// Ends the sketch operation in progress as AbortMouseOperation does; false when none is running.
        /// </summary>
        public virtual bool CancelInteraction()
        {
            if (CurrentState == 0 && vertices.Count == 0)
                return false;
            AbortMouseOperation();
            return true;
        }

        public virtual bool CancelMode()
        {
            return false;
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                base.IsEnabled = value;
                // Removed first so that setting the same value twice subscribes only once.
                Window.PreselectionChanged -= Window_PreselectionChanged;
                if (value)
                    Window.PreselectionChanged += Window_PreselectionChanged;
                if (!value)
                    Cleanup();
            }
        }

        /// <summary>
        /// Called while the handler is enabled when the window's preselection changes (and by
        /// handlers that follow other hover events). Derived handlers update their previews here.
        /// </summary>
        protected virtual void Window_PreselectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The tool that makes the curves sheet metal (extruded to its thickness); null for plain curves.
        /// </summary>
        public ISheetMetalController SheetMetalController { get; private set; }

        public void SetSheetMetalController(ISheetMetalController controller)
        {
            SheetMetalController = controller;
        }

        /// <summary>
        /// How the curves become sheet metal: none without a sheet metal controller, a profile the
        /// sheet is extruded from when the controller extrudes, else a flat sheet.
        /// </summary>
        public Commands.SmtSketchCurveModificationCommand.SmtFlatOrProfileMode FlatOrProfileMode
        {
            get
            {
                if (SheetMetalController == null)
                    return Commands.SmtSketchCurveModificationCommand.SmtFlatOrProfileMode.None;
                return SheetMetalController.Extrude
                    ? Commands.SmtSketchCurveModificationCommand.SmtFlatOrProfileMode.FlatFromProfile
                    : Commands.SmtSketchCurveModificationCommand.SmtFlatOrProfileMode.Flat;
            }
        }

        /// <summary>
        /// Whether the sheet metal commands answer while this handler sketches.
        /// </summary>
        public bool SheetMetalCommandHandlers { get; private set; }

        public void SetSheetMetalCommandHandlers(bool enable)
        {
            SheetMetalCommandHandlers = enable;
        }

        /// <summary>
        /// The curve of eval (an edge visited with Shift) that lies in the sketch plane, or null;
        /// reverseOrientedCurve tells that it runs from its end toward the last vertex given.
        /// </summary>
        public ITrimmedCurve GetVisitedCurveFromEval(IEvaluation eval, out bool reverseOrientedCurve)
        {
            reverseOrientedCurve = false;
            IPlane plane = SectionPlane;
            if (eval == null || plane == null)
                return null;
            ITrimmedCurve curve = ToolPlaneFactory.GetCurvesFromObjectRespectingSectioning(CurrentContext, eval).FirstOrDefault(plane.ContainsCurve);
            if (curve != null && vertices.Count > 0)
                reverseOrientedCurve = (curve.EndPoint - EndVertex).Magnitude < (curve.StartPoint - EndVertex).Magnitude;
            return curve;
        }

        protected void WarpCursor(Point3D point)
        {
            CurrentContext.ActiveGraphics.WarpCursor(point);
        }

        #endregion

        #region Dimensions

        protected virtual void InitializeCreationDimensions()
        {
            RemoveSketchDimensions();
        }

        protected void InitializeCreationDimensionsWithDefault()
        {
            InitializeCreationDimensions();
        }

        /// <summary>
        /// Removes the creation and auto extrude dimensions, the dimensions the handler put in the window's root.
        /// </summary>
        protected void RemoveSketchDimensions()
        {
            foreach (UIObject dimension in Window.RootUIObject.WalkObjects().OfType<UIDimension>().ToList())
                Window.RootUIObject.Remove(dimension);
            creationDimensions.Clear();
            autoExtrudeDimensions.Clear();
        }

        /// <summary>
        /// Refreshes the creation dimensions from the vertices; with force, also the locked ones.
        /// </summary>
        protected void UpdateCreationDimensions(bool force)
        {
            foreach (UIDimension dimension in creationDimensions)
            {
                if (force || !dimension.IsLocked)
                    dimension.UpdateFields();
            }
        }

        /// <summary>
        /// Whether the creation dimensions measure the vertices in x and y (true) or by distance and angle.
        /// </summary>
        protected bool CartesianDimensions { get; private set; } = true;

        /// <summary>
        /// Once a first point is given there are creation dimensions to set up.
        /// </summary>
        public bool CanSetupDimensions
        {
            get { return CurrentState > 0; }
        }

        /// <summary>
        /// Builds the creation dimensions again in the Cartesian or the polar scheme; with force, the
        /// locked ones are refreshed too.
        /// </summary>
        public void SetupDimensions(bool cartesian, bool force)
        {
            CartesianDimensions = cartesian;
            InitializeCreationDimensions();
            UpdateCreationDimensions(force);
        }

        /// <summary>
        /// A typed dimension moves the last vertex to the new point.
        /// </summary>
        public virtual void OnSetDimension(bool entered, Point3D currentTargetPoint, Point3D newDragPoint)
        {
            if (vertices.Count == 0)
                return;
            SetPoint(vertices.Count - 1, newDragPoint, null);
            if (entered)
                IncrementState(MouseOperation.Click);
        }

        /// <summary>
        /// Shows the dimensions of the curves just made; none by default.
        /// </summary>
        protected virtual SketchDragContext ShowCreatedCurveDimensions(IList<ISketchCurve> createdCurves)
        {
            return null;
        }

        public virtual bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (MouseOperation != MouseOperation.None && vertices.Count > 0)
                DrawAutoExtrudePreview(render, PresentationHelper.GetLayerColor(CurrentContext));
            return true;
        }

        /// <summary>
        /// The polyline that renders a trimmed curve of the context as a rubber band line.
        /// </summary>
        public static ICollection<Point3D[]> GetTrimmedCurveRendering(IInteractionContext context, IGraphics render, ITrimmedCurve curve)
        {
            return new[] { curve.GetPolyline() };
        }

        /// <summary>
        /// Draws the curves being sketched, in the color given.
        /// </summary>
        protected void DrawAutoExtrudePreview(IGraphics render, Color color)
        {
            foreach (ITrimmedCurve curve in GetCurves())
                render.DrawPolyline(curve.GetPolyline(), IsConstruction, color, 1f);
        }

        #endregion

        #region Creation

        /// <summary>
        /// Creates the curves through the sketch commands; a preview only applies the command.
        /// </summary>
        protected virtual IEnumerable<ISketchCurve> Create(bool complete)
        {
            ICollection<ITrimmedCurve> newCurves, deletedCurves;
            ICollection<IEvaluation> associated;
            ModifiedCurveTable table = PreProcessCreateForSketchCommands(out newCurves, out deletedCurves, out associated);
            IList<ITrimmedCurve> curves = GetCurves();
            if (table == null || curves.Count == 0)
                return EmptyCollection<ISketchCurve>.Default;

            SketchCurveModificationCommand command = Create(table, newCurves, deletedCurves);
            if (complete)
            {
                Session.Current.ExecuteCommandInStages(command, GetUndoAction());
            }
            else
            {
                Session.Current.ApplyCommand(command);
            }
            return PostProcessCreateForSketchCommands(complete, command.ChangedOrCreatedCurves, curves, associated);
        }

        /// <summary>
        /// The table of the curves to make (under the null key); newCurves are the curves GetCurves gives,
        /// associated the curves the vertices lie on. Null when there is nothing to make.
        /// </summary>
        protected ModifiedCurveTable PreProcessCreateForSketchCommands(out ICollection<ITrimmedCurve> newCurves,
            out ICollection<ITrimmedCurve> deletedCurves, out ICollection<IEvaluation> associated)
        {
            newCurves = new List<ITrimmedCurve>();
            deletedCurves = new List<ITrimmedCurve>();
            associated = new List<IEvaluation>(associatedCurves.Values.Select(p => p.First).Where(e => e != null).Distinct());
            IList<ITrimmedCurve> curves = GetCurves();
            if (curves.Count == 0)
                return null;
            ModifiedCurveTable table = new ModifiedCurveTable();
            foreach (ITrimmedCurve curve in curves)
            {
                table.Add(null, curve);
                newCurves.Add(curve);
            }
            return table;
        }

        protected SketchCurveModificationCommand Create(ModifiedCurveTable table, ICollection<ITrimmedCurve> newCurves,
            ICollection<ITrimmedCurve> deletedCurves, ISketchCurveModifiedOptions options = null)
        {
            return new SketchCurveModificationCommand(Window.RootContext, CreationCommandName, CreationCommandType, false, table, options);
        }

        /// <summary>
        /// After the command: shows the dimensions of the completed curves and gives them back.
        /// </summary>
        protected virtual IEnumerable<ISketchCurve> PostProcessCreateForSketchCommands(bool complete,
            ICollection<ISketchCurve> finalCurves, IList<ITrimmedCurve> curves, ICollection<IEvaluation> mirrors)
        {
            if (complete && finalCurves.Count > 0)
                ShowCreatedCurveDimensions(finalCurves.ToList());
            return finalCurves;
        }

        /// <summary>
        /// The next stage of the creation command; without an extrude mode there is none to run.
        /// </summary>
        protected GetValue<bool> GetUndoAction()
        {
            return () => true;
        }

        #endregion

        #region Undo

        public SketchHandlerState GetState()
        {
            return new SketchHandlerState
            {
                Vertices = new List<Point3D>(vertices),
                MouseOperation = MouseOperation,
                CurrentState = CurrentState
            };
        }

        public void RestoreState(SketchHandlerState state)
        {
            vertices.Clear();
            vertices.AddRange(state.Vertices);
            mouseOperation = state.MouseOperation;
            CurrentState = state.CurrentState;
            oldState = state;
        }

        /// <summary>
        /// Records the step from the last recorded state to newState for undo.
        /// </summary>
        public virtual void DoRecordState(SketchHandlerState newState)
        {
            UIStateChangeHelper.AddUIStateUndoAction(this, oldState, newState);
            oldState = newState;
        }

        #endregion

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && Window != null)
                RemoveSketchDimensions();
        }
    }
}
