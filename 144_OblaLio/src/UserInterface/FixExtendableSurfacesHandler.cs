/*
 * Drives a repair tool with two kinds of target: laminar body edges whose surfaces can be extended
 * to meet nearby geometry, and pairs of sketch curves whose ends can be trimmed or extended into a
 * corner. The two FindProblemAreas overloads turn FindFixHelper search results into problem areas.
 * Fix builds a surface-extend command when the selection holds a live edge, and a sketch corner
 * command otherwise. The maximum distance is held in a static field and kept in step between the
 * options panel and the primary options group. In SelectGeometry mode, the first click stores a
 * sketch curve, each preselection change previews the corner against the curve under the cursor,
 * and a second click or Escape ends the pick.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UICommands;
using Resources = OblaLio.Properties.Resources;
using HintResources = OblaLio.Properties.HintResources;


namespace OblaLio.UserInterface
{
    internal class FixExtendableSurfacesHandler : BaseFixHandler
    {
        /// <summary>
        /// Starting value of the shared distance, used until a panel teardown stores another one.
        /// </summary>
        public static readonly double DefaultMaxEdgeDistance = 0.01;
        /// <summary>
        /// Static, so every handler instance shares it: the value copied back from the panel on
        /// disable is seeded into the next panel on enable.
        /// </summary>
        private static double distance = DefaultMaxEdgeDistance;
        public FindExtendableSurfacesOptionsPanelGroup findOptionsGroup;
        public FixExtendableSurfacesOptionsPanelGroup fixOptionsGroup;
        /// <summary>
        /// Assigned only from outside this class and may be null; UpdateDistanceValue checks for
        /// null before writing to it.
        /// </summary>
        public HudFixExtendSurfacePrimaryOptionsGroup primaryOptionsGroup;
        /// <summary>
        /// Reads and writes the static field, not the panel input, so while the panel is open the
        /// two can differ until InitializeToolOptions(false) copies the input back.
        /// </summary>
        public double DistanceValue
        {
            get { return distance; }
            set { distance = value; }
        }

        /// <summary>
        /// When true, the interactive corner preview changes only the first picked curve. The
        /// CaeFixExtendTrimCornerOneSide command flips it.
        /// </summary>
        private bool trimOneSide = true;
        /// <summary>
        /// First sketch curve picked in SelectGeometry mode, or Empty when no pick is pending. A
        /// click on empty space, Escape, or the second click resets it.
        /// </summary>
        private SelectionPoint targetSketchCurveSelectionPoint = SelectionPoint.Empty;

        /// <summary>
        /// Hint and text of the shared ToolGuideFixSelectProblem command, saved on enable so they
        /// can be restored on disable.
        /// </summary>
        private string toolGuideFixSelectProblemCommandHint;
        private string toolGuideFixSelectProblemCommandText;

        public FixExtendableSurfacesHandler(IInteractionWindow window) : base(window)
        {
        }

        public FixExtendableSurfacesOptionsPanelGroup FixOptionsGroup
        {
            set { fixOptionsGroup = value; }
            get { return fixOptionsGroup; }
        }

        public FindExtendableSurfacesOptionsPanelGroup FindOptionsGroup
        {
            set { findOptionsGroup = value; }
            get { return findOptionsGroup; }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            // Every hookup here is done on true and undone on false, so calls must come in
            // true/false pairs. Two true calls in a row would subscribe the preselection handler
            // twice and save this tool's own tooltip as the one to restore.
            set
            {
                base.IsEnabled = value;

                if (value)
                    Window.PreselectionChanged += Window_PreselectionChanged;
                else
                    Window.PreselectionChanged -= Window_PreselectionChanged;

                ToolGuideFixSelectProblemTooltipUpdate(value);

                // Each option toggle command gets its execute and update handlers by name, and the
                // enable flag is passed through.
                UICommandHelper.SetCommandHandlers("CaeFixExtendTrimCornerOneSide", CaeFixExtendTrimCornerOneSide_Execute, CaeFixExtendTrimCornerOneSide_Update, value);
                UICommandHelper.SetCommandHandlers("CaeFixExtendAllowTrimSurface", CaeFixExtendAllowTrimSurface_Execute, CaeFixExtendAllowTrimSurface_Update, value);
                UICommandHelper.SetCommandHandlers("CaeFixExtendAllowSameBody", CaeFixExtendAllowSameBody_Execute, CaeFixExtendAllowSameBody_Update, value);
                UICommandHelper.SetCommandHandlers("CaeFixExtendAllowPartialIntersection", CaeFixExtendAllowPartialIntersection_Execute, CaeFixExtendAllowPartialIntersection_Update, value);
                UICommandHelper.SetCommandHandlers("CaeFixExtendDoMerge", CaeFixExtendDoMerge_Execute, CaeFixExtendDoMerge_Update, value);
                UICommandHelper.SetCommandHandlers("CaeFixExtendAllowExtendToCurves", CaeFixExtendAllowExtendToCurves_Execute, CaeFixExtendAllowExtendToCurves_Update, value);
            }
        }

        /// <summary>
        /// Must be called with true before any call with false, because the false branch uses the
        /// groups that the true branch creates. On false, the distance is read back before the
        /// groups are disposed.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                findOptionsGroup = new FindExtendableSurfacesOptionsPanelGroup(optionsPanel, this);
                fixOptionsGroup = new FixExtendableSurfacesOptionsPanelGroup(optionsPanel);
                // Seeds the new input from the shared distance, so a value such as 0.05 left by an
                // earlier session shows up instead of the default.
                findOptionsGroup.DistanceInput.SetValue(distance);
                // Zero is the lowest distance the input accepts.
                findOptionsGroup.DistanceInput.MinimumValue = 0;
            }
            else
            {
                distance = findOptionsGroup.DistanceInput.Value;
            }

            // Both groups report to the same handler, which tells them apart by the sender's type.
            if (enable)
                findOptionsGroup.ValueChanged += optionsGroup_ValueChanged;
            else
                findOptionsGroup.ValueChanged -= optionsGroup_ValueChanged;

            if (enable)
                fixOptionsGroup.ValueChanged += optionsGroup_ValueChanged;
            else
                fixOptionsGroup.ValueChanged -= optionsGroup_ValueChanged;

            if (!enable)
            {
                findOptionsGroup.Dispose();
                fixOptionsGroup.Dispose();
            }
        }

        protected override bool AlwaysForceRebuild
        {
            get { return false; }
        }

        /// <summary>
        /// These pass-throughs read the option groups directly, so they fail with a null reference
        /// until InitializeToolOptions(…, true) has created the groups.
        /// </summary>
        public bool IsDoMerge
        {
            get { return fixOptionsGroup.IsDoMerge; }
        }

        public bool ExtendToCurves
        {
            get { return findOptionsGroup.AllowExtendToCurves; }
        }

        public bool AllowSameBody
        {
            get { return findOptionsGroup.AllowSameBody; }
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            // Every find option is copied to a local once, so the whole search runs with one set
            // of values even if the panel changes while it runs.
            double maximumDistance = findOptionsGroup.DistanceInput.Value;
            bool allowTrimSurface = findOptionsGroup.AllowTrimSurface;
            bool allowPartialIntersection = findOptionsGroup.AllowPartialIntersection;
            bool allowSameBody = findOptionsGroup.AllowSameBody;
            bool allowExtendToCurves = findOptionsGroup.AllowExtendToCurves;

            InitializeCheckInterrupt(out interrupted, out truncated);

            FindInterruptor interruptor = new FindInterruptor(this);

            IDesignContext context = Window.GetActiveContext<IDesignContext>();
            // Without an active design context there is nothing to search. A shared empty
            // collection is returned, and both out flags keep the values that
            // InitializeCheckInterrupt gave them.
            if (context == null)
                return OblaLio.Collections.EmptyCollection<IProblemArea>.Default;

            // Procedural planes are always allowed as extend targets here, and no option controls
            // this.
            bool allowProceduralPlanes = true;
            List<IProblemArea> problemAreas = new List<IProblemArea>();
            foreach (FindFixHelper.SurfaceExtendInfo item in FindFixHelper.FindExtendableSurfaces(Window, context, nomBodies, maximumDistance, allowTrimSurface, allowPartialIntersection, allowSameBody, allowProceduralPlanes, allowExtendToCurves, interruptor, null))
            {
                // Each result becomes an area under the root, carrying the distance and
                // partial-intersection flag it was found with.
                IProblemArea problemArea = new ExtendSurfaceProblemArea(RootProblemArea, item.Edges, item.Forward, maximumDistance, allowPartialIntersection, item.UptoSketchCurves, this);

                // The area goes through MergeProblemArea with the list, not a direct Add, so the
                // base decides how it joins the list.
                MergeProblemArea(problemArea, problemAreas);

                // Once the limit is hit, the partial list is returned and truncated reports the
                // cut.
                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                    return problemAreas;
            }

            // The interruptor is checked only after the loop, so a cancel during the search is
            // reported here along with the areas already collected.
            if (interruptor.Interrupted)
            {
                interrupted = true;
                return problemAreas;
            }

            return problemAreas;
        }

        /// <summary>
        /// Curves from all containers are pooled into one list and searched in a single call, so
        /// curves from different sketches are searched together.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(
            ICollection<ISketchCurveContainer> sketches,
            ICollection<INominalBody> nomBodies,
            out bool interrupted, out bool truncated)
        {
            double maximumDistance = findOptionsGroup.DistanceInput.Value;

            InitializeCheckInterrupt(out interrupted, out truncated);

            FindInterruptor interruptor = new FindInterruptor(this);

            // get the list of sketch curves from the incoming sketch containers
            List<ISketchCurve> sketchCurves = new List<ISketchCurve>();
            foreach (ISketchCurveContainer sketch in sketches)
            {
                ICollection<ISketchCurve> curves;

                // only include those curves on the section plane
                if (Window.ShowSection)
                    curves = SectionPlaneInfo.GetCurvesOnPlane(sketch, Window.SectionPlane);
                else
                    curves = sketch.GetChildren<ISketchCurve>();

                sketchCurves.AddRange(curves);
            }

            List<IProblemArea> problemAreas = new List<IProblemArea>();
            foreach (FindFixHelper.SketchCurveExtendInfo item in FindFixHelper.FindExtendableSketchCurves(Window, sketchCurves, maximumDistance, interruptor))
            {
                // Areas are added directly, with no merging. Each one carries both curves, the
                // corner point, the curve table from the search and one reference point per curve.
                problemAreas.Add(new ExtendSketchCurveProblemArea(RootProblemArea, item.SketchCurve1, item.SketchCurve2, item.CurvePoint, item.CurveTable, item.RefPoint1, item.RefPoint2, this));

                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                    return problemAreas;
            }

            // This overload never sets interrupted itself. The interruptor is only handed to the
            // search.
            return problemAreas;
        }

        /// <summary>
        /// Dead areas produce no command. An area that provides its own command is asked for it.
        /// Otherwise the area's evaluations become selection points and go down the same path as a
        /// manual selection.
        /// </summary>
        protected override IFixCommand Fix(IProblemArea problemArea)
        {
            if (!problemArea.IsAlive)
                return null;
            IProvideFixCommand provideFixCommand = problemArea as IProvideFixCommand;
            if (provideFixCommand != null)
                return provideFixCommand.Fix();

            return Fix(SelectionPoint.CreateCollection(problemArea.Evals));
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            this.FixMode = FixModeType.Unknown;

            // True when at least one selected evaluation is a nominal edge that is still alive.
            // Dead edges are filtered out before counting, so a selection made only of deleted
            // edges falls through to the sketch path.
            bool hasEdge = NominalHelper.GetAliveObjects<INominalEdge>(
                new List<INominalEdge>(
                    Walk.Filter<INominalEdge>(SelectionPoint.Evaluations(selectionPoints))
                    )).Count > 0;

            if (hasEdge)
            {
                double maximumDistance = findOptionsGroup.DistanceInput.Value;
                bool allowTrimSurface = findOptionsGroup.AllowTrimSurface;
                bool allowPartialIntersection = findOptionsGroup.AllowPartialIntersection;
                bool doMerge = fixOptionsGroup.IsDoMerge;

                // Options are read live here, unlike the search snapshot. The trim flag is passed
                // negated here and in FixWrapper, so both calls must stay in step.
                return FixExtendableSurfacesCommand.Create(Window, selectionPoints, !allowTrimSurface, maximumDistance, allowPartialIntersection, doMerge, findOptionsGroup.AllowSameBody, findOptionsGroup.AllowExtendToCurves, null);
            }
            return GetFixSketchCurvesCommand(selectionPoints);
        }

        /// <summary>
        /// Wraps the single commands into one, passing the excluded areas and the current options
        /// with the same negated trim flag that Fix uses.
        /// </summary>
        protected override FixArrayCommand FixWrapper(List<IFixCommand> commands, ICollection<ICollection<SelectionPoint>> excludedAreas)
        {
            return new FixExtendableSurfacesCommandWrapper(
                commands,
                ShowPopupProgressForm,
                excludedAreas,
                !findOptionsGroup.AllowTrimSurface,
                findOptionsGroup.DistanceInput.Value,
                findOptionsGroup.AllowPartialIntersection,
                fixOptionsGroup.IsDoMerge,
                findOptionsGroup.AllowSameBody,
                findOptionsGroup.AllowExtendToCurves);
        }

        /// <summary>
        /// Needs exactly two selection points, each on a sketch curve and each with a refined
        /// point; any other selection returns null and no command. For picks on curves A and B,
        /// TrimCorner fills entries for both curves, then B's entry is removed, so only A is
        /// changed.
        /// </summary>
        private IFixCommand GetFixSketchCurvesCommand(ICollection<SelectionPoint> selectionPoints)
        {
            if (selectionPoints.Count != 2)
                return null;
            SelectionPoint item1;
            SelectionPoint item2;
            if (!OblaLio.Collections.CollectionHelper.TryGetMembers(selectionPoints, out item1, out item2))
                return null;

            ISketchCurve curve1 = item1.Target as ISketchCurve;
            ISketchCurve curve2 = item2.Target as ISketchCurve;
            if (curve1 == null || curve2 == null)
                return null;

            Point3D? savedPoint1 = item1.RefinedPoint;
            Point3D? savedPoint2 = item2.RefinedPoint;
            if (!(savedPoint1.HasValue && savedPoint2.HasValue))
                return null;

            ModifiedCurveTable modifications = new ModifiedCurveTable();
            if (SketchHelper.TrimCorner(curve1, curve2, savedPoint1.Value, savedPoint2.Value, true, modifications))
            {
                // This path always trims one side, whatever trimOneSide says; only the interactive
                // preview reads that toggle.
                modifications.RemoveKey(curve2);
                return new FixExtendableSketchCurvesCommand(Window, new List<ISketchCurve>() { curve1, curve2 }, modifications);
            }

            return null;
        }

        /// <summary>
        /// Accepts laminar edges only, so edges of any other type are rejected, and accepts every
        /// sketch curve.
        /// </summary>
        protected override bool IsValidSelection(IEvaluation selection)
        {
            {
                if (selection is INominalEdge)
                    return (selection as INominalEdge).ModelerEdge.Type == EdgeType.Laminar;
            }
            {
                if (selection is ISketchCurve)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Home and ProblemSelect allow picking edges and trimmed curves. SelectGeometry and any
        /// other mode allow edges only.
        /// </summary>
        public override PickBoxFilter PickBoxFilter
        {
            get
            {
                switch (Mode)
                {
                    case SelectMode.Home:
                    case SelectMode.ProblemSelect:
                        return PickBoxFilter.Edge | PickBoxFilter.TrimmedCurve;
                    case SelectMode.SelectGeometry:
                        return PickBoxFilter.Edge;
                    default:
                        return PickBoxFilter.Edge;
                }
            }
        }

        protected override string PostHint()
        {
            // The selection hint shows while any area exists; otherwise the no-problems hint
            // shows.
            if (ProblemAreas.Count > 0)
                return Resources.CaeExtendToolGuideSelectHint;

            return HintResources.CaeGapsNoProblems;
        }

        protected override string PreHint()
        {
            return String.Empty;
        }

        /// <summary>
        /// Home and ProblemSelect use the base click handling. In SelectGeometry, a click on
        /// nothing cancels any pending curve pick, a click on a sketch curve enters the two-click
        /// corner flow, and anything else is a normal selection.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            switch (Mode)
            {
                case SelectMode.Home:
                case SelectMode.ProblemSelect:
                    base.StartClick(cursorRay);
                    break;
                case SelectMode.SelectGeometry:
                    SelectionPoint preselectionPoint = CurrentContext.PreselectionPoint;
                    if (preselectionPoint.IsEmpty)
                    {
                        ResetSketchCurveClickState();
                        Window.HandleSelection(CurrentContext);
                    }
                    else if (CurrentContext.Preselection is ISketchCurve)
                    {
                        HandleSketchCurveClick(preselectionPoint);
                    }
                    else
                    {
                        Window.HandleSelection(CurrentContext);
                    }
                    break;
            }
        }

        /// <summary>
        /// First click stores the curve pick and selects it. Any later click completes the current
        /// session command and clears the pick, whatever curve it lands on, so the next click
        /// starts over.
        /// </summary>
        private void HandleSketchCurveClick(SelectionPoint preselectionPoint)
        {
            if (targetSketchCurveSelectionPoint.IsEmpty)
            {

                if (preselectionPoint.Target is ISketchCurve)
                {
                    targetSketchCurveSelectionPoint = preselectionPoint;
                    Window.HandleSelection(CurrentContext);
                }
            }
            else
            {
                Window.Session.CompleteCommand(false,false);
                ResetSketchCurveClickState();
            }
        }

        /// <summary>
        /// While a first curve is pending in SelectGeometry mode, every preselection move rebuilds
        /// the corner preview against whatever is now under the cursor.
        /// </summary>
        void Window_PreselectionChanged(object sender, EventArgs e)
        {
            if (Mode == SelectMode.SelectGeometry)
            {
                if (!targetSketchCurveSelectionPoint.IsEmpty)
                    ApplySketchExtend(CurrentContext.PreselectionPoint);
            }
        }

        /// <summary>
        /// Returns null when the cursor is not on a sketch curve, when either pick has no saved
        /// point or an out-of-date one, or when both picks are on the same curve. With trimOneSide
        /// false, both curves keep their entries and both are modified.
        /// </summary>
        private ModifiedCurveTable GetModifiedCurveTable(SelectionPoint preselectionPoint)
        {
            ISketchCurve targetCurve = preselectionPoint.Target as ISketchCurve;
            if (targetCurve == null)
                return null;

            Point3D trimPoint1;
            Point3D trimPoint2;
            if (!TryGetPoint(targetSketchCurveSelectionPoint, out trimPoint1))
                return null;
            if (!TryGetPoint(preselectionPoint, out trimPoint2))
                return null;

            ISketchCurve sourceCurve = targetSketchCurveSelectionPoint.Target as ISketchCurve;
            if (sourceCurve == null)
                return null;

            if (sourceCurve == targetCurve)
                return null;

            ModifiedCurveTable table = new ModifiedCurveTable();
            if (SketchHelper.TrimCorner(sourceCurve, targetCurve, trimPoint1, trimPoint2, true, table))
            {
                if (trimOneSide)
                    table.RemoveKey(targetCurve);
                return table;
            }

            return null;
        }

        /// <summary>
        /// An empty table is applied when no corner can be built, so moving off a valid target
        /// still goes through the same modification call. The return value tells whether a real
        /// corner was applied.
        /// </summary>
        private bool ApplySketchExtend(SelectionPoint preselectionPoint)
        {
            if (targetSketchCurveSelectionPoint.IsEmpty)
                return false;

            ModifiedCurveTable table = GetModifiedCurveTable(preselectionPoint);
            bool display;
            if (table != null)
                display = true;
            else
            {
                table = new ModifiedCurveTable();
                display = false;
            }

            // Handler state is captured before and after the modification, and the change between
            // them is recorded as a UI undo action.
            HandlerUndoState startState = GetState();

            SketchCurveModificationCommand.ApplyModification(Window.RootContext, CurrentContext, Resources.TrimBothCommandName, SketchCommandType.Trim, table);

            UIStateChangeHelper.AddUIStateUndoAction(this, startState, GetState());

            return display;
        }

        /// <summary>
        /// Fails when no point was saved, or when the saved point is not up to date, so a stale
        /// pick never reaches TrimCorner.
        /// </summary>
        static bool TryGetPoint(SelectionPoint selectionPoint, out Point3D point)
        {
            if (!selectionPoint.HasSavedPoint)
                return TryGetHelper.Failed(out point);
            return selectionPoint.GetSavedPointIfUpToDate(out point);
        }

        /// <summary>
        /// Clears both the window selection and the pending pick, so later preselection changes
        /// stop previewing.
        /// </summary>
        private void ResetSketchCurveClickState()
        {
            CurrentContext.ClearSelection();
            targetSketchCurveSelectionPoint = SelectionPoint.Empty;
        }

        /// <summary>
        /// In SelectGeometry mode, an Escape with a pending curve pick only cancels that pick and
        /// reports it as handled. Every other Escape goes to the base.
        /// </summary>
        public override bool ProcessEscape()
        {
            if (Mode == SelectMode.SelectGeometry)
            {
                if (!targetSketchCurveSelectionPoint.IsEmpty)
                {
                    ResetSketchCurveClickState();
                    return true;
                }
            }

            return base.ProcessEscape();
        }

        protected override void ToolGuideFixComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            // While a curve pick is pending, the complete command is disabled. Otherwise the base
            // update runs, then this tool's hint replaces the one the base set.
            if (Mode == SelectMode.SelectGeometry)
            {
                if (!targetSketchCurveSelectionPoint.IsEmpty)
                {
                    ((UICommand)sender).Enabled = false;
                    return;
                }
            }

            base.ToolGuideFixComplete_Update(sender, e);

            ((UICommand)sender).Hint = Resources.CaeExtendToolGuideCompleteHint;
        }

        protected override void ToolGuideFixSelectProblem_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            base.ToolGuideFixSelectProblem_Update(sender, e);
        }

        /// <summary>
        /// Swaps the shared command's hint and text for this tool's own on enable, and restores the
        /// saved pair on disable.
        /// </summary>
        private void ToolGuideFixSelectProblemTooltipUpdate(bool enable)
        {
            UICommand sc = UICommandManager.Instance.GetUICommand(@"ToolGuideFixSelectProblem");
            if (enable)
            {
                toolGuideFixSelectProblemCommandHint = sc.Hint;
                toolGuideFixSelectProblemCommandText = sc.Text;
                sc.Hint = Resources.CaeExtendToolGuideSelectHint;
                sc.Text = Resources.CaeExtendToolGuideSelectText;
            }
            else
            {
                sc.Hint = toolGuideFixSelectProblemCommandHint;
                sc.Text = toolGuideFixSelectProblemCommandText;
            }
        }

        private void CaeFixExtendTrimCornerOneSide_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            // Only flips the flag; the next preselection change uses the new value.
            trimOneSide = !trimOneSide;
        }

        private void CaeFixExtendTrimCornerOneSide_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand sc = (UICommand)sender;
            sc.Checked = trimOneSide;
            // The toggle is offered only in SelectGeometry mode, the one mode where the
            // interactive corner trim runs.
            sc.Enabled = (Mode == SelectMode.SelectGeometry);
        }

        /// <summary>
        /// A change from the primary group is copied into the panel input, and a change from the
        /// panel is copied into the primary group if there is one. Every change, including changes
        /// to other options, then reruns the search.
        /// </summary>
        public void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            if (findOptionsGroup != null)
            {
                if (sender is HudFixExtendSurfacePrimaryOptionsGroup)
                {
                    var newDistance = primaryOptionsGroup.primaryMaxDistanceInput.Value;
                    UpdateDistanceValue(true, newDistance);
                }
                else if (sender is FindExtendableSurfacesOptionsPanelGroup)
                {
                    var newDistance = findOptionsGroup.DistanceInput.Value;
                    UpdateDistanceValue(false, newDistance);
                }
            }
            UpdateProblemAreas(true);
        }
        private void UpdateDistanceValue(bool fromPrimary, double newDistance)
        {
            if (fromPrimary)
            {
                findOptionsGroup.DistanceInput.SetValue(newDistance);
            }
            else
            {
                if (primaryOptionsGroup != null)
                {
                    primaryOptionsGroup.primaryMaxDistanceInput.SetValue(newDistance);
                }
            }
        }

        private void CaeFixExtendAllowTrimSurface_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            // Find toggles rerun the search, since they change which areas are found.
            findOptionsGroup.AllowTrimSurface = !findOptionsGroup.AllowTrimSurface;
            UpdateProblemAreas(true);
        }

        private void CaeFixExtendAllowTrimSurface_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand sc = (UICommand)sender;
            sc.Checked = findOptionsGroup.AllowTrimSurface;
            // Always enabled while active; its check mark mirrors the panel option.
            sc.Enabled = true;
        }

        private void CaeFixExtendAllowSameBody_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            findOptionsGroup.AllowSameBody = !findOptionsGroup.AllowSameBody;
            UpdateProblemAreas(true);
        }

        private void CaeFixExtendAllowSameBody_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand sc = (UICommand)sender;
            sc.Checked = findOptionsGroup.AllowSameBody;
            sc.Enabled = true;
        }

        private void CaeFixExtendAllowPartialIntersection_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            findOptionsGroup.AllowPartialIntersection = !findOptionsGroup.AllowPartialIntersection;
            UpdateProblemAreas(true);
        }

        private void CaeFixExtendAllowPartialIntersection_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand sc = (UICommand)sender;
            sc.Checked = findOptionsGroup.AllowPartialIntersection;
            sc.Enabled = true;
        }

        private void CaeFixExtendDoMerge_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            // Merge affects only the repair step, so unlike the find toggles it does not rerun the
            // search.
            fixOptionsGroup.IsDoMerge = !fixOptionsGroup.IsDoMerge;
        }

        private void CaeFixExtendDoMerge_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand sc = (UICommand)sender;
            sc.Checked = fixOptionsGroup.IsDoMerge;
            sc.Enabled = true;
        }

        private void CaeFixExtendAllowExtendToCurves_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            findOptionsGroup.AllowExtendToCurves = !findOptionsGroup.AllowExtendToCurves;
            UpdateProblemAreas(true);
        }

        private void CaeFixExtendAllowExtendToCurves_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand sc = (UICommand)sender;
            sc.Checked = findOptionsGroup.AllowExtendToCurves;
            sc.Enabled = true;
        }
    }
}
