/*
 * Drives an interactive tool that builds an equal-distance constraint from four sketch picks: two
 * targets kept in the primary selection and two anchors kept in the secondary selection. Picks
 * arrive through StateTransition, which adds the preselected point to the list for the current
 * mode, keeps only the two newest picks, and switches from targets to anchors once two targets
 * exist. Holding Alt forces anchor picking for as long as it is held. IsValid filters each
 * preselection against the picks so far, and the PreselectionChanged handler, subscribed while the
 * tool is enabled, redraws preview dimensions. Create assembles the picks in target, target,
 * anchor, anchor order, validates them, runs the constraint and resets.
 */
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Linq;

namespace OblaLio.UserInterface
{using System.Collections.Generic;
    /// <summary>
    /// If the selection already held points when the tool was built, enabling it once tries to
    /// create the constraint straight from those four preselected points.
    /// </summary>
    public class EqualDistanceConstraintHandler : ConstraintHandlerBase
    {

        /// <summary>
        /// Starts true. The Mode getter sets it false on the first read with Alt down and back to
        /// true on the first read after release, so the preselection recheck runs once per press
        /// and once per release.
        /// </summary>
        bool firstPassAltMode = true;
        /// <summary>
        /// Targets are written to the primary selection and anchors to the secondary selection.
        /// </summary>
        public enum ToolMode
        {
            PickingTargets,
            PickingAnchors
        }

        /// <summary>
        /// Sketch selection for the current preselection. The PreselectionChanged handler sets it
        /// only when the preselection passes IsValid and a sketching datum exists, and sets it to
        /// null otherwise. DrawDimensions pairs it with the latest pick.
        /// </summary>
        SketchSelection previewSelection;
        /// <summary>
        /// Stored mode. The Mode getter can report PickingAnchors instead while Alt is held.
        /// </summary>
        ToolMode mode;

        /// <summary>
        /// True when the selection already held points at construction. The first IsEnabled set
        /// consumes it, and while it is true Create uses the fetched list instead of rebuilding it
        /// from picks.
        /// </summary>
        private bool ProcessPreselections { get; set; }
        /// <summary>
        /// The base receives 4 alongside the constraint type, and Create likewise requires exactly
        /// four selections.
        /// </summary>
        public EqualDistanceConstraintHandler(IInteractionWindow window)
            : base(window, DCMConstraintType.EqualDistanceMeasured, 4)
        {
            mode = ToolMode.PickingTargets;
            ProcessPreselections = !(CurrentContext as IHasSelection).SelectionPoints.IsEmpty();
        }

        /// <summary>
        /// Rebuilt on each read from the active context's primary selection. It keeps only
        /// evaluations the equal-distance validator accepts, wraps each with the active datum, and
        /// returns the result as a fresh list.
        /// </summary>
        public List<SketchSelection> TargetSelections
        {
            get
            {
                IEnumerable<IEvaluation> selection = ((IHasSelection)((IHasRootContext)Window).RootContext.ActiveContext).Selection
                       .Where(DCMConstraintValidationHelper.IsValidForEqualDistanceSingleSelection);
                IDatum activeDatum = Window.ActiveDatumForSketching;
                return selection.Select(p => new SketchSelection(activeDatum, p)).ToList();
            }
        }

        /// <summary>
        /// Same as TargetSelections, but read from the secondary selection, where anchor picks are
        /// stored.
        /// </summary>
        public List<SketchSelection> AnchorSelections
        {
            get
            {
                IEnumerable<IEvaluation> selection = ((IHasSelection)((IHasRootContext)Window).RootContext.ActiveContext).SecondarySelection
                   .Where(DCMConstraintValidationHelper.IsValidForEqualDistanceSingleSelection);
                IDatum activeDatum = Window.ActiveDatumForSketching;
                return selection.Select(p => new SketchSelection(activeDatum, p)).ToList();
            }
        }

