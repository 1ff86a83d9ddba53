/*
 * Removes the constraints of a sketch curve that the user picks in the active sketch datum.
 * Enabling the handler hooks the window's selection events, and those events advance a state
 * machine. A click on the current preselection advances it while in state 1, and a selection that
 * becomes non-empty advances it while in state 0. On entering state 1, StateTransition turns the
 * preselection into a SketchSelection. In the one-state form it then runs
 * DCMRemoveConstraintCommand through the session straight away.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Annotations;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class DCMRemoveConstraintHandler : SketchHandler, ISelectionPostFilter, ICustomCursor
    {
        private OblaLio.Sketch.IDCMProviderProxy DcmProviderProxy { get; set; }
        /// <summary>
        /// Held for the length of SelectionChanged's state advance, so that a selection event
        /// raised during the advance returns early.
        /// </summary>
        private readonly Flag changingSelection = false;
        /// <summary>
        /// Curves whose constraints will be removed. The list is cleared on each entry to state 1
        /// and gets at most one entry before DeleteCurveConstraints reads it.
        /// </summary>
        private readonly IList<SketchSelection> _sketchSelections;
        /// <summary>
        /// Static, so all instances share one cursor, and each handler built with the window
        /// constructor reloads it.
        /// </summary>
        private static ColorCursor defaultCursor;

        public DCMRemoveConstraintHandler(SketchHandler other)
            : base(other)
        {

        }

        /// <summary>
        /// Only this constructor creates the selection list and loads the cursor. The
        /// FunctionChoice constructor chains here.
        /// </summary>
        public DCMRemoveConstraintHandler(IInteractionWindow interactionWindow, int numStates) :
            base(interactionWindow, numStates)
        {
            _sketchSelections = new List<SketchSelection>();
            InitializeCursors();
        }

        /// <summary>
        /// Accepts an evaluation only when a sketch datum is active, the evaluation has a curve
        /// proxy, a SketchCurve resolves to a non-null proxy on that datum, and the evaluation is
        /// not deleted.
        /// </summary>
        public bool IsValid(IEvaluation eval, bool preselection)
        {
            IDatum activeDatum = Window.ActiveDatumForSketching;
            if (activeDatum == null)
            {
                return false;
            }

            IHasCurveProxy sketchCurve = eval as IHasCurveProxy;
            if (sketchCurve == null || (eval is SketchCurve && sketchCurve.CurveProxy(activeDatum) == null))
            {
                return false;
            }

            if (((IDeleteStateProvider)eval).IsDeleted)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The subscriptions follow the enabled flag, so the window sends preselection and
        /// selection events only while the handler is enabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;

                if (value)
                {
                    Window.PreselectionChanged += ActiveView_PreselectionChanged;
                }
                else
                {
                    Window.PreselectionChanged -= ActiveView_PreselectionChanged;
                }

                if (value)
                {
                    Window.SelectionChanged += SelectionChanged;
                    Window.SelectionChanging += SelectionChanging;
                }
                else
                {
                    Window.SelectionChanged -= SelectionChanged;
                    Window.SelectionChanging -= SelectionChanging;
                }
            }
        }

        /// <summary>
        /// In state 1, every click selection is cancelled, so the window selection stays as it is.
        /// If the click picks exactly one item and that item is the current preselection, the
        /// handler moves to its next state instead.
        /// </summary>
        private void SelectionChanging(object sender, SelectionChangingEventArgs selectionChangingEventArgs)
        {
            if (CurrentState != 1)
                return;
            if (selectionChangingEventArgs.SelectionMethod != UserInputSelectionMethod.Click)
                return;
            selectionChangingEventArgs.Cancel = true;
            var evals = selectionChangingEventArgs.NewSelections.Evaluations;
            if (evals.Count != 1)
                return;
            if ((((IHasRootContext)Window).RootContext as IHasSelection).Preselection != evals.First())
                return;
            selectionChangingEventArgs.Cancel = true;
            IncrementState(MouseOperation.Primary);
        }

        /// <summary>
        /// Only in state 0, and only when the context selection is non-empty after the change, does
        /// the handler move on.
        /// </summary>
        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (changingSelection || CurrentState != 0)
            {
                return;
            }

            using (new SetFlag(changingSelection, true, true))
            {
                if (((IHasSelection)CurrentContext).Selection.Count > 0)
                {
                    IncrementState(MouseOperation.Primary);
                }
            }
        }

        private void ActiveView_PreselectionChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The base transition runs first. The curve is queued and its constraints deleted only
        /// when resolution succeeds and NumStates is 1. JustTheseSelections gives that one-state
        /// form.
        /// </summary>
        protected override void StateTransition()
        {
            base.StateTransition();
            IDatum activeDatum = Window.ActiveDatumForSketching;

            if (CurrentState == 1)
            {
                _sketchSelections.Clear();
                DcmProviderProxy = DCMSketchCurveProxyHelper.GetDCMProvider((CurrentContext as IHasSelection).Preselection);
                SketchSelection sketchSelection;
                bool success = DCMSketchCurveProxyHelper.GetSketchSelectionData(
                    activeDatum, new SelectionPoint((CurrentContext as IHasSelection).Preselection, null), out sketchSelection);
                if (success && NumStates == 1)
                {
                    _sketchSelections.Add(sketchSelection);
                    DeleteCurveConstraints();
                }
            }
        }

        /// <summary>
        /// Clears the window selection first. It returns false without running anything when the
        /// list is empty; otherwise it returns the session's result for the command.
        /// </summary>
        private bool DeleteCurveConstraints()
        {
            (CurrentContext as IHasSelection).ClearSelection();
            if (_sketchSelections.Count <= 0)
                return false;
            DCMRemoveConstraintCommand command = new DCMRemoveConstraintCommand(((IHasRootContext)Window).RootContext, _sketchSelections);
            return Session.Current.ExecuteCommand(command);
        }

        private void InitializeCursors()
        {
            defaultCursor = new ColorCursor(Assembly.GetExecutingAssembly(), @"OblaLio.Resources.PullCursor.cur");
        }

        /// <summary>
        /// Loads lazily, which covers handlers built by the copy constructor, since that
        /// constructor never calls InitializeCursors.
        /// </summary>
        public System.Windows.Forms.Cursor Cursor
        {
            get
            {
                if (defaultCursor == null)
                {
                    InitializeCursors();
                }

                return defaultCursor.Cursor;
            }
        }

        /// <summary>
        /// What the handler removes; the value is the handler's number of states.
        /// JustTheseSelections is the single-state form: the picked curve's constraints are
        /// deleted at once.
        /// </summary>
        public enum FunctionChoice
        {
            JustTheseSelections = 1
        }

        /// <summary>
        /// The enum value becomes the number of states, so JustTheseSelections (1) builds a
        /// one-state handler.
        /// </summary>
        public DCMRemoveConstraintHandler(IInteractionWindow interactionWindow, FunctionChoice functionChoice)
            : this(interactionWindow, (int)functionChoice)
        {
        }
    }
}
