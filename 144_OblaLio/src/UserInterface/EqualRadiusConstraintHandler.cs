/*
 * Drives the equal-radius constraint between exactly two picks: the first is the anchor and the
 * second is the target. The tool class only builds the handler and passes it to SetHandler.
 * StateTransition moves the hovered item into the selection list as the state advances, and
 * IsValid limits what can be hovered at each stage. Create resolves the two picks against the
 * active datum, then either executes the constraint or reports invalid input. Selections present
 * at construction are consumed once, through Create, on the first IsEnabled set.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using OblaLio.Commands;
using OblaLio.Serialization;

namespace OblaLio.UserInterface
{
    #region EqualRadiusConstraint Handler

    internal class EqualRadiusConstraintTool : ConstraintTool
    {
        #region CodeFromConstructor
        /// <summary>
        /// No pick box plugin is registered here, unlike the fixed and horizontal tools.
        /// </summary>
        public EqualRadiusConstraintTool(IInteractionWindow window)
            : base(window, DCMConstraintType.dcmConstraintEqualRadius)
        {
            Handler = new EqualRadiusConstraintHandler(window);
            SetHandler(Handler);
        }
        #endregion
    }

    public class EqualRadiusConstraintHandler : ConstraintHandlerBase
    {
        #region Constructors
        public EqualRadiusConstraintHandler(IInteractionWindow window)
            : base(window, DCMConstraintType.EqualRadius, 2)
        {
            ProcessPreselections = !CurrentContext.SelectionPoints.IsEmpty();
        }

        #endregion

        #region Members

        /// <summary>
        /// These cursors are static, so each is loaded once from an embedded resource and shared by
        /// all handlers.
        /// </summary>
        private static ColorCursor equalRadiusAnchorCursor;
        private static ColorCursor equalRadiusTargetCursor;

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

                if (equalRadiusAnchorCursor == null)
                {
                    equalRadiusAnchorCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                     "OblaLio.Resources.AdvSkConEqualRadiusAnchor.cur");
                }

                if (equalRadiusTargetCursor == null)
                {
                    equalRadiusTargetCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                     "OblaLio.Resources.AdvSkConEqualRadiusTarget.cur");
                }


                // State 1 shows the anchor cursor; every other state shows the target cursor.
                if (CurrentState == 1)
                    return equalRadiusAnchorCursor.Cursor;
                return equalRadiusTargetCursor.Cursor;
            }

        }
        #endregion

        #region overriden methods

        /// <summary>
        /// In state 1 the hovered item replaces the whole selection and becomes the anchor; this
        /// step is skipped while changingSelection is set. In state 2 the hovered item is appended
        /// only when exactly one item is selected and its target differs, which gives the two picks
        /// that Create needs.
        /// </summary>
        protected override void StateTransition()
        {
            if (CurrentState == 1)
            {
                if (!this.changingSelection)
                {
                    using (new SetFlag(this.changingSelection, true, true))
                    {
                        this.SetSelection(CurrentContext.PreselectionPoint);
                    }
                }
            }
            else if (CurrentState == 2)
            {
                //grab the current selections
                IList<SelectionPoint> currentSelections = new List<SelectionPoint>(CurrentContext.SelectionPoints);
                if (currentSelections.Count == 1)
                {
                    //Now check to make sure they are not equal, if they do not add the preselectionpoint to be the next selection
                    if (!currentSelections[0].Target.Equals(CurrentContext.PreselectionPoint.Target))
                    {
                        currentSelections.Add(CurrentContext.PreselectionPoint);
                        this.SetSelections(currentSelections);
                    }
                }
            }
        }

        /// <summary>
        /// Only hover checks are filtered. State 0 accepts any valid first pick. State 1 needs a
        /// single existing selection and checks the hovered item as its partner. Every other state
        /// rejects the item.
        /// </summary>
        public override bool IsValid(IEvaluation eval, bool preselection)
        {
            if (!preselection) return true;

            if (CurrentState == 0)
                return DCMConstraintValidationHelper.IsValidFirstSelectionForEqualRadius(eval);

            if (CurrentState != 1 || CurrentContext.SingleSelection == null)
                return false;

            return DCMConstraintValidationHelper.IsValidSecondSelectionForEqualRadius(CurrentContext.SingleSelection, eval);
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
                // Runs only once, because the flag is cleared first. Preselected items go straight
                // to Create, which acts only if exactly two of them resolve.
                if (ProcessPreselections)
                {
                    ProcessPreselections = false;
                    //select preselections
                    this.Create(true);
                }
            }
        }

        /// <summary>
        /// Acts only on exactly two resolved selections; with any other count, control falls
        /// through to the base Create.
        /// </summary>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            FetchConstraintSelections();
            if (_sketchSelections.Count == 2)
            {
                IEvaluation anchor;
                IEvaluation target;
                // A picked point on the curve, when present, is used instead of the curve itself,
                // so the validation checks see exactly what was clicked.
                anchor = _sketchSelections[0].CurvePoint == null ? _sketchSelections[0].CurveEval : _sketchSelections[0].CurvePoint;
                target = _sketchSelections[1].CurvePoint == null ? _sketchSelections[1].CurveEval : _sketchSelections[1].CurvePoint;

                if (DCMConstraintValidationHelper.IsValidFirstSelectionForEqualRadius(anchor)
                    && DCMConstraintValidationHelper.IsValidSecondSelectionForEqualRadius(anchor, target))
                {
                    ExecuteConstraint();
                }
                else
                {
                    // The failure message names both whole curves, even when points were the items
                    // validated.
                    string errorMsg = OblaLio.Properties.Resources.AdvSkInvalidInputGeometries;
                    Session.Current.StatusQueue.ReportStatus(errorMsg, StatusMessageType.Failure,
                    new List<IEvaluation>(new IEvaluation[] { _sketchSelections[0].CurveEval, _sketchSelections[1].CurveEval }));
                }
            }
            return base.Create(complete);
        }

        #endregion

        /// <summary>
        /// Leaves _sketchSelections empty unless a datum is active and exactly two items are
        /// selected. Unresolved selections are dropped, which can leave a single entry.
        /// </summary>
        private void FetchConstraintSelections()
        {
            _sketchSelections.Clear();

            IDatum datum = Window.ActiveDatumForSketching;
            if (datum == null)
                return;

            if (CurrentContext.SelectionPoints.Count != 2)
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