        /// <summary>
        /// The getter has side effects. An Alt press or release changes the effective mode, so the
        /// current preselection is rechecked with IsValid and then either dropped or used to redraw
        /// the preview.
        /// </summary>
        public ToolMode Mode
        {
            get
            {

                if (ModifierKeyHelper.IsPressed(Keys.Alt))
                {
                    if (firstPassAltMode)
                    {
                        firstPassAltMode = false;
                        if (!IsValid((CurrentContext as IHasSelection).Preselection, true))
                        {
                            (CurrentContext as IHasSelection).Preselection = null;
                        }
                        else
                        {
                            DrawDimensions();
                        }
                    }
                    // The stored mode is left unchanged, so releasing Alt returns to whatever mode
                    // was stored.
                    return ToolMode.PickingAnchors;
                }
                else
                {
                    if (!firstPassAltMode)
                    {
                        firstPassAltMode = true;
                        if (!IsValid((CurrentContext as IHasSelection).Preselection, true))
                        {
                            (CurrentContext as IHasSelection).Preselection = null;
                        }
                        else
                        {
                            DrawDimensions();
                        }
                    }
                    return mode;
                }
            }
            set
            {
                mode = value;
            }
        }

        /// <summary>
        /// Refills _sketchSelections in the order target, target, anchor, anchor, which is the
        /// order Create indexes. A side contributes only when it holds exactly two picks. With two
        /// targets and one anchor, the list ends with two entries and the result is false. The
        /// result is true only when all four entries have an evaluation.
        /// </summary>
        public bool GetSketchSelectionsFromTargetAnchor()
        {
            _sketchSelections.Clear();

            IDatum datum = Window.ActiveDatumForSketching;

            if (!TargetSelections.Any() || !AnchorSelections.Any() || datum == null)
            {
                return false;
            }

            if (TargetSelections.Count == 2)
            {
                _sketchSelections.Add(TargetSelections.FirstOrDefault());
                _sketchSelections.Add(TargetSelections.LastOrDefault());
            }

            if (AnchorSelections.Count == 2)
            {
                _sketchSelections.Add(AnchorSelections.FirstOrDefault());
                _sketchSelections.Add(AnchorSelections.LastOrDefault());
            }

            return
                (_sketchSelections.Count(p => p.Evaluation != null) == 4);
        }

        /// <summary>
        /// Static, so both cursors are loaded once from embedded resources and shared by every
        /// instance.
        /// </summary>
        static ColorCursor equalDistanceAnchorCursor;
        static ColorCursor equalDistanceTargetCursor;

