/*
 * Provides the shared machinery for interactive constraint handlers. It holds the gathered sketch
 * selections and hit points, listens to the window's preselection and selection-changing events
 * while enabled, and turns gathered selections into a constraint through
 * CreateDCMConstraintsCommand. Derived handlers fill _sketchSelections and then call
 * ExecuteConstraint, which treats the first entry as the primary selection and the rest as the
 * others. Render highlights stored split points or draws the snap manager, while Create and
 * Cleanup reset the selection state afterwards. SetSelection and SetSelections write the context's
 * selection, optionally with validation suspended.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using Color = System.Drawing.Color;
using Cursor = System.Windows.Forms.Cursor;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base class for all DCM constraint handlers [user-initiated]
    /// This class is better used by inheriting from it rather than using it directly,
    /// as this class is mostly helpful in drawing the currently per-selected constraint entities in the 3D window/
    /// </summary>
    public partial class ConstraintHandlerBase : SketchHandler, ICustomCursor, ISelectionPostFilter, IDynamicCursor
    {
        /// <summary>
        /// Holds the points to highlight for each sketch curve, drawn by Render; it is emptied
        /// whenever the preselection changes and in Cleanup.
        /// </summary>
        private readonly Dictionary<ISketchCurve, List<ICurveEvaluation>> splitPoints = new Dictionary<ISketchCurve, List<ICurveEvaluation>>();

        /// <summary>
        /// The value is cast to OblaLio.Sketch.ConstraintType in ExecuteConstraint and
        /// OnPicboxSelect, a cast that maps by underlying numeric value.
        /// </summary>
        private DCMConstraintType ConstraintType { get; set; }

        protected IList<SketchSelection> _sketchSelections;
        protected IList<Point3D> _hitPoints;
        /// <summary>
        /// A reference-held flag that derived handlers raise while they change the selection
        /// themselves, checked before they start another such change.
        /// </summary>
        protected readonly Flag changingSelection;
        protected override bool IsDragSupported => false;

        protected ConstraintHandlerBase(IInteractionWindow window, DCMConstraintType constraintType, int numStates)
            : base(window, numStates)
        {
            this.ConstraintType = constraintType;
            this._sketchSelections = new List<SketchSelection>();
            this._hitPoints = new List<Point3D>();
            this.changingSelection = new Flag(false);
        }

        /// <summary>
        /// Accepts any curve-proxy holder while a datum is active for sketching; each handler
        /// narrows this to what its constraint takes.
        /// </summary>
        public virtual bool IsValid(IEvaluation eval, bool preselection)
        {
            return this.Window.ActiveDatumForSketching != null && eval is IHasCurveProxy;
        }

        /// <summary>
        /// A new list is built from the current selections on each access, so callers get a
        /// snapshot.
        /// </summary>
        public List<IEvaluation> CurrentEvaluations => this._sketchSelections.Select(s => s.Evaluation).ToList();

        protected override void IncrementState(MouseOperation operation)
        {
            base.IncrementState(operation);
            // After each state step a preselection hit is forced on the active view, so the
            // preselection is recomputed for the new state.
            this.Window.ForcePreselectionHit(this.Window.ActiveView);
        }


        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                base.IsEnabled = value;
                // Both event handlers are attached when enabled and detached when disabled, so
                // they fire only while this handler is enabled.
                if (value)
                {
                    this.Window.PreselectionChanged += this.ActiveView_PreselectionChanged;
                }
                else
                {
                    this.Window.PreselectionChanged -= this.ActiveView_PreselectionChanged;
                }
                if (value)
                {
                    this.Window.SelectionChanging += this.SelectionChanging;
                }
                else
                {
                    this.Window.SelectionChanging -= this.SelectionChanging;
                }
            }
        }

        /// <summary>
        /// Acts only in state 1 and only on pick-box selections. Any such change is cancelled. If
        /// it selects exactly one item and that item is the root context's current preselection,
        /// the handler also advances to the next state as a drag operation.
        /// </summary>
        private void SelectionChanging(object sender, SelectionChangingEventArgs selectionChangingEventArgs)
        {
            while (true)
            {
                if (this.CurrentState != 1) return; // State Two Preselect State
                if (selectionChangingEventArgs.SelectionMethod != UserInputSelectionMethod.PickBox) return;
                selectionChangingEventArgs.Cancel = true;
                ICollection<IEvaluation> newSelections = selectionChangingEventArgs.NewSelections.Evaluations;
                if (newSelections.Count != 1) return;
                IEvaluation newSelection = newSelections.First();
                if (!ReferenceEquals(this.Window.RootContext.Preselection, newSelection)) return;
                selectionChangingEventArgs.Cancel = true;
                this.IncrementState(MouseOperation.Drag);
                return;
            }
        }

        /// <summary>
        /// Clears the split points and the handler context's selection before the base cleanup
        /// runs.
        /// </summary>
        protected override void Cleanup()
        {
            this.splitPoints.Clear();
            this.CurrentContext.ClearSelection();
            base.Cleanup();
        }

        private void InitializeCursors()
        {
            defaultCursor = new ColorCursor(Assembly.GetExecutingAssembly(), "OblaLio.Resources.PullCursor.cur");
        }

        /// <summary>
        /// Shared by all handlers and loaded on the first Cursor access unless a derived class
        /// overrides Cursor.
        /// </summary>
        static ColorCursor defaultCursor;
        public virtual Cursor Cursor
        {
            get
            {
                if (defaultCursor == null) { this.InitializeCursors(); }
                return defaultCursor.Cursor;
            }

        }

        public CursorSelectionState ActiveSelectionState { get; protected set; }
        /// <summary>
        /// Flag denoting that a Sketch Element has been selected
        /// </summary>
        public bool AnchorSelected { get; protected set; }

        /// <summary>
        /// Flag denoting that the element satisifies the requirement that it is highlighted
        /// </summary>
        public bool AnchorSelectionValid { get; protected set; }

        /// <summary>
        /// Count of elements that need to be Selected
        /// </summary>
        public int AnchorSelectionCount { get; protected set; }

        /// <summary>
        /// Count of elements that need to be Selected
        /// </summary>
        public int AnchorSelectionSteps { get; protected set; }

        /// <summary>
        /// Flag denoting that a Sketch Element has been selected
        /// </summary>
        public bool TargetSelected { get; protected set; }

        /// <summary>
        /// Flag denoting that the element satisifies the requirement that it is highlighted
        /// </summary>
        public bool TargetSelectionValid { get; protected set; }

        /// <summary>
        /// Count of elements that need to be Selected
        /// </summary>
        public int TargetSelectionCount { get; protected set; }

        /// <summary>
        /// Count of elements that need to be Selected
        /// </summary>
        public int TargetSelectionSteps { get; protected set; }


        /// <summary>
        /// Set by ExecuteConstraint to the evaluations just used, and reset to null together with
        /// CompletedState by ResetCursor.
        /// </summary>
        public List<IEvaluation> LastEvaluations { get; internal set; }

        public bool CompletedState { get; internal set; }

        public void ResetCursor()
        {
            this.LastEvaluations = null;
            this.CompletedState = false;
            return;
        }

        private void ActiveView_PreselectionChanged(object sender, System.EventArgs e)
        {
            this.splitPoints.Clear();
        }

        /// <summary>
        /// Execute the add-in constraint once all the sketchSelections have been gathered
        /// </summary>
        protected bool ExecuteConstraint()
        {
            // Clears the context's selection first, then splits _sketchSelections into the first
            // entry and the rest; for example, three selections give one primary and two others.
            // With an empty list nothing runs and false is returned. LastEvaluations and
            // CompletedState are set before the command runs, so they change whatever the command
            // returns, and the command's result is returned.
            this.CurrentContext.ClearSelection();
            if (this._sketchSelections.Count > 0)
            {
                var firstSelection = this._sketchSelections[0];
                var otherSelections = new List<SketchSelection>();
                for (var ii = 1; ii < this._sketchSelections.Count; ii++)
                {
                    otherSelections.Add(this._sketchSelections[ii]);
                }
                var result = DCMConstraintCreationData.CreateConstraintCreationData(firstSelection, otherSelections, (OblaLio.Sketch.ConstraintType)this.ConstraintType);
                this.LastEvaluations = _sketchSelections.Select(s => s.Evaluation).ToList();
                this.CompletedState = true;
                return CreateDCMConstraintsCommand.Execute(this.Window.RootContext, this.CurrentContext, result);
            }
            return false;
        }

        /// <inheritdoc />
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            // Resets after a creation attempt by emptying the gathered selections and the active
            // window's root selection, and returns an empty curve collection.
            this._sketchSelections.Clear();
            InteractionWindow.ActiveWindow.RootContext.ClearSelection();
            return Collections.EmptyCollection<ISketchCurve>.Default;
        }

        /// <inheritdoc />
        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            // Without a preselection the cursor point comes back unchanged and is marked as not a
            // valid pick point.
            if (this.CurrentContext.Preselection == null)
            {
                isValidPickpoint = false;
                return cursorPoint;
            }
            return base.ProcessPoint(cursorPoint, out isValidPickpoint);
        }

        protected override IEnumerable<IEvaluation> TargetsForConvertCursorRay
        {
            get
            {
                // The preselection is yielded first, even when null, followed by each selected
                // item.
                var curEval = this.CurrentContext.Preselection;
                yield return curEval;
                foreach (var item in this.CurrentContext.Selection)
                    yield return item;
            }
        }

        /// <inheritdoc />
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            while (true)
            {
                // Split points take priority: each one is drawn as a sprite in the colour its
                // curve has in the window. Only when there are none is the snap manager drawn, and
                // then only if the preselection is also the single selection. The method always
                // returns true.
                if (this.splitPoints.Count > 0)
                {
                    foreach (var pair in this.splitPoints)
                    {
                        Color col = AppearanceHelper.GetColor((IHasColor)CurrentContext.ConvertToWindow(pair.Key), base.Window.VisualOverrides);
                        foreach (var p in pair.Value)
                        {
                            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallMediumColoredHighlit.png", p.Point, Vector.Zero, col);
                        }
                    }
                }
                else if ((this.CurrentContext.Preselection != null) && (this.CurrentContext.SingleSelection == this.CurrentContext.Preselection))
                {
                    render.DrawSnapManager();
                }
                return true;
            }
        }

        protected override ShiftDimensionModes ShiftDimensionMode
        {
            get
            {
                return ShiftDimensionModes.None;
            }
        }


        public virtual void OnPicboxSelect(ICollection<IEvaluation> selection)
        {
            while (true)
            {
                // Only the fixed, vertical and horizontal handlers act here, and they use the
                // gathered _sketchSelections. Other handler types, or an empty list, do nothing.
                if (this is FixedConstraintHandler || this is VerticalConstraintHandler || this is HorizontalConstraintHandler)
                {
                    if (this._sketchSelections.Count > 0)
                    {
                        var firstSelection = this._sketchSelections[0];
                        var otherSelections = new List<SketchSelection>();
                        for (var ii = 1; ii < this._sketchSelections.Count; ii++)
                        {
                            otherSelections.Add(this._sketchSelections[ii]);
                        }
                        // One gathered selection builds single-selection data; more selections use
                        // the first as primary plus the others. Unlike ExecuteConstraint, this
                        // leaves the context's selection, LastEvaluations and CompletedState
                        // unchanged.
                        var result = otherSelections.Count == 0 ?
                                     DCMConstraintCreationData.CreateSingleSinglectionConstraintData(firstSelection, (OblaLio.Sketch.ConstraintType)this.ConstraintType) :
                                     DCMConstraintCreationData.CreateConstraintCreationData(firstSelection, otherSelections, (OblaLio.Sketch.ConstraintType)this.ConstraintType);
                        CreateDCMConstraintsCommand.Execute(this.Window.RootContext, this.CurrentContext, result);
                    }
                }
                return;
            }
        }


        protected void SetSelection(SelectionPoint preSelectionPoint)
        {
            // When the context asks not to record tool selection validation, the write happens
            // with SetSelectionCommand.SuspendValidation raised for its scope; otherwise it is a
            // plain assignment.
            if (Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchNotRecordToolSelectionValidation)
            {
                using (new SetFlag(SetSelectionCommand.SuspendValidation,
                           true)) // override parents flags for the scope of this using statement
                {
                    CurrentContext.SingleSelectionPoint = preSelectionPoint;
                }
            }
            else
            {
                CurrentContext.SingleSelectionPoint = preSelectionPoint;
            }
        }

        protected void SetSelections(IList<SelectionPoint> selections)
        {
            // Applies the same suspension rule as SetSelection to the whole list of selection
            // points.
            if (Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchNotRecordToolSelectionValidation)
            {
                using (new SetFlag(SetSelectionCommand.SuspendValidation,
                           true)) // override parents flags for the scope of this using statement
                {
                    CurrentContext.SelectionPoints = selections;
                }
            }
            else
            {
                CurrentContext.SelectionPoints = selections;
            }
        }

    }

}
