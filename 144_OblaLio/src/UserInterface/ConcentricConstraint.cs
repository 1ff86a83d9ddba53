/*
 * Lets the user pick two sketch curves and applies a concentric constraint between them, with
 * ConcentricConstraintTool wiring the handler into a constraint tool. StateTransition turns hover
 * preselections into selections: the first pick becomes the anchor, and the second is appended
 * only when its target differs from the first. IsValid filters hover candidates for each step.
 * Create turns exactly two selection points into sketch selections through
 * FetchConstraintSelections, checks the pair, and then either executes the constraint or posts a
 * warning. If items were already selected when the handler was built, the first assignment to
 * IsEnabled runs Create once on them.
 */
using OblaLio.DCMSketch;
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Collections;
    using Commands;
    using Drawing;
    using DCMSketch;
    using Geometry;
    using Unity;
    using Properties;
    using Sketch;

    public class ConcentricConstraintHandler : ConstraintHandlerBase
    {
        /// <summary>
        /// Shared by every handler instance and loaded lazily in the Cursor getter; the anchor
        /// cursor shows while the first curve is picked, and the target cursor shows afterwards.
        /// </summary>
        private static ColorCursor concentricAnchorCursor;
        private static ColorCursor concentricTargetCursor;

        /// <summary>
        /// Set in the constructor when selection points already exist, and cleared on the first
        /// IsEnabled assignment so those preselected items are processed only once.
        /// </summary>
        private bool ProcessPreselections { get; set; }

        public ConcentricConstraintHandler(IInteractionWindow window)
            : base(window, DCMConstraintType.Concentric, 2)
        {
            this.ProcessPreselections = !CurrentContext.SelectionPoints.IsEmpty();
        }

        public override Cursor Cursor
        {
            get
            {
                //Passing the specific assembly through means that the reference will get us the proper cursor
                if (concentricAnchorCursor == null)
                {
                    concentricAnchorCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                                                                 @"OblaLio.Resources.AdvSkConConcentricAnchor.cur");
                }

                if (concentricTargetCursor == null)
                {
                    concentricTargetCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                                                                 @"OblaLio.Resources.AdvSkConConcentricTarget.cur");
                }

                return (InputState)this.CurrentState == InputState.First
                    ? concentricAnchorCursor.Cursor
                    : concentricTargetCursor.Cursor;
            }
        }

        protected override void StateTransition()
        {
            if ((InputState)this.CurrentState == InputState.First)
            {
                // Skips the update while changingSelection is set, guarding against a nested
                // selection change running it again.
                if (!this.changingSelection)
                {
                    using (new SetFlag(this.changingSelection, true, true))
                    {
                        this.SetSelection(this.CurrentContext.PreselectionPoint);
                    }
                }
            }
            else if ((InputState)this.CurrentState == InputState.Second)
            {
                var selections = new List<SelectionPoint>(this.CurrentContext.SelectionPoints);
                var preselect = this.CurrentContext.PreselectionPoint;
                // Only a single existing pick is extended. ReferenceEquals stops the same target
                // from becoming both anchor and target, so clicking the anchor twice leaves one
                // selection.
                if (selections.Count == 1)
                {
                    if (!object.ReferenceEquals(selections[0].Target, this.CurrentContext.PreselectionPoint.Target))
                    {
                        selections.Add(this.CurrentContext.PreselectionPoint);
                        this.SetSelections(selections);
                    }
                }
            }
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            FetchConstraintSelections();

            if (_sketchSelections.Count == 2)
            {
                // The curve point is used when the selection resolved to one; otherwise the whole
                // curve evaluation is used.
                IEvaluation eval1 = this._sketchSelections[0].CurvePoint ?? this._sketchSelections[0].CurveEval;
                IEvaluation eval2 = this._sketchSelections[1].CurvePoint ?? this._sketchSelections[1].CurveEval;

                // Order matters: the first selection must qualify as an anchor, and the second is
                // checked against it.
                if (DCMConstraintValidationHelper.IsValidFirstSelectionForConcentric(eval1) &&
                    DCMConstraintValidationHelper.IsValidSecondSelectionForConcentric(eval1, eval2))
                {
                    this.ExecuteConstraint();
                }
                else
                {
                    Session.Current.StatusQueue.ReportStatus(Resources.AdvSkInvalidInputGeometries, StatusMessageType.Warning, new List<IEvaluation>(new IEvaluation[] { eval1, eval2 }));
                }
            }

            // Called whether or not the constraint was applied.
            return base.Create(complete);
        }

        public override bool IsValid(IEvaluation eval, bool preselection)
        {
            // Once both picks are in, no further candidate is accepted.
            if ((InputState)this.CurrentState >= InputState.Second)
            {
                return false;
            }

            // Confirmed picks are not filtered here; only hover preselection is.
            if (!preselection)
            {
                return true;
            }

            // Nothing chosen yet, so the candidate is judged as a first selection on its own.
            if ((InputState)this.CurrentState == default(InputState) && this.CurrentContext.SingleSelection == null)
            {
                return DCMConstraintValidationHelper.IsValidFirstSelectionForConcentric(eval);
            }

            // Otherwise a candidate is valid only in the First state with one item chosen, and it
            // is judged against that item.
            if ((InputState)this.CurrentState != InputState.First || this.CurrentContext.SingleSelection == null)
            {
                return false;
            }

            return DCMConstraintValidationHelper.IsValidSecondSelectionForConcentric(this.CurrentContext.SingleSelection, eval);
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

                // Runs on the first assignment whatever its value, including false.
                if (this.ProcessPreselections)
                {
                    this.ProcessPreselections = false;

                    this.Create(true);
                }
            }
        }

        private void FetchConstraintSelections()
        {
            _sketchSelections.Clear();
            IDatum datum = Window.ActiveDatumForSketching;
            // Anything other than exactly two selection points, or no active sketch datum, leaves
            // _sketchSelections empty, so Create does nothing. A point that fails conversion is
            // dropped, which also leaves fewer than two.
            if (this.CurrentContext.SelectionPoints.Count == 2 && datum != null)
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

    class ConcentricConstraintTool : ConstraintTool
    {
        public ConcentricConstraintTool(IInteractionWindow window)
            : base(window, DCMConstraintType.dcmConstraintConcentric)
        {
            // The handler is kept in Handler and also registered through SetHandler.
            Handler = new ConcentricConstraintHandler(window);
            SetHandler(Handler);
        }
    }
}