        public override Cursor Cursor
        {
            get
            {
                if (equalDistanceAnchorCursor == null)
                    equalDistanceAnchorCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(), "OblaLio.Resources.AdvSkConEqualDistanceAnchor.cur");
                if (equalDistanceTargetCursor == null)
                    equalDistanceTargetCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(), "OblaLio.Resources.AdvSkConEqualDistanceTarget.cur");
                // Reading Mode here can run the Alt handling in the Mode getter.
                return Mode == ToolMode.PickingTargets ? equalDistanceTargetCursor.Cursor : equalDistanceAnchorCursor.Cursor;
            }

        }

        /// <summary>
        /// Always clears existing preview dimensions first. The first argument to
        /// DrawPreviewDimension is true for the target pair and false for the anchor pair. The pair
        /// not currently being picked is drawn only when it is complete.
        /// </summary>
        protected void DrawDimensions()
        {
            EqualDistanceConstraintHelper.RemoveDimensions();
            if (Mode == ToolMode.PickingTargets)//first pass
            {
                if (AnchorSelections.Count == 2)
                {
                    EqualDistanceConstraintHelper.DrawPreviewDimension(false, AnchorSelections[0].Evaluation, AnchorSelections[1].Evaluation);
                }
                // While picking, the newest pick is paired with the preselection. With one target
                // that pick is index 0; with two it is index 1. This matches the pair IsValid
                // checked and the two picks StateTransition keeps.
                if (TargetSelections.Count == 1 && previewSelection != null)
                {
                    EqualDistanceConstraintHelper.DrawPreviewDimension(true, TargetSelections[0].Evaluation, previewSelection.Evaluation);
                    return;
                }
                else if (TargetSelections.Count == 2 && previewSelection != null) //second pass
                {
                    EqualDistanceConstraintHelper.DrawPreviewDimension(true, TargetSelections[1].Evaluation, previewSelection.Evaluation);
                    return;
                }
                else if (TargetSelections.Count == 2)
                {
                    EqualDistanceConstraintHelper.DrawPreviewDimension(true, TargetSelections[0].Evaluation, TargetSelections[1].Evaluation); return;
                }
            }
            else //second pass, anchor selections
            {
                if (TargetSelections.Count == 2)
                {
                    var TargetEvaluation0 = TargetSelections[0].Evaluation;
                    var TargetEvaluation1 = TargetSelections[1].Evaluation;
                    // When both targets are the same line evaluation, the line itself was picked,
                    // so a null second argument previews the line's length.
                    if (TargetEvaluation0.Equals(TargetEvaluation1) && TargetSelections[0].TrimmedCurve.Curve.IsGeometry<ILine>())// if line length
                    {
                        EqualDistanceConstraintHelper.DrawPreviewDimension(true, TargetEvaluation0, null);
                    }
                    else
                    {
                        EqualDistanceConstraintHelper.DrawPreviewDimension(true, TargetEvaluation0, TargetEvaluation1);
                    }
 
                }

                if (AnchorSelections.Count == 1 && previewSelection != null)
                {
                    EqualDistanceConstraintHelper.DrawPreviewDimension(false, AnchorSelections[0].Evaluation, previewSelection.Evaluation);
                    return;
                }
                else if (AnchorSelections.Count == 2 && previewSelection != null)
                {
                    EqualDistanceConstraintHelper.DrawPreviewDimension(false, AnchorSelections[1].Evaluation, previewSelection.Evaluation);
                    return;
                }
                else if (AnchorSelections.Count == 2)
                {
                    EqualDistanceConstraintHelper.DrawPreviewDimension(false, AnchorSelections[0].Evaluation, AnchorSelections[1].Evaluation);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the tool to its initial state: target mode, empty primary and secondary
        /// selections, no preselection, no preview dimensions, and focus back on the view. The Alt
        /// tracking flag is not touched.
        /// </summary>
        public void Reset()
        {
            Mode = ToolMode.PickingTargets;
            (((IHasRootContext)Window).RootContext.ActiveContext as IHasSelection).ClearSelection();
            (((IHasRootContext)Window).RootContext.ActiveContext as IHasSelection).ClearSecondarySelection();
            (((IHasRootContext)Window).RootContext.ActiveContext as IHasSelection).Preselection = null;
            EqualDistanceConstraintHelper.RemoveDimensions();
            ((IHostWindow)Window).ActiveView.Focus();
        }

        /// <summary>
        /// Cancelling discards all picks rather than stepping back one.
        /// </summary>
        public override bool CancelInteraction()
        {
            Reset();
            return false;
        }

        /// <summary>
        /// A click that fails to set a snapped point drops all picks. The base click still runs
        /// either way.
        /// </summary>
        public override void Click(ILine cursorRay)
        {
            if (!SetPointWithSnap(CurrentState, cursorRay, true))
            {
                Reset();
            }
            base.Click(cursorRay);
        }

        /// <summary>
        /// Double and triple clicks both discard every pick. Reset already clears the preselection,
        /// so the extra clear leaves it null.
        /// </summary>
        public override bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
        {

            Reset();
            (((IHasRootContext)Window).RootContext.ActiveContext as IHasSelection).Preselection = null;
            return false;
        }
        public override bool TripleClick(System.Windows.Forms.MouseEventArgs e)
        {

            Reset();
            (((IHasRootContext)Window).RootContext.ActiveContext as IHasSelection).Preselection = null;
            return false;
        }

        /// <summary>
        /// Runs when the selection state advances. In Preview state, the preselected point replaces
        /// the selection list for the current mode. Otherwise it is appended to that list as a
        /// confirmed pick. Both paths record the approximate hit point, and
        /// RevalidateAndModifySelections runs last.
        /// </summary>
        protected override void StateTransition()
        {
            IDatum datum = Window.ActiveDatumForSketching;
            if ((SelectionState)CurrentState == SelectionState.Preview)
            {
                if (!changingSelection)
                {
                    // The flag keeps this block from running again while it is already changing
                    // the selection.
                    using (new SetFlag(changingSelection, true)) //checkon previews
                    {
                        SketchSelection sketchSelection;
                        if (DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, (CurrentContext as IHasSelection).PreselectionPoint, out sketchSelection))
                        {
                            if (Mode == ToolMode.PickingTargets)
                            {
                                SetSelections(new List<SelectionPoint>() { (CurrentContext as IHasSelection).PreselectionPoint });
                            }
                            else
                            {
                                (CurrentContext as IHasSelection).SecondarySelectionPoints = new List<SelectionPoint>() { (CurrentContext as IHasSelection).PreselectionPoint };// this way we dont mess with the target
                            }
                            var appHitPoint = (CurrentContext as IHasSelection).PreselectionPoint.ApproximatePoint;

                            if (appHitPoint != null)
                                _hitPoints.Add((Point3D)appHitPoint);
                        }
                    }
                }
            }
            else
            {
                IList<SelectionPoint> currentPoints;
                if (Mode == ToolMode.PickingTargets)
                {
                    // The list is copied so it can be extended and then written back as a whole.
                    currentPoints = new List<SelectionPoint>((CurrentContext as IHasSelection).SelectionPoints);
                }
                else
                {
                    currentPoints = new List<SelectionPoint>((CurrentContext as IHasSelection).SecondarySelectionPoints);
                }
                // Without a preselection target there is nothing to append, and both selection
                // lists stay as they are.
                if (((IHasSelection)CurrentContext).PreselectionPoint.Target != null)
                {
                    currentPoints.Add(((IHasSelection)CurrentContext).PreselectionPoint);// to complete the new point selection
                    if (Mode == ToolMode.PickingTargets)
                    {
                        SetSelections(currentPoints);
                    }
                    else
                    {
                        (CurrentContext as IHasSelection).SecondarySelectionPoints = currentPoints;
                    }
                    SketchSelection sketchSelection;
                    if (DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, (CurrentContext as IHasSelection).PreselectionPoint, out sketchSelection))
                    {
                        // Two targets complete the first pair, so the stored mode is switched and
                        // later picks go to anchors.
                        if (Mode == ToolMode.PickingTargets && TargetSelections.Count == 2)
                        {
                            Mode = ToolMode.PickingAnchors;//switch// to pick anchors

                        }
                        // Keeps a sliding window of two: picks A, B and C leave B and C.
                        // CurrentState is stepped back one so the state count matches the dropped
                        // pick.
                        if (TargetSelections.Count == 3)//we want the last 2 selections
                        {
                            TargetSelections.RemoveAt(0);
                            currentPoints.RemoveAt(0);
                            SetSelections(currentPoints);
                            CurrentState--;
                        }
                        if (AnchorSelections.Count == 3)//we want the last 2 selections
                        {
                            AnchorSelections.RemoveAt(0);
                            currentPoints.RemoveAt(0);
                            (CurrentContext as IHasSelection).SecondarySelectionPoints = currentPoints;
                            CurrentState--;
                        }
                        var appHitPoint = (CurrentContext as IHasSelection).PreselectionPoint.ApproximatePoint;

                        if (appHitPoint != null)
                            _hitPoints.Add((Point3D)appHitPoint);
                    }
                }
            }
            RevalidateAndModifySelections();
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {

            // Create reads four entries from the list, rebuilt from the picks unless the preselected
            // set was just fetched; anything other than exactly four yields no curves.
            if (!ProcessPreselections)
                GetSketchSelectionsFromTargetAnchor();


            if (_sketchSelections.Count != 4)
                return EmptyCollection<ISketchCurve>.Default;
            // Each entry prefers its curve point and falls back to the curve evaluation.
            IEvaluation target1 = _sketchSelections[0].CurvePoint ?? _sketchSelections[0].CurveEval;
            IEvaluation target2 = _sketchSelections[1].CurvePoint ?? _sketchSelections[1].CurveEval;
            IEvaluation anchor1 = _sketchSelections[2].CurvePoint ?? _sketchSelections[2].CurveEval;
            IEvaluation anchor2 = _sketchSelections[3].CurvePoint ?? _sketchSelections[3].CurveEval;
            if (DCMConstraintValidationHelper.IsValidFinalSelectionSetForEqualDistance(target1, target2, anchor1, anchor2))
            {
                ExecuteConstraint();
            }
            else
            {
                // An invalid set reports a warning that carries the four evaluations, then
                // discards all picks so the user starts again.
                Session.Current.StatusQueue.ReportStatus(Properties.Resources.AdvSkInvalidInputGeometries,//report back why
                        StatusMessageType.Warning, new List<IEvaluation>() { target1, target2, anchor1, anchor2 });
                _sketchSelections.Clear();
                Reset();
                return EmptyCollection<ISketchCurve>.Default;
            }
            // After a successful constraint, the picks are cleared before the base creation runs.
            Reset();// to have the same behaviour like the align

            return base.Create(complete);
        }


        /// <summary>
        /// Only preselection is filtered; every other check passes. The candidate goes into a
        /// four-slot set with the other pair left null. It becomes the first pick if none exist,
        /// follows the single existing pick if there is one, or follows the newer of two picks. The
        /// set then goes to the preview validator.
        /// </summary>
        public override bool IsValid(IEvaluation eval, bool preselection)
        {

            if (!preselection)
                return true;
            if (eval == null)
                return false;
            IEvaluation target1 = null, target2 = null, anchor1 = null, anchor2 = null;

            // Reads the stored field and the Alt key directly, not Mode, so this check does not
            // trigger the Alt handling and its recursion into IsValid.
            ToolMode currentMode = ModifierKeyHelper.IsPressed(Keys.Alt) ? ToolMode.PickingAnchors : mode;
            if (currentMode == ToolMode.PickingTargets)
            {
                if (TargetSelections.Count == 0)
                {
                    target1 = eval;
                }
                else if (TargetSelections.Count == 1)
                {
                    target1 = TargetSelections[0].Evaluation;
                    if ((eval is ICurvePoint) && eval.Equals(target1))// point on an already picked line, ignore
                    {
                        return false;
                    }
                    target2 = eval;
                }
                else if (TargetSelections.Count == 2)
                {
                    // Only a match with the older pick is refused. With picks A and B, a candidate
                    // B gives the pair (B, B), which is left to the validator.
                    if (TargetSelections[0].Evaluation.Equals(eval))//same as before, ignore
                    {
                        return false;
                    }
                    else
                    {
                        target1 = TargetSelections[1].Evaluation;
                        target2 = eval;
                    }
                }
                else
                {
                    return false;
                }
            }
            else if (currentMode == ToolMode.PickingAnchors)
            {
                if (AnchorSelections.Count == 0)
                {
                    anchor1 = eval;
                }
                else if (AnchorSelections.Count == 1)
                {
                    anchor1 = AnchorSelections[0].Evaluation;
                    if ((eval is ICurvePoint) && eval.Equals(anchor1))// point on an already picked line, ignore
                    {
                        return false;
                    }
                    anchor2 = eval;
                }
                else if (AnchorSelections.Count == 2)
                {
                    if (AnchorSelections[0].Evaluation.Equals(eval))//same as before, ignore
                    {
                        return false;
                    }
                    else
                    {
                        anchor1 = AnchorSelections[1].Evaluation;
                        anchor2 = eval;
                    }
                }
                else
                {
                    return false;
                }
            }
            return DCMConstraintValidationHelper.IsValidPreviewSelectionSetForEqualDistance(target1, target2, anchor1, anchor2);
        }
        /// <summary>
        /// Recomputes previewSelection on every preselection change. Preview dimensions are redrawn
        /// while anything is picked or preselected, and removed when nothing is.
        /// </summary>
        void ActiveView_PreselectionChanged(object sender, System.EventArgs e)
        {
            IDatum datum = Window.ActiveDatumForSketching;
            previewSelection = (CurrentContext as IHasSelection).Preselection != null && IsValid((CurrentContext as IHasSelection).Preselection, true) && datum != null ?
                new SketchSelection(datum, (CurrentContext as IHasSelection).Preselection) : null;

            if (previewSelection != null || (CurrentContext as IHasSelection).Selection.Any() || (CurrentContext as IHasSelection).SecondarySelection.Any())
            {
                DrawDimensions();
                return;
            }
            else
            {
                EqualDistanceConstraintHelper.RemoveDimensions();
            }
        }

        /// <summary>
        /// Setting the value subscribes or unsubscribes the preselection handler. The first set
        /// after building with a non-empty selection fetches those four points and calls Create
        /// while ProcessPreselections is still true, so Create uses them instead of rebuilding from
        /// target and anchor picks. The flag is cleared only afterwards.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                base.IsEnabled = value;
                if (ProcessPreselections)
                {
                    FetchConstraintSelections();
                    Create(false);
                    ProcessPreselections = false;
                }
                if (value)
                {
                    Window.PreselectionChanged += new System.EventHandler(ActiveView_PreselectionChanged);
                }
                else
                {
                    // A new delegate for the same method and instance compares equal, so this
                    // removes the handler added when the tool was enabled.
                    Window.PreselectionChanged -= new System.EventHandler(ActiveView_PreselectionChanged);
                    // Disabling also removes any preview dimensions still shown.
                    EqualDistanceConstraintHelper.RemoveDimensions();
                }
            }
        }

        /// <summary>
        /// When both picks of a side are the same line evaluation, the whole line was chosen. Its
        /// endpoints are written back as that side's two picks, in the primary selection for
        /// targets and the secondary selection for anchors, so the pair describes the line's
        /// length.
        /// </summary>
        private void RevalidateAndModifySelections()
        {
            //REMOVE LINES
            if (TargetSelections.Count == 2 && TargetSelections[0].Evaluation is IHasCurveProxy &&
                TargetSelections[0].Evaluation.Equals(TargetSelections[1].Evaluation) && TargetSelections[0].TrimmedCurve.IsGeometry<ILine>())// if line length
            {
                TargetSelections.Clear();
                ISketchCurve curv = TargetSelections[0].Evaluation as ISketchCurve;
                if (curv != null)
                {
                    SetSelections(curv.GetEndPoints().Select(curvePoint => new SelectionPoint(curvePoint)).ToList());
                    foreach (ICurvePoint curvePoint in curv.GetEndPoints())
                    {
                        TargetSelections.Add(new SketchSelection(TargetSelections[0].Datum, curvePoint));
                    }
                }
            }
            if (AnchorSelections.Count == 2 && AnchorSelections[0].Evaluation is IHasCurveProxy &&
                AnchorSelections[0].Evaluation.Equals(AnchorSelections[1].Evaluation) && AnchorSelections[0].TrimmedCurve.IsGeometry<ILine>())// if line length
            {
                AnchorSelections.Clear();
                ISketchCurve curv = AnchorSelections[0].Evaluation as ISketchCurve;
                if (curv != null)
                {
                    List<SelectionPoint> points = curv.GetEndPoints().Select(curvePoint => new SelectionPoint(curvePoint)).ToList();

                    (CurrentContext as IHasSelection).SecondarySelectionPoints = points;
                    foreach (ICurvePoint curvePoint in curv.GetEndPoints())
                    {
                        AnchorSelections.Add(new SketchSelection(AnchorSelections[0].Datum, curvePoint));
                    }
                }
            }
        }

        /// <summary>
        /// Fills _sketchSelections straight from the primary selection, in selection order, but
        /// only when it has exactly four points and a datum exists. Points that do not resolve are
        /// skipped, which leaves fewer than four entries, and Create then returns no curves.
        /// </summary>
        private void FetchConstraintSelections()
        {
            _sketchSelections.Clear();

            IDatum datum = Window.ActiveDatumForSketching;
            if ((CurrentContext as IHasSelection).SelectionPoints.Count != 4 || datum == null)
            {

            }
            else
            {
                foreach (SelectionPoint selectPoint in ((IHasSelection)CurrentContext).SelectionPoints)
                {
                    SketchSelection sketchSelect;
                    if (DCMSketchCurveProxyHelper.GetSketchSelectionData(datum, selectPoint, out sketchSelect))
                    {
                        _sketchSelections.Add(sketchSelect);
                        // Hit points are recorded only for points that resolved and carry an
                        // approximate position.
                        if (selectPoint.ApproximatePoint.HasValue)
                            _hitPoints.Add(selectPoint.ApproximatePoint.Value);
                    }
                }
            }
        }
    }
}
