/*
 * Applies a horizontal constraint to sketch curves, from a single click or from a pick box.
 * StateTransition promotes the hovered item to the selection. Create resolves exactly one
 * selection point through FetchConstraintSelections and executes the constraint, and
 * OnPicboxSelect converts every boxed item before handing off to the base handler. Items selected
 * before the handler was built are processed once by Create on the first IsEnabled assignment.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Collections;
    using DCMSketch;
    using Drawing;
    using Sketch;

    class HorizontalConstraintHandler : ConstraintHandlerBase
    {
        /// <summary>
        /// Lazily loaded in the Cursor getter and shared by all instances.
        /// </summary>
        private static ColorCursor defaultCursor;

        private bool ProcessPreselections { get; set; }

        public HorizontalConstraintHandler(IInteractionWindow window)
            : base(window, DCMConstraintType.Horizontal, 1)
        {
            this.ProcessPreselections = !CurrentContext.SelectionPoints.IsEmpty();
        }

        public override Cursor Cursor
        {
            get
            {
                //Passing the specific assembly through means that the reference will get us the proper cursor
                if (defaultCursor == null)
                {
                    defaultCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                                                        @"OblaLio.Resources.AdvSkConHorizontal.cur");
                }

                return defaultCursor.Cursor;
            }
        }

        protected override void StateTransition()
        {
            // Only the first step of a one-step handler promotes the preselection.
            if ((InputState)this.CurrentState != InputState.First || NumStates != 1)
            {
                return;
            }

            // Old sketch selections are dropped here; Create rebuilds them from the new selection.
            this._sketchSelections.Clear();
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
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;

                // True only until the first assignment, whatever the value, so preselected items
                // are constrained once.
                if (this.ProcessPreselections)
                {
                    this.ProcessPreselections = false;

                    this.Create(true);
                }
            }
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            FetchConstraintSelections();

            // Any converted selection is enough; FetchConstraintSelections yields at most one.
            if (_sketchSelections.Count > 0)
            {
                this.ExecuteConstraint();
            }

            return base.Create(complete);
        }

        public override bool IsValid(IEvaluation eval, bool preselection)
        {
            // The preselection flag is ignored, so hover candidates and confirmed picks go through
            // the same check.
            return DCMConstraintValidationHelper.IsValidForHorizontalOrVertical(eval);
        }

        public override void OnPicboxSelect(ICollection<IEvaluation> selection)
        {
            _sketchSelections.Clear();
            IDatum datum = Window.ActiveDatumForSketching;
            if (datum == null)
            {
                return;
            }
            // Every boxed item that converts on the active datum is kept, so one pick box can
            // constrain several curves; items that fail are skipped silently.
            foreach (IEvaluation iEval in selection)
            {
                SelectionPoint tempPoint = new SelectionPoint(iEval);
                SketchSelection sketchSelection;
                if (DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, tempPoint, out sketchSelection))
                {
                    _sketchSelections.Add(sketchSelection);
                    if (tempPoint.ApproximatePoint != null)
                    {
                        this._hitPoints.Add(tempPoint.ApproximatePoint.Value);
                    }
                }
            }

            base.OnPicboxSelect(selection);
        }

        private void FetchConstraintSelections()
        {
            this._sketchSelections.Clear();

            IDatum datum = Window.ActiveDatumForSketching;
            // With more than one selection point, or no active datum, nothing is collected.
            if (this.CurrentContext.SelectionPoints.Count == 1 && datum != null)
            {
                foreach (SelectionPoint p in this.CurrentContext.SelectionPoints)
                {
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
            }
        }
    }
}
