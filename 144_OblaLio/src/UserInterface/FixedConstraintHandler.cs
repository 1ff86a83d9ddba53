/*
 * Toggles a fixed constraint on a single sketch curve: picking a curve that already has one
 * removes it, and any other curve gets one. Hover preselection is filtered by IsValidForFixed and
 * promoted to the selection in StateTransition. Create resolves the single selection through
 * FetchConstraintSelections before toggling, and OnPicboxSelect handles a box selection item by
 * item. If items were preselected when the handler was built, the first IsEnabled assignment runs
 * Create once on them.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using System.Linq;
    using Collections;
    using Commands;
    using DCMSketch;
    using Geometry;
    using Sketch;
    using System.Windows.Forms;

    public class FixedConstraintHandler : ConstraintHandlerBase
    {
        /// <summary>
        /// Loaded once on first use and shared by all instances.
        /// </summary>
        private static ColorCursor defaultCursor;

        private bool ProcessPreselections { get; set; }

        public FixedConstraintHandler(IInteractionWindow window)
            : base(window, DCMConstraintType.Fixed, 1)
        {
            // Remembers that items were already selected, so the first IsEnabled assignment can
            // act on them.
            this.ProcessPreselections = !CurrentContext.SelectionPoints.IsEmpty();
        }

        public override bool IsValid(IEvaluation eval, bool preselection)
        {
            // Only hover candidates are filtered; a confirmed pick always passes.
            if (!preselection)
            {
                return true;
            }

            return DCMConstraintValidationHelper.IsValidForFixed(eval);
        }

        public override Cursor Cursor
        {
            get
            {
                //Passing the specific assembly through means that the reference will get us the proper cursor
                if (defaultCursor == null)
                {
                    defaultCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                                                        @"OblaLio.Resources.AdvSkConFixed.cur");
                }

                return defaultCursor.Cursor;
            }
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

                if (this.ProcessPreselections)
                {
                    this.ProcessPreselections = false;

                    this.Create(true);
                }
            }
        }

        protected override void StateTransition()
        {
            // Acts only on the first step of a one-step handler.
            if ((InputState)this.CurrentState != InputState.First || NumStates != 1)
            {
                return;
            }

            _sketchSelections.Clear();
            IDatum datum = Window.ActiveDatumForSketching;
            if (datum == null)
            {
                return;
            }

            SketchSelection info;
            // The preselection is promoted only when it converts to sketch selection data on the
            // active datum; otherwise nothing is selected.
            if (DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, new SelectionPoint(this.CurrentContext.Preselection, null), out info))
            {
                this._sketchSelections.Add(info);
                if (this.CurrentContext.PreselectionPoint.ApproximatePoint != null)
                {
                    this._hitPoints.Add(this.CurrentContext.PreselectionPoint.ApproximatePoint.Value);
                }

                // Skips SetSelection while changingSelection is set, guarding against a nested
                // selection change.
                if (!this.changingSelection)
                {
                    using (new SetFlag(this.changingSelection, true, true))
                    {
                        this.SetSelection(this.CurrentContext.PreselectionPoint);
                    }
                }
            }
        }
        
        public override void OnPicboxSelect(ICollection<IEvaluation> selection)
        {
            _sketchSelections.Clear();
            IDatum datum = Window.ActiveDatumForSketching;
            if (datum == null)
            {
                return;
            }
            foreach (IEvaluation iEval in selection)
            {
                SelectionPoint tempPoint = new SelectionPoint(iEval);
                SketchSelection sketchSelection;
                if (DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, tempPoint, out sketchSelection))
                {
                    // Already fixed items are unfixed at once, with one remove command each; only
                    // the rest stay in _sketchSelections for the base handler.
                    if (FixedConstraintHandler.HasFixedConstraintAlready(sketchSelection))
                    {
                        //Take this off
                        DCMRemoveConstraintCommand action = new DCMRemoveConstraintCommand(this.Window.RootContext, new List<SketchSelection> { sketchSelection }, DCMConstraintType.Fixed);
                        Session.Current.ExecuteCommand(action);
                    }
                    else
                    {
                        _sketchSelections.Add(sketchSelection);
                        if (tempPoint.ApproximatePoint != null)
                        {
                            this._hitPoints.Add(tempPoint.ApproximatePoint.Value);
                        }
                    }
                }
            }

            base.OnPicboxSelect(selection);
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            FetchConstraintSelections();

            if (_sketchSelections.Count == 1)
            {
                // While a scripting environment is recording, the remove branch is skipped and
                // ExecuteConstraint runs even on an already fixed curve. Outside recording, the
                // pick toggles the constraint off.
                if (FixedConstraintHandler.HasFixedConstraintAlready(_sketchSelections[0])
                    && (!Session.Current.ScriptingContext.HasEnvironment || !Session.Current.ScriptingContext.IsRecording))
                {
                    DCMRemoveConstraintCommand action = new DCMRemoveConstraintCommand(this.Window.RootContext, _sketchSelections, DCMConstraintType.Fixed);
                    Session.Current.ExecuteCommand(action);
                }
                else
                {
                    this.ExecuteConstraint();
                }

                // Set on both branches, so the removed or newly fixed curve is reported and the
                // handler is marked complete.
                this.LastEvaluations = _sketchSelections.Select(s => s.Evaluation).ToList();
                this.CompletedState = true;
            }
            // Reached even when no selection resolved, in which case nothing was toggled.
            return base.Create(complete);
        }

        private void FetchConstraintSelections()
        {
            _sketchSelections.Clear();
            IDatum datum = Window.ActiveDatumForSketching;
            if (datum == null)
            {
                return;
            }

            // With no single selection, _sketchSelections stays empty and Create does nothing.
            if (this.CurrentContext.SingleSelection == null)
            {
                return;
            }

            SelectionPoint p = new SelectionPoint(this.CurrentContext.SingleSelection);
            SketchSelection info;
            if (DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, p, out info))
            {
                this._sketchSelections.Add(info);
                if (p.ApproximatePoint != null)
                {
                    this._hitPoints.Add(p.ApproximatePoint.Value);
                }
            }
        }

        private static bool HasFixedConstraintAlready(SketchSelection sketchSelection)
        {
            // True when any constraint the datum holds on this evaluation, queried with point type
            // Unknown, is of type Fixed.
            return DCMConstraintHelper.GetSketchConstraints(sketchSelection.Datum, sketchSelection.Evaluation, DCMPointType.Unknown).Any(dcmConstraint => (DCMConstraintType)dcmConstraint.ConstraintType == DCMConstraintType.Fixed);
        }
    }
}
