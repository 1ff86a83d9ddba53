/*
 * Drives the equal-length sketch constraint: the user picks curves in the active sketch datum, and
 * the last curve picked becomes the anchor that every earlier valid curve is made equal to. Picks
 * arrive one at a time through StateTransition or all at once through OnPicboxSelect, and both
 * write CurrentContext's selection list. Create then resolves that list into SketchSelection data
 * via FetchConstraintSelections. CurrentState 0 means choosing the first curve and 1 means
 * choosing targets; holding Ctrl drops back to 0 and releasing it moves forward again. The owning
 * tool's pick box plugin is off in state 1 and on otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using OblaLio.Commands;
using OblaLio.Serialization;

namespace OblaLio.UserInterface
{
    #region EqualLengthConstraintHandler

    public class EqualLengthConstraintHandler : ConstraintHandlerBase
    {
        #region Constructors
        /// <summary>
        /// Records whether the context already held selections when the handler was built, so that
        /// the first IsEnabled set can adopt them.
        /// </summary>
        public EqualLengthConstraintHandler(IInteractionWindow window)
            : base(window, DCMConstraintType.EqualLength, 2)
        {
            ProcessPreselections = !CurrentContext.SelectionPoints.IsEmpty();
        }

        #endregion

        #region Members

        /// <summary>
        /// Both cursors are static, so every instance shares them, and each is loaded from an
        /// embedded resource on the first read of Cursor.
        /// </summary>
        private static ColorCursor equalLengthAnchorCursor;
        private static ColorCursor equalLengthTargetCursor;

        //create a boolean to keep track if need to make selections
        private bool ProcessPreselections
        {
            get;
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the current picks with every valid curve from a pick box drag.
        /// _sketchSelections is emptied first so that resolved data from an earlier pass cannot
        /// reach Create. With no active sketch datum, nothing else changes.
        /// </summary>
        public override void OnPicboxSelect(ICollection<IEvaluation> selections)
        {
            // DCM Integration: Small fix to correctly handle preselections after picbox selections

            _sketchSelections.Clear();

            if (this.Window.ActiveDatumForSketching == null)
                return;

            List<SelectionPoint> newSelections =
                selections.Where(delegate(IEvaluation evaluation)
                {
                    return DCMConstraintValidationHelper.IsValidForEqualLengthSelection(evaluation);
                })
                .Select(evaluation => new SelectionPoint(evaluation)).ToList();

            // When the filter leaves nothing, the existing selections and state are kept;
            // otherwise the handler goes straight to target picking.
            if (!newSelections.IsEmpty())
            {
                this.SetSelections(newSelections);
                SetTargetSelectionState();
            }
        }

        #endregion

        #region Properties
        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                if (equalLengthAnchorCursor == null)
                {
                    equalLengthAnchorCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                     "OblaLio.Resources.AdvSkConEqualLengthAnchor.cur");
                }

                if (equalLengthTargetCursor == null)
                {
                    equalLengthTargetCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                     "OblaLio.Resources.AdvSkConEqualLengthTarget.cur");
                }

                //for second or more selections or if Cntr+ is held use the Target cursor
                if (CurrentState == 1 && !this.Window.ControlSelection)
                    return equalLengthAnchorCursor.Cursor;
                // Reached in state 0, in state 2, or in state 1 while Ctrl is held.
                return equalLengthTargetCursor.Cursor;
            }
        }
        #endregion

        /// <summary>
        /// Folds the hovered preselection into the selection list each time the state advances. In
        /// state 1 it is appended only when its target is not already selected, so clicking the
        /// same curve twice leaves one entry. In state 2 any entry with the same target is dropped
        /// before the preselection is appended, which moves a re-picked curve to the end; Create
        /// then treats it as the anchor. For example, picking A again with [A, B] selected gives
        /// [B, A] and anchor A.
        /// </summary>
        protected override void StateTransition()
        {
            if (CurrentState == 1)
            {
                IList<SelectionPoint> currentSelections = new List<SelectionPoint>(CurrentContext.SelectionPoints);

                //Now check to make sure they are not equal, if they do not add the preselectionpoint to be the next selection
                if (!currentSelections.Any(delegate(SelectionPoint selection) { return selection.Target.Equals(CurrentContext.PreselectionPoint.Target); }))
                {
                    currentSelections.Add(CurrentContext.PreselectionPoint);
                    this.SetSelections(currentSelections);
                }
            }
            if (CurrentState == 2)
            {
                //grab the current selections
                IList<SelectionPoint> currentSelections = new List<SelectionPoint>(CurrentContext.SelectionPoints);

                //Now we know we have to selections and if this has moved to state2 we need to swap out the last selected
                //object for the new preseciton.
                foreach (SelectionPoint selection in currentSelections)
                {
                    if (selection.Target.Equals(CurrentContext.PreselectionPoint.Target))
                    {
                        // The break must follow Remove straight away, because continuing the
                        // foreach over a list that has just been modified would throw.
                        currentSelections.Remove(selection);
                        break;
                    }
                }

                //add the new preselection point.
                currentSelections.Add(CurrentContext.PreselectionPoint);

                // set the new selections
                this.SetSelections(currentSelections);
            }

            // turn off the pickbox when the anchor is selected.

            EqualLengthConstraintTool tool = this.Window.ActiveTool as EqualLengthConstraintTool;
            // The else pairs with the inner if, so when the active tool is not an equal-length
            // tool the plugin is left as it is.
            if (tool != null)
                if (CurrentState == 1)
                    tool.UnregisterPlugin(tool.PickBoxPlugin);
                else
                    tool.RegisterPlugin(tool.PickBoxPlugin);
        }

        /// <summary>
        /// Builds the constraint once at least two selections resolve to sketch data, then returns
        /// whatever the base Create returns.
        /// </summary>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            FetchConstraintSelections();

            if (_sketchSelections.Count >= 2)
            {
                // fix for Issue 19307 - 
                // Select Equal Length option in the context menu ( Sketch->2D Constraints )
                // The constraint geometry disappears after it is created once 
                // Calling ClearSelection once the constraint is created
                CurrentContext.ClearSelection();

                // The anchor is the last resolved selection, and every earlier one is checked
                // against it. For picks A, B, C the anchor is C, and A and B are the candidate
                // targets.
                SketchSelection anchor = _sketchSelections.GetLastMember();

                List<SketchSelection> targets = new List<SketchSelection>();
                for (int i = 0; i < _sketchSelections.Count - 1; ++i)
                {
                    IEvaluation eval = _sketchSelections[i].CurveEval;
                    // An invalid pair only reports a failure naming both curves; the other pairs
                    // are still used.
                    if (DCMConstraintValidationHelper.IsValidEqualLengthPair(anchor.CurveEval, eval))
                    {
                        targets.Add(_sketchSelections[i]);
                    }
                    else
                    {
                        string errorMsg = OblaLio.Properties.Resources.AdvSkInvalidInputGeometries;
                        Session.Current.StatusQueue.ReportStatus(errorMsg, StatusMessageType.Failure,
                            new List<IEvaluation>(new IEvaluation[] { anchor.CurveEval, eval }));
                    }
                }

                // A single command creates the constraint for the anchor and all accepted targets.
                // If none passed, nothing is created and CompletedState is left unchanged.
                if (!targets.IsEmpty())
                {
                    DCMConstraintCreationData constraintData = DCMConstraintCreationData.CreateConstraintCreationData(anchor, targets,
                        ConstraintType.DCM_EqualLength, null, false, false);
                    CreateDCMConstraintsCommand.Execute(this.Window.RootContext, this.CurrentContext, constraintData);
                    LastEvaluations = _sketchSelections.Select(s => s.Evaluation).ToList();
                    CompletedState = true;
                }
            }
            return base.Create(complete);
        }

        /// <summary>
        /// For a non-null evaluation, non-hover checks always pass; hover checks depend on the
        /// state. In state 0, or in state 1 with Ctrl held, the curve only has to be a valid first
        /// pick. Otherwise it must also form a valid equal-length pair with at least one curve
        /// already selected. In state 1 with nothing selected, it is rejected.
        /// </summary>
        public override bool IsValid(IEvaluation eval, bool preselection)
        {
            if (eval == null) return false;
            if (!preselection) return true;

            if (CurrentState == 0 || (CurrentState == 1 && this.Window.ControlSelection == true))
                return DCMConstraintValidationHelper.IsValidFirstSelectionForEqualLength(eval);

            if (CurrentState == 1 && CurrentContext.SelectionPoints.Count == 0)
                return false;

            return DCMConstraintValidationHelper.IsValidFirstSelectionForEqualLength(eval)
                && CurrentContext.SelectionPoints.Any(selection => DCMConstraintValidationHelper.IsValidEqualLengthPair(eval, selection.Target));
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            // Subscribes the Ctrl key handlers when enabled and removes them when disabled.
            set
            {
                base.IsEnabled = value;
                if (value)
                {
                    this.Window.KeyDown += KeyDown;
                    this.Window.KeyUp += KeyUp;
                }
                else
                {
                    this.Window.KeyDown -= KeyDown;
                    this.Window.KeyUp -= KeyUp;
                }
                // Runs only once, because the flag is cleared first. Selections present at
                // construction are filtered through IsValid as hover checks, and any that remain
                // put the handler into target picking.
                if (ProcessPreselections)
                {
                    ProcessPreselections = false;
                    //select preselections
                    var newSelections = CurrentContext.SelectionPoints.Where(selectionPoint => this.IsValid(selectionPoint.Target, true)).ToList();
                    this.SetSelections(newSelections);
                    if (!CurrentContext.SelectionPoints.IsEmpty())
                        SetTargetSelectionState();
                }
            }
        }

        /// <summary>
        /// sets the state and plugin to get ready for target selection.
        /// </summary>
        public void SetTargetSelectionState()
        {
            //change the state to target selction
            CurrentState = 1;
            // turn off the pickbox
            EqualLengthConstraintTool tool = this.Window.ActiveTool as EqualLengthConstraintTool;
            // Only an equal-length tool has its pick box plugin removed here; with any other
            // active tool the state still changes but no plugin is touched.
            if (tool != null)
                tool.UnregisterPlugin(tool.PickBoxPlugin);
        }

        #region Event Handlers

        /// <summary>
        /// Pressing Ctrl returns to state 0, so the next hover is judged as a first pick and the
        /// cursor switches. UpdateScenes redraws the view to show this.
        /// </summary>
        private void KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == (int)System.Windows.Forms.Keys.ControlKey)
            {
                CurrentState = 0;
                this.Window.UpdateScenes();
            }
        }

        /// <summary>
        /// Releasing Ctrl advances the state by one only when something is selected. For example,
        /// state 0 with one selection becomes state 1, while an empty selection stays at state 0;
        /// the scene is redrawn in both cases.
        /// </summary>
        private void KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == (int)System.Windows.Forms.Keys.ControlKey)
            {
                // DCM Integration -  increment state to state 1 only if there is atleast 1 valid selection
                if (CurrentContext.SelectionPoints.Count != 0)
                    this.CurrentState++;
                this.Window.UpdateScenes();
            }
        }

        #endregion

        /// <summary>
        /// Resolves every context selection into sketch selection data against the active datum.
        /// _sketchSelections is left empty when fewer than two items are selected or no datum is
        /// active.
        /// </summary>
        private void FetchConstraintSelections()
        {
            _sketchSelections.Clear();

            IDatum datum = this.Window.ActiveDatumForSketching;
            if (CurrentContext.SelectionPoints.Count < 2 || datum == null)
                return;

            foreach (SelectionPoint selection in CurrentContext.SelectionPoints)
            {
                SketchSelection sketchSelection;
                // Selections that cannot be resolved are skipped, so _sketchSelections can end up
                // shorter than the context list. Hit points are recorded only for resolved picks
                // that carry an approximate point.
                if (DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, selection, out sketchSelection))
                {
                    _sketchSelections.Add(sketchSelection);
                    if (selection.ApproximatePoint != null)
                    {
                        _hitPoints.Add(selection.ApproximatePoint.Value);
                    }
                }
            }
        }
    }

    #endregion
}
