/*
 * Drives the midpoint constraint between an anchor pick and a target pick. The tool class only
 * builds the handler. Unlike the other two-pick handlers, this one normally executes the
 * constraint inside StateTransition as soon as the second item is accepted: the single current
 * selection is the anchor and the preselection is the target. Create does the same from the
 * context's selection list when the handler starts with preselected items. On both paths,
 * _sketchSelections is filled in anchor-then-target order before ExecuteConstraint runs.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using OblaLio.Commands;
using OblaLio.Serialization;

namespace OblaLio.UserInterface
{
    #region Midpoint Constraint Tool

    internal class MidpointConstraintTool : ConstraintTool
    {
        #region CodeFromConstructor
        public MidpointConstraintTool(IInteractionWindow window)
            : base(window, DCMConstraintType.dcmConstraintMidpoint)
        {
            Handler = new MidpointConstraintHandler(window);
            SetHandler(Handler);
        }
        #endregion
    }

    #endregion
    #region MidpointConstraintHandler

    public class MidpointConstraintHandler : ConstraintHandlerBase
    {
        #region Constructors
        public MidpointConstraintHandler(IInteractionWindow window)
            : base(window, DCMConstraintType.Midpoint, 2)
        {
            ProcessPreselections = !CurrentContext.SelectionPoints.IsEmpty();
        }

        #endregion

        #region Members

        /// <summary>
        /// Each cursor is loaded from an embedded resource on the first read of Cursor and shared
        /// across instances.
        /// </summary>
        private static ColorCursor midpointAnchorCursor;
        private static ColorCursor midpointTargetCursor;
        //create a boolean to keep track if need to make selections
        private bool ProcessPreselections
        {
            get;
            set;
        }

        #endregion

        #region Methods

        #endregion

        #region Properties
        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {

                if (midpointAnchorCursor == null)
                {
                    midpointAnchorCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                     "OblaLio.Resources.AdvSkConMidpointAnchor.cur");
                }

                if (midpointTargetCursor == null)
                {
                    midpointTargetCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                     "OblaLio.Resources.AdvSkConMidpointTarget.cur");
                }

                if (CurrentState == 1)
                    return midpointAnchorCursor.Cursor;
                return midpointTargetCursor.Cursor;
            }
        }
        #endregion

        #region Overriden methods

        /// <summary>
        /// Filters hover checks only. State 0 accepts a valid first pick. In state 1 the hovered
        /// item must be a valid second pick for the single selected anchor. Any other state, or a
        /// missing single selection, rejects it.
        /// </summary>
        public override bool IsValid(IEvaluation eval, bool preselection)
        {
            if (!preselection) return true;

            if (CurrentState == 0)
                return DCMConstraintValidationHelper.IsValidFirstSelectionForMidpoint(eval);

            if (CurrentState != 1 || CurrentContext.SingleSelection == null)
                return false;

            return DCMConstraintValidationHelper.IsValidSecondSelectionForMidpoint(CurrentContext.SingleSelection, eval);
        }

        /// <summary>
        /// The base transition runs both before and after this handler's own work; the early
        /// returns in state 2 skip the second call.
        /// </summary>
        protected override void StateTransition()
        {
            base.StateTransition();

            IDatum datum = this.Window.ActiveDatumForSketching;
            if (CurrentState == 1)
            {
                // State 1 discards any resolved data and makes the hovered item the only
                // selection, unless a selection change is already in progress.
                _sketchSelections.Clear();
                if (!this.changingSelection)
                {
                    using (new SetFlag(this.changingSelection))
                    {
                        this.SetSelection(CurrentContext.PreselectionPoint);
                    }
                }
            }
            else if (CurrentState == 2)
            {
                // State 2 resolves the anchor from the single selection and the target from the
                // preselection, each with its approximate hit point. If either cannot be resolved,
                // the transition stops here.
                _sketchSelections.Clear();
                SketchSelection anchorSelection;
                if (!DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, 
                    new SelectionPoint(CurrentContext.SingleSelection,
                        CurrentContext.SingleSelectionPoint.ApproximatePoint, null), out anchorSelection))
                {
                    return;
                }

                SketchSelection targetSelection;
                if (!DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, 
                    new SelectionPoint(CurrentContext.Preselection,
                        CurrentContext.PreselectionPoint.ApproximatePoint, null), out targetSelection))
                {
                    return;
                }

                // The constraint runs only when NumStates is 2 and both selections resolved to
                // non-null values that compare unequal. Their hit points are added in the same
                // anchor-then-target order.
                if (NumStates == 2 && anchorSelection != null && targetSelection != null &&
                    anchorSelection != targetSelection)
                {
                    // Ordering is important here; we need to create anchor selection first
                    // then target selection in that order for the constraint creation to be correct.
                    _sketchSelections.Add(anchorSelection);
                    _sketchSelections.Add(targetSelection);

                    if (CurrentContext.SingleSelectionPoint.ApproximatePoint != null)
                        _hitPoints.Add(CurrentContext.SingleSelectionPoint.ApproximatePoint.Value);

                    if (CurrentContext.PreselectionPoint.ApproximatePoint != null)
                        _hitPoints.Add(CurrentContext.PreselectionPoint.ApproximatePoint.Value);

                    ExecuteConstraint();
                }
            }
            base.StateTransition();
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                // On the first set after construction with preselected items, those items go
                // straight to Create; the flag is cleared first, so this happens only once.
                if (ProcessPreselections)
                {
                    ProcessPreselections = false;
                    //select preselections
                    this.Create(true);
                }
            }
        }

        /// <summary>
        /// Returns null without touching any selections when no sketch datum is active. Otherwise
        /// it acts on exactly two resolved selections and returns the base result.
        /// </summary>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            if (this.Window.ActiveDatumForSketching == null)
                return null;

            FetchConstraintSelections();

            if (_sketchSelections.Count == 2)
            {
                IEvaluation anchor;
                IEvaluation target;
                // Point picks take the place of their curves, so the midpoint checks see what was
                // actually clicked.
                anchor = _sketchSelections[0].CurvePoint == null ? _sketchSelections[0].CurveEval : _sketchSelections[0].CurvePoint;
                target = _sketchSelections[1].CurvePoint == null ? _sketchSelections[1].CurveEval : _sketchSelections[1].CurvePoint;

                if (DCMConstraintValidationHelper.IsValidFirstSelectionForMidpoint(anchor)
                    && DCMConstraintValidationHelper.IsValidSecondSelectionForMidpoint(anchor, target))
                {
                    ExecuteConstraint();
                }
                else
                {
                    // The failure lists the anchor and target as they were validated, which may be
                    // points rather than whole curves.
                    string errorMsg = OblaLio.Properties.Resources.AdvSkInvalidInputGeometries;
                    Session.Current.StatusQueue.ReportStatus(errorMsg, StatusMessageType.Failure, new List<IEvaluation>(new IEvaluation[] { anchor, target }));
                }
            }
            return base.Create(complete);
        }

        #endregion

        /// <summary>
        /// Fills _sketchSelections only when exactly two items are selected and a datum is active.
        /// Resolution failures drop entries, so Create may then see fewer than two and do nothing.
        /// </summary>
        private void FetchConstraintSelections()
        {
            _sketchSelections.Clear();

            IDatum datum = this.Window.ActiveDatumForSketching;
            if (CurrentContext.SelectionPoints.Count != 2 || datum == null)
                return;

            foreach (SelectionPoint selection in CurrentContext.SelectionPoints)
            {
                SketchSelection sketchSelection;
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
