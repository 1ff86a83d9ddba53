/*
 * Drives the parallel constraint between an anchor pick and a target pick. The tool class only
 * builds the handler and installs it. As the state advances, StateTransition turns hovered items
 * into selections, and IsValid decides what may be hovered at each step. Create resolves exactly
 * two selections against the active datum, checks them as a parallel pair, and then either
 * executes the constraint or reports invalid input. Items already selected at construction are
 * sent through Create once, on the first IsEnabled set.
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
    #region Parallel Constraint Tool

    internal class ParallelConstraintTool : ConstraintTool
    {
        #region CodeFromConstructor
        /// <summary>
        /// Installs the handler; this tool registers no pick box plugin.
        /// </summary>
        public ParallelConstraintTool(IInteractionWindow window)
            : base(window, DCMConstraintType.dcmConstraintParallel)
        {
            Handler = new ParallelConstraintHandler(window);
            SetHandler(Handler);
        }
        #endregion
    }

    #endregion
    #region ParallelConstraintHandler

    public class ParallelConstraintHandler : ConstraintHandlerBase
    {
        #region Constructors
        public ParallelConstraintHandler(IInteractionWindow window)
            : base(window, DCMConstraintType.Parallel, 2)
        {
            ProcessPreselections = !CurrentContext.SelectionPoints.IsEmpty();
        }

        #endregion

        #region Members

        /// <summary>
        /// These cursors are static and lazily loaded, so every handler shares one pair.
        /// </summary>
        private static ColorCursor parallelAnchorCursor;
        private static ColorCursor parallelTargetCursor;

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

                if (parallelAnchorCursor == null)
                {
                    parallelAnchorCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                     "OblaLio.Resources.AdvSkConParallelAnchor.cur");
                }

                if (parallelTargetCursor == null)
                {
                    parallelTargetCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(),
                     "OblaLio.Resources.AdvSkConParallelTarget.cur");
                }


                if (CurrentState == 1)
                    return parallelAnchorCursor.Cursor;
                return parallelTargetCursor.Cursor;
            }

        }
        #endregion

        #region overriden methods

        /// <summary>
        /// State 1 makes the hovered item the only selection, which is the anchor, unless
        /// changingSelection is already set. State 2 appends the hovered item as the target only
        /// when exactly one item is selected and its target differs. This stops the same line from
        /// being paired with itself.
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
        /// Acts only when exactly two selections resolve; in every case it returns the base Create
        /// result.
        /// </summary>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            FetchConstraintSelections();

            if (_sketchSelections.Count == 2)
            {
                IEvaluation anchor;
                IEvaluation target;
                // A picked curve point takes precedence over the curve, so the parallel checks use
                // the clicked entity.
                anchor = _sketchSelections[0].CurvePoint == null ? _sketchSelections[0].CurveEval : _sketchSelections[0].CurvePoint;
                target = _sketchSelections[1].CurvePoint == null ? _sketchSelections[1].CurveEval : _sketchSelections[1].CurvePoint;

                if (DCMConstraintValidationHelper.IsValidFirstSelectionForParallel(anchor)
                    && DCMConstraintValidationHelper.IsValidSecondSelectionForParallel(anchor, target))
                {
                    ExecuteConstraint();
                }
                else
                {
                    // The failure highlights both whole curves, even when points were the items
                    // validated.
                    string errorMsg = OblaLio.Properties.Resources.AdvSkInvalidInputGeometries;
                    Session.Current.StatusQueue.ReportStatus(errorMsg, StatusMessageType.Failure,
                    new List<IEvaluation>(new IEvaluation[] { _sketchSelections[0].CurveEval, _sketchSelections[1].CurveEval }));
                }
            }
            return base.Create(complete);
        }

        /// <summary>
        /// Non-hover checks always pass. In state 0 a hover must be a valid first pick; in state 1
        /// it must pair with the single selected anchor. Any other state, or a missing single
        /// selection, rejects it.
        /// </summary>
        public override bool IsValid(IEvaluation eval, bool preselection)
        {
            if (!preselection) return true;

            if (CurrentState == 0)
                return DCMConstraintValidationHelper.IsValidFirstSelectionForParallel(eval);

            if (CurrentState != 1 || CurrentContext.SingleSelection == null)
                return false;

            return DCMConstraintValidationHelper.IsValidSecondSelectionForParallel(CurrentContext.SingleSelection, eval);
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
                // The flag is cleared before Create runs, so preselected items are processed only
                // on the first set.
                if (ProcessPreselections)
                {
                    ProcessPreselections = false;
                    //select preselections
                    this.Create(true);
                }
            }
        }

        #endregion

        /// <summary>
        /// Leaves _sketchSelections empty unless exactly two items are selected and a datum is
        /// active. Entries that cannot be resolved are dropped.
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
