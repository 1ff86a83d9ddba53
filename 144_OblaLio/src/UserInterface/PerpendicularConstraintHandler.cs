/*
 * Makes two sketch curves perpendicular through two picks. The first preselection becomes the
 * anchor selection, and the second is appended only when it targets a different curve. IsValid
 * filters preselections by state. Create rebuilds sketch selections from the two points and checks
 * them in anchor-then-target order. It then runs the constraint or warns naming both curves. A
 * selection that exists when the handler is built is processed once, on the first IsEnabled set.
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
    public class PerpendicularConstraintHandler : ConstraintHandlerBase
    {
        /// <summary>
        /// Static and loaded on the first read of Cursor, so all instances share them.
        /// </summary>
        private static ColorCursor perpendicularAnchorCursor, perpendicularTargetCursor;

        /// <summary>
        /// True when selection points already existed at construction, meaning the constraint can
        /// be made without new picks.
        /// </summary>
        private bool ProcessPreselections { get; set; }

        public PerpendicularConstraintHandler(IInteractionWindow window)
            : base(window, DCMConstraintType.Perpendicular, 2)
        {
            ProcessPreselections = !((IHasSelection)CurrentContext).SelectionPoints.IsEmpty();
        }

        /// <summary>
        /// State 1 (anchor picked) shows the anchor cursor, and every other state shows the target
        /// cursor.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                if (perpendicularAnchorCursor == null)
                {
                    perpendicularAnchorCursor = new ColorCursor(Assembly.GetExecutingAssembly(), @"OblaLio.Resources.AdvSkConPerpendicularAnchor.cur");
                }

                if (perpendicularTargetCursor == null)
                {
                    perpendicularTargetCursor = new ColorCursor(Assembly.GetExecutingAssembly(), @"OblaLio.Resources.AdvSkConPerpendicularTarget.cur");
                }

                if (CurrentState == 1)
                {
                    return perpendicularAnchorCursor.Cursor;
                }
                else
                {
                    return perpendicularTargetCursor.Cursor;
                }
            }
        }

        protected override void StateTransition()
        {
            if (CurrentState == 1)
            {
                // changingSelection comes from the base class. Holding it around SetSelection lets
                // code that checks it ignore this programmatic selection change.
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
                // Copied so the preselection can be appended without touching the context's
                // collection.
                IList<SelectionPoint> points = new List<SelectionPoint>(((IHasSelection)CurrentContext).SelectionPoints);

                // Only a single existing point is extended. With zero or two points, nothing
                // changes. Targets are compared by reference here.
                if (points.Count == 1)
                {
                    // There may not be alignment to self, so prevent using same curve twice here
                    if (points[0].Target != ((IHasSelection)CurrentContext).PreselectionPoint.Target)
                    {
                        points.Add(((IHasSelection)CurrentContext).PreselectionPoint);
                        SetSelections(points);
                    }
                }
            }
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            FetchConstraintSelections();

            // Fewer than two resolved selections skip both execution and the warning, but
            // base.Create still runs.
            if (_sketchSelections.Count == 2)
            {
                // Uses the picked curve point when there is one, and otherwise the whole curve.
                IEvaluation firstSelectionEval = _sketchSelections[0].CurvePoint ??
                        (_sketchSelections[0].CurveEval);
                IEvaluation secondSelectionEval = _sketchSelections[1].CurvePoint ??
                        (_sketchSelections[1].CurveEval);

                if (DCMConstraintValidationHelper.IsValidFirstSelectionForPerpendicular(firstSelectionEval) &&
                    DCMConstraintValidationHelper.IsValidSecondSelectionForPerpendicular(firstSelectionEval, secondSelectionEval))
                {
                    ExecuteConstraint();
                }
                else
                {
                    Session.Current.StatusQueue.ReportStatus<IEvaluation>(Resources.AdvSkInvalidInputGeometries,
                        StatusMessageType.Warning, new List<IEvaluation> { _sketchSelections[0].CurveEval, _sketchSelections[1].CurveEval });
                }
            }

            return base.Create(complete);
        }

        /// <summary>
        /// Committed selections are always accepted; only preselections are filtered, and states
        /// above 1 accept none.
        /// </summary>
        public override bool IsValid(IEvaluation eval, bool preselection)
        {
            if (!preselection)
            {
                return true;
            }

            if (CurrentState == 0)
            {
                return DCMConstraintValidationHelper.IsValidFirstSelectionForPerpendicular(eval);
            }
            else if (CurrentState == 1)
            {
                if (((IHasSelection)CurrentContext).SingleSelection == null)
                {
                    return false;
                }

                // The current single selection is the anchor curve.
                return DCMConstraintValidationHelper.IsValidSecondSelectionForPerpendicular(
                        ((IHasSelection)CurrentContext).SingleSelection, eval);
            }
            return false;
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

                // Cleared before Create, so existing selections are processed only once. That
                // happens on the first set, whether enabling or disabling.
                if (ProcessPreselections)
                {
                    ProcessPreselections = false;
                    Create(true);
                }
            }
        }

        /// <summary>
        /// Clears the sketch selections, then returns unless there are exactly two selection points
        /// and an active datum. Points that are not sketch entities are dropped, so the list can
        /// end with fewer than two.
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

            // Fetching information about current sketch selections.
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
