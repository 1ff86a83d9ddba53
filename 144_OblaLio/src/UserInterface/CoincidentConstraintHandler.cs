/*
 * Drives a two-pick coincident constraint: the user picks a first item, then a second one, and the
 * handler turns both picks into sketch selections that the base class's ExecuteConstraint
 * consumes. If selection points already exist when the handler is constructed, the first time
 * IsEnabled is set it skips the interaction and runs Create on those points. IsValid filters what
 * may be preselected in each state. StateTransition gathers and validates the pair when the state
 * reaches 2. Create validates a pair rebuilt from the context's selection points. The inherited
 * _sketchSelections and _hitPoints lists carry the gathered data into ExecuteConstraint.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The handler implements creation of an add-in DCM constraint [User initiated]
    /// </summary>
    public class CoincidentConstraintHandler : ConstraintHandlerBase
    {
        /// <summary>
        /// Set once in the constructor when the context already holds selection points, and cleared
        /// on first use in the IsEnabled setter so the existing pair is consumed only once.
        /// </summary>
        bool ProcessPreselections { get; set; }
        /// <summary>
        /// Passes 2 as the number of states, one per pick, so CurrentState runs 0 and 1, and
        /// reaching 2 means both picks are done.
        /// </summary>
        public CoincidentConstraintHandler(IInteractionWindow window) : base(window, DCMConstraintType.Coincident, 2)
        {
            // The selection is read at construction time, so only points selected before the
            // handler exists count as preselections.
            ProcessPreselections = !OblaLio.Collections.CollectionHelper.IsEmpty(CurrentContext.SelectionPoints);
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            // The flag is checked on any set, including disabling. The base setter runs first so
            // the event subscriptions are in place before Create uses the preselection, and the
            // flag is cleared before Create so it cannot run twice.
            set
            {
                base.IsEnabled = value;
                if (ProcessPreselections)
                {
                    ProcessPreselections = false;
                    Create(complete: true);
                }
            }
        }

        /// <summary>
        /// Both cursors are loaded lazily from embedded resources and shared by every instance
        /// through static fields.
        /// </summary>
        static ColorCursor coincidentAnchorCursor;
        static ColorCursor coincidentTargetCursor;

        public override Cursor Cursor
        {
            get
            {
                if (coincidentAnchorCursor == null)
                {
                    coincidentAnchorCursor = new ColorCursor(Assembly.GetExecutingAssembly(), "OblaLio.Resources.AdvSkConCoincidentAnchor.cur");
                }
                if (coincidentTargetCursor == null)
                {
                    coincidentTargetCursor = new ColorCursor(Assembly.GetExecutingAssembly(), "OblaLio.Resources.AdvSkConCoincidentTarget.cur");
                }
                // The anchor cursor shows only in state 1; states 0 and 2 show the target cursor.
                if (CurrentState == 1)
                {
                    return coincidentAnchorCursor.Cursor;
                }
                return coincidentTargetCursor.Cursor;
            }
        }

        /// <summary>
        /// Once both picks are done (state 2 or more) nothing is accepted. A real selection is
        /// otherwise accepted as is. Preselection is checked against the first-pick rule in state 0
        /// with no single selection, or against the second-pick rule relative to the single
        /// selection in state 1. Any other combination, such as state 1 without a single selection,
        /// gives false.
        /// </summary>
        public override bool IsValid(IEvaluation eval, bool preselection /* false = selection */ )
        {
            // Do not allow the user to create constraints if they do not have the SuperSketcher license
            if (!License.Instance.IsSuperSketcherEnabled) { return false; }
            // Items must pass IsDCubed before any state check applies.
            if (!eval.IsDCubed()) { return false; }
            if (CurrentState >= 2)
            {
                return false;
            }
            if (!preselection)
            {
                return true;
            }
            if (CurrentState == 0 && CurrentContext.SingleSelection == null)
            {
                return DCMConstraintValidationHelper.IsValidFirstSelectionForCoincident(eval);
            }
            if (CurrentState == 1 && CurrentContext.SingleSelection != null)
            {
                return DCMConstraintValidationHelper.IsValidSecondSelectionForCoincident(CurrentContext.SingleSelection, eval);
            }
            return false;
        }

        /// <summary>
        /// Perform actions when transitioning to the next state
        /// </summary>
        protected override void StateTransition()
        {
            // Just finished with first state - reset the selection to the preselection
            if (CurrentState == 1)
            {
                this._sketchSelections.Clear();
                // SetSelection runs only when changingSelection is not already raised, and the
                // flag stays raised for the duration of that call.
                if (!this.changingSelection)
                {
                    using (new SetFlag(this.changingSelection, true, true)) // override parents flag set
                    {
                        this.SetSelection(CurrentContext.PreselectionPoint);
                    }

                }
            }
            else if (CurrentState == 2)
            {
                // Just finished with second state - fetch all constraint selections
                // i.e. and then execute the constraint
                this._sketchSelections.Clear();
                var activeSketch = this.Window.ActiveDatumForSketching;
                // The anchor comes from the single selection recorded after the first pick, and
                // the target comes from the item under the cursor at the second pick.
                var SelectionOneSelection = new SelectionPoint(CurrentContext.SingleSelection, CurrentContext.SingleSelectionPoint.ApproximatePoint, null);
                var PreSelectionData = new SelectionPoint(CurrentContext.Preselection,
                    CurrentContext.PreselectionPoint.ApproximatePoint, null);
                // The boolean results are not checked, so selection1 or selection2 may be null,
                // and the null-conditional accesses below then pass null into the validators.
                DCMSketchCurveProxyHelper.GetSketchSelectionData(activeSketch, SelectionOneSelection, out var selection1);
                DCMSketchCurveProxyHelper.GetSketchSelectionData(activeSketch, PreSelectionData, out var selection2);
                if (NumStates == 2)
                {
                    // Two-States. Need to make sure that both sketches are valid
                    if (DCMConstraintValidationHelper.IsValidFirstSelectionForCoincident(selection1?.Evaluation))
                    {
                        if (DCMConstraintValidationHelper.IsValidSecondSelectionForCoincident(selection1?.Evaluation,
                                selection2?.Evaluation))
                        {
                            // The constraint is executed only if at least one of the two masters
                            // is a SketchCurve; otherwise the transition ends without creating
                            // anything.
                            if (Occurrence.GetMaster(selection1?.CurveEval) is SketchCurve ||
                                Occurrence.GetMaster(selection2?.CurveEval) is SketchCurve)
                            {
                                this._sketchSelections.Add(selection1);
                                this._sketchSelections.Add(selection2);
                                // A hit point is added only for a pick that carries an approximate
                                // point, so _hitPoints may get fewer than two entries.
                                if (CurrentContext.SingleSelectionPoint.ApproximatePoint.HasValue)
                                {
                                    this._hitPoints.Add(CurrentContext.SingleSelectionPoint.ApproximatePoint.Value);
                                }
                                if (CurrentContext.PreselectionPoint.ApproximatePoint.HasValue)
                                {
                                    this._hitPoints.Add(CurrentContext.PreselectionPoint.ApproximatePoint.Value);
                                }
                                this.ExecuteConstraint();

                            }
                        }
                    }
                }
            }
            // The base transition runs last, after the constraint has been created from this
            // state's data.
            base.StateTransition();
        }

        /// <inheritdoc />
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            // Exactly two resolved selections are needed. With any other count nothing is
            // validated or reported, and only base Create runs, which clears the selections.
            this.FetchConstraintSelections();

            if (this._sketchSelections.Count == 2)
            {
                // A point on the curve is preferred over the curve itself when one was resolved.
                IEvaluation _eval1 = this._sketchSelections[0].CurvePoint ?? this._sketchSelections[0].CurveEval;
                IEvaluation _eval2 = this._sketchSelections[1].CurvePoint ?? this._sketchSelections[1].CurveEval;
                if (DCMConstraintValidationHelper.IsValidFirstSelectionForCoincident(_eval1))
                {
                    if (DCMConstraintValidationHelper.IsValidSecondSelectionForCoincident(_eval1, _eval2))
                    {
                        this.ExecuteConstraint();
                        // In both outcomes base Create then clears _sketchSelections and the root
                        // selection.
                        return base.Create(complete);
                    }
                }

                // An invalid pair raises a warning that carries both evaluations, then falls
                // through to base Create.
                Session.Current.StatusQueue.ReportStatus(global::OblaLio.Properties.Resources.AdvSkInvalidInputGeometries, StatusMessageType.Warning, new List<IEvaluation> { _eval1, _eval2 });
            }
            return base.Create(complete);
        }

        /// <summary>
        /// Fetch all constraint selections from the SelectionContext of the IInteractionWindow
        /// </summary>
        private void FetchConstraintSelections()
        {
            // Data is produced only when there are exactly two selection points and a datum is
            // active for sketching. A point that cannot be resolved to sketch selection data is
            // dropped, so the list can end with zero, one or two entries.
            while (true)
            {
                this._sketchSelections.Clear();
                var activeSketch = this.Window.ActiveDatumForSketching;
                if (CurrentContext.SelectionPoints.Count == 2 && activeSketch != null)
                {
                    foreach (SelectionPoint selPoint in CurrentContext.SelectionPoints)
                    {
                        if (DCMSketchCurveProxyHelper.GetSketchSelectionData(activeSketch, selPoint, out var currentSel))
                        {
                            this._sketchSelections.Add(currentSel);
                            if (selPoint.ApproximatePoint.HasValue)
                            {
                                this._hitPoints.Add(selPoint.ApproximatePoint.Value);
                            }
                        }
                    }
                }
                return;
            }
        }
    }
}
