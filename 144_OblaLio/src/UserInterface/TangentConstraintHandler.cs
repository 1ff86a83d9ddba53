/*
 * Creates a tangency constraint between two sketch curves picked in turn. The first preselection
 * becomes the anchor, and the second is appended when its target differs from the anchor's.
 * IsValid applies first-selection rules in state 0 and anchor-relative rules in state 1. Create
 * resolves both picks against the active datum, runs the constraint and looks the new constraint
 * up again. It warns when the solver leaves that constraint unsatisfied or when the inputs are
 * invalid. Selections present at construction are processed once, on the first IsEnabled set.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using System.Windows.Forms;
using OblaLio.Properties;
using System.Reflection;

namespace OblaLio.UserInterface
{
    internal class TangentConstraintHandler : ConstraintHandlerBase
    {
        /// <summary>
        /// Static and created on the first read of Cursor, so every instance shares them.
        /// </summary>
        private static ColorCursor tangentAnchorCursor, tangentTargetCursor;

        /// <summary>
        /// True when selection points existed at construction.
        /// </summary>
        private bool ProcessPreselections { get; set; }

        public TangentConstraintHandler(IInteractionWindow window)
            : base(window, DCMConstraintType.Tangency, 2)
        {
            ProcessPreselections = !((IHasSelection)CurrentContext).SelectionPoints.IsEmpty();
        }

        /// <summary>
        /// Shows the anchor cursor in state 1 and the target cursor in every other state.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                if (tangentAnchorCursor == null)
                {
                    tangentAnchorCursor = new ColorCursor(Assembly.GetExecutingAssembly(), @"OblaLio.Resources.AdvSkConTangentAnchor.cur");
                }

                if (tangentTargetCursor == null)
                {
                    tangentTargetCursor = new ColorCursor(Assembly.GetExecutingAssembly(), @"OblaLio.Resources.AdvSkConTangentTarget.cur");
                }

                if (CurrentState == 1)
                {
                    return tangentAnchorCursor.Cursor;
                }
                else
                {
                    return tangentTargetCursor.Cursor;
                }
            }
        }

        protected override void StateTransition()
        {
            if (CurrentState == 1)
            {
                // Holding the base-class flag marks this SetSelection as a programmatic change, so
                // handlers that check it can ignore it.
                if (!changingSelection)
                {
                    using (new SetFlag(changingSelection, true, true))
                    {
                        SetSelection(((IHasSelection)CurrentContext).PreselectionPoint);
                    }
                }
            }
            else if (CurrentState == 2)
            {
                // Copied so the preselection can be appended without altering the context's
                // collection.
                IList<SelectionPoint> points = new List<SelectionPoint>(((IHasSelection)CurrentContext).SelectionPoints);

                // Only a single existing point is extended. Targets are compared with Equals, so
                // two distinct objects that are equal count as the same curve.
                if (points.Count == 1)
                {
                    // There may not be alignment to self, so prevent using same curve twice here
                    if (!Equals(points[0].Target, ((IHasSelection)CurrentContext).PreselectionPoint.Target))
                    {
                        points.Add(((IHasSelection)CurrentContext).PreselectionPoint);
                        SetSelections(points);
                    }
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

                // Reset before Create, so preexisting selections are turned into a constraint only
                // once, on the first set.
                if (ProcessPreselections)
                {
                    ProcessPreselections = false;
                    Create(true);
                }
            }
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            // With no active sketch datum, this returns null and skips base.Create.
            if (Window.ActiveDatumForSketching == null)
            {
                return null;
            }

            FetchConstraintSelections();

            if (_sketchSelections.Count == 2)
            {
                // Prefers the picked point on each curve and falls back to the curve itself.
                IEvaluation firstSelectionEval = _sketchSelections[0].CurvePoint ??
                        (_sketchSelections[0].CurveEval);
                IEvaluation secondSelectionEval = _sketchSelections[1].CurvePoint ??
                        (_sketchSelections[1].CurveEval);

                if (DCMConstraintValidationHelper.IsValidFirstSelectionForTangent(firstSelectionEval) &&
                    DCMConstraintValidationHelper.IsValidSecondSelectionForTangent(firstSelectionEval, secondSelectionEval))
                {
                    // After the constraint executes, it is looked up again by the same selections.
                    // The warning appears only when a constraint is found and its owner reports it
                    // unsatisfied.
                    ExecuteConstraint();

                    IDCMConstraint newDcmConstraint = DCMConstraintHelper.GetConstraint(_sketchSelections,
                        Sketch.ConstraintType.Tangent);

                    if (newDcmConstraint != null && !newDcmConstraint.Owner.Satisfied)
                    {
                        var scList = new List<IEvaluation> { firstSelectionEval, secondSelectionEval };
                        Session.Current.StatusQueue.ReportStatus<IEvaluation>(OblaLio.Modeler.Properties.Resources.UnsatisfiedDCMConstraintWarning, StatusMessageType.Warning, scList);
                    }

                }
                else
                {
                    // Both evaluations are attached so the warning can point at the offending
                    // geometry.
                    Session.Current.StatusQueue.ReportStatus<IEvaluation>(Resources.AdvSkInvalidInputGeometries,
                        StatusMessageType.Warning, new List<IEvaluation> { firstSelectionEval, secondSelectionEval });
                }
            }

            return base.Create(complete);
        }

        /// <summary>
        /// Non-preselection calls are always valid.
        /// </summary>
        public override bool IsValid(IEvaluation eval, bool preselection)
        {
            if (!preselection)
            {
                return true;
            }

            if (CurrentState == 0)
            {
                return DCMConstraintValidationHelper.IsValidFirstSelectionForTangent(eval);
            }
            else if (CurrentState == 1)
            {
                if (((IHasSelection)CurrentContext).SingleSelection == null)
                {
                    return false;
                }

                // The current single selection is the anchor that the candidate must be tangent
                // to.
                return DCMConstraintValidationHelper.IsValidSecondSelectionForTangent(((IHasSelection)CurrentContext).SingleSelection, eval);
            }
            return false;
        }

        /// <summary>
        /// Clears the sketch selections, then fills them only when there are exactly two selection
        /// points and a sketch datum is active. Entries that fail to resolve are skipped, which can
        /// leave fewer than two.
        /// </summary>
        private void FetchConstraintSelections()
        {
            _sketchSelections.Clear();
            IDatum activeDatum = Window.ActiveDatumForSketching;

            if (((IHasSelection)CurrentContext).SelectionPoints.Count != 2
                || activeDatum == null)
            {
                return;
            }

            // Fetching information about sketch selections.
            foreach (var selection in ((IHasSelection)CurrentContext).SelectionPoints)
            {
                SketchSelection sketchSelection;
                bool isEntitySketch = DCMSketchCurveProxyHelper.GetSketchSelectionData(activeDatum,
                        selection, out sketchSelection);
                if (isEntitySketch)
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
}
