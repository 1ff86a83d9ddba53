/*
 * Provides the sketch tool behind three curve-editing commands: trimming away part of a curve,
 * trimming two curves to a corner, and splitting one curve. The mode given to the constructor
 * picks the handler that does the sketching. Most members then switch on that same mode to choose
 * command names, option buttons, options panels and selection filtering. Enabling the tool makes
 * it the window's selection post filter, and its first enable may act on curves selected before
 * the tool started. A nested pick-box plugin previews and applies trims over the curves a drawn
 * box picks, splitting them where they cross its border.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;

using Cursor = System.Windows.Forms.Cursor;
using Nominal = OblaLio.Nominal;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Mode-specific sketching lives in the handler set in the constructor; the other members
    /// switch on TrimMode or test the handler's type.
    /// </summary>
    internal class TrimTool : SketchCurveTool
    {
        public enum TrimModes
        {
            TrimAway,
            TrimCorner,
            SplitOne
        }

        /// <summary>
        /// Becomes false after the first enable, so HandleExteriorSelections runs only once per
        /// tool instance.
        /// </summary>
        private bool firstActivation = true;

        /// <summary>
        /// Assigning this after construction changes names, options and command state, but it keeps
        /// the handler that the constructor chose.
        /// </summary>
        public TrimModes TrimMode = TrimModes.TrimAway;

        /// <summary>
        /// Each mode sketches with its own handler: trim-away, corner trim, or split.
        /// </summary>
        public TrimTool(IInteractionWindow window, TrimModes trimMode)
            : base(window)
        {
            TrimMode = trimMode;
            // Any value other than TrimAway or TrimCorner falls through to the split handler.
            switch (trimMode)
            {
                case TrimModes.TrimAway:
                    SetHandler(new TrimAwayHandler(window));
                    break;
                case TrimModes.TrimCorner:
                    SetHandler(new TrimCornerHandler(window));
                    break;
                default:
                    SetHandler(new SplitHandler(window));
                    break;
            }
        }

        public override string CommandName 
        {
            get
            {
                // SplitOne and any undefined value both map to the split command name.
                switch (TrimMode)
                {
                    case TrimModes.SplitOne:
                        return "SplitOneCurve";
                    case TrimModes.TrimAway:
                        return "TrimExtend";
                    case TrimModes.TrimCorner:
                        return "TrimCorner";
                    default:
                        return "SplitOneCurve";
                }
            }
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                // The button names match the command names wired in InitializeCommands, so each
                // check button toggles and shows the matching handler flag. Split mode gets an
                // empty group.
                IDynamicToolOptionsPanelGroup infer = extended.CreateGroup(true);

                switch (TrimMode)
                {
                    case TrimModes.TrimAway:
                        infer.SubItems.Add(infer.CreateButton("TrimAwayInverse", OptionButtonStyle.CheckString));
                        break;
                    case TrimModes.TrimCorner:
                        infer.SubItems.Add(infer.CreateButton("TrimCornerOneSide", OptionButtonStyle.CheckString));
                        break;
                    default:
                        break;
                }
            }
            
        }

        public override void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            // Only split mode shows the base class's expanded options; both trim modes show none.
            if (TrimMode != TrimModes.SplitOne)
            {
                return;
            }

            base.InitializeExpandedOptions(expandedOptionsPanel, enable);
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.SketchMask; }
        }

        public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
        {
            // The requested mode is kept when every bit it sets lies inside SketchMask.
            if ((SupportedModes & sectionMode) == sectionMode)
            {
                return sectionMode;
            }

            // Otherwise the first of these three modes that SketchMask fully contains wins, in
            // this order. SketchOnly is returned if none of them is supported.
            foreach (SectionMode mode in Walk.Over(SectionMode.SketchOnly, SectionMode.Plane, SectionMode.Face))
            {
                if ((SupportedModes & mode) == mode)
                {
                    return mode;
                }
            }

            return SectionMode.SketchOnly;
        }

        public override Cursor Cursor
        {
            get
            {
                // A handler that supplies a custom cursor overrides the base cursor, but only
                // while that cursor is non-null.
                var cursor = handler as ICustomCursor;
                if (cursor != null && cursor.Cursor != null)
                {
                    return cursor.Cursor;
                }
                
                return base.Cursor;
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
                // Returning early on an unchanged value keeps the filter push and pop, and the
                // event subscription below, paired across repeated sets.
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;

                if (value)
                {
                    // Pushes this tool as the window's selection post filter, whose IsValid below
                    // decides what may be selected while the tool is on.
                    Window.PushSelectionPostFilter(this, true);
                    if (TrimMode == TrimModes.TrimAway)
                    {
                        // Trim-away hides the window's preselection highlight while active;
                        // disabling turns it back on.
                        Window.DrawPreselection = false;
                    }

                    if (firstActivation)
                    {
                        HandleExteriorSelections();
                        firstActivation = false;
                    }
                }
                else
                {
                    // On disable the single selection is cleared. The filter is popped only if
                    // this tool is still the current one, so a filter pushed later is not removed.
                    CurrentContext.SingleSelection = null;
                    if (Window.CurrentSelectionPostFilter == this)
                    {
                        Window.PopSelectionPostFilter(this, true);
                    }
                    if (TrimMode == TrimModes.TrimAway)
                    {
                        Window.DrawPreselection = true;
                    }
                }

                // The hit-list handler is attached on enable and detached on disable, and only
                // while curve groups are switched on.
                if (IncubatorOptions.CurveGroups)
                {
                    if (value)
                    {
                        Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                    }
                    else
                    {
                        Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                    }
                }
            }
        }

        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.IsEmpty)
            {
                return;
            }

            ICursorRay cursor = Window.ActiveView.CursorRay;
            SelectionHitList hitList = e.Hitlist;

            if (IncubatorOptions.CurveGroups)
            {
                // if a sketch group is preselected, use its first child under the cursor as
                // the preselect object and the preselection cursor hit point

                for (int i = 0; i < hitList.Count; i++)
                {
                    // For each hit on a group, the children are tested in order against the cursor
                    // ray using their polylines. The first child hit replaces the group hit, with
                    // the hit point and that point's parameter along the ray. A group with no
                    // child under the cursor stays in the list unchanged.
                    var group = hitList[i].Target as ISketchCurveGroup;

                    if (group != null)
                    {
                        foreach (ISketchCurve child in group.SketchCurves)
                        {
                            Point3D p;
                            if (CursorRay.IsSelectPolyline(cursor, child.TrimmedCurve.GetPolyline(PolylineAccuracy.Used), out p))
                            {
                                hitList[i] = new SelectionHit(child, p, cursor.Ray.ProjectPoint(p).Param);
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void HandleExteriorSelections()
        {
            // TrimCorner uses the existing selection, SplitOne keeps it,
            // the other modes clear it
            switch (TrimMode)
            {
                case TrimModes.TrimCorner:
                    // The selection is cleared afterwards whether or not the two curves qualified
                    // for a trim.
                    TryTrimTwoPreviouslySelectedCurves();
                    CurrentContext.ClearSelection();
                    break;
                case TrimModes.SplitOne:
                    break;

                case TrimModes.TrimAway:
                default:
                    CurrentContext.ClearSelection();
                    break;
            }
        }

        /// <summary>
        /// Runs a corner trim only on exactly two selected sketch curves that share one parent and
        /// each have an up-to-date saved pick point. Any other selection returns without a command.
        /// </summary>
        private void TryTrimTwoPreviouslySelectedCurves()
        {
            // need to ensure previous state was valid: two curves on same parent

            var selection = CurrentContext.SelectionPoints;
            int selectionCount = 0;
            ISketchCurveContainer parent = null;

            var points = new Point3D[2];
            var curves = new[] { (ISketchCurve)null, (ISketchCurve)null };

            foreach (SelectionPoint sel in selection)
            {
                // A third selection point ends the attempt before it is inspected, so more than
                // two selections give no trim.
                if (selectionCount > 1) { return; }

                curves[selectionCount] = sel.Target as ISketchCurve;
                if (curves[selectionCount] == null) { return; }

                if (!sel.HasSavedPoint) { return; }

                // A saved point that is stale, or missing (checked just above), aborts the whole
                // attempt.
                if (!sel.GetSavedPointIfUpToDate(out points[selectionCount])) { return; }

                // The first curve's parent becomes the reference that the second curve must share.
                if (parent == null)
                {
                    parent = curves[selectionCount].Parent;
                }
                else if (parent != curves[selectionCount].Parent)
                {
                    return;
                }

                selectionCount++;
            }

            // Also rejects a selection of zero or one point.
            if (selectionCount != 2) { return; }

            // Selection order decides the roles: the first curve is the cutter and the second the
            // cuttee. Each saved point is projected onto its own trimmed curve to get the
            // parameter where that curve was picked.
            IEvaluation cutter = curves[0];
            var param1 = new ParamPoint(curves[0].TrimmedCurve, curves[0].TrimmedCurve.ProjectPoint(points[0]).Param);
            IEvaluation cuttee = curves[1];
            var param2 = new ParamPoint(curves[1].TrimmedCurve, curves[1].TrimmedCurve.ProjectPoint(points[1]).Param);

            var cutterPair = new Pair<IEvaluation, ParamPoint>(cutter, param1);
            var cutteePair = new Pair<IEvaluation, ParamPoint>(cuttee, param2);

            // The corner handler's TrimOne flag is passed through, so the one-side option applies
            // to this trim as well.
            ICommand command = new TrimCornerCommand(Window.RootContext, CurrentContext, cutterPair, cutteePair, TrimOne);
            Session.Current.ExecuteCommand(command);

        }

        public override bool IsValid(IEvaluation eval, bool preselection)
        {
            if (DynamicPlaneMode)
            {
                // if we're tapping to select a plane, return the base class's answer
                return base.IsValid(eval, preselection);
            }

            // otherwise, optionally, defer to our handler
            var filter = handler as ISelectionPostFilter;
            // A handler that is itself a selection post filter decides alone; the checks below
            // then do not run.
            if (filter != null)
            {
                return filter.IsValid(eval, preselection);
            }

            // Without a filtering handler, only sketch curves pass.
            if (!(eval is ISketchCurve))
            {
                return false;
            }

            // With this license flag set, section curves are rejected. Outside face mode, curves
            // under an IDCMSketchCurveContainer are rejected as well.
            if (License.Instance.IsSuperSketcherEnabled)
            {
                if (eval is ISectionCurve)
                {
                    return false;
                }
                if (Window.SectionMode != SectionMode.Face)
                {
                    if (eval.GetParent<IDCMSketchCurveContainer>() != null)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public override bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            // With the trim-away handler, the Selectable custom selection type is allowed
            // outright; other types and modes use the base answer.
            if (handler is TrimAwayHandler && customSelectionType == CustomSelectionType.Selectable)
            {
                return true;
            }

            return base.IsSelectionAllowed(customSelectionType);
        }

        #region UI Elements

        protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
        {
            // An enum value outside the three modes throws here, as it does in OptionsPanelName.
            switch (TrimMode)
            {
                case TrimModes.TrimAway:
                    return new TrimAwayOptionsPanel(panel, handler);
                case TrimModes.TrimCorner:
                    return new TrimOptionsPanel(panel, handler);
                case TrimModes.SplitOne:
                    return base.CreateOptionsPanel(panel, handler);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public override string OptionsPanelName
        {
            get
            {
                switch (TrimMode)
                {
                    case TrimModes.TrimAway:
                    case TrimModes.TrimCorner:
                        // Both trim modes share one panel title; split mode has none.
                        return Properties.Resources.TrimBothCommandName;

                    case TrimModes.SplitOne:
                        return null;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Proxies the trim-away handler's flag. In other modes it reads false and writes are
        /// ignored; TrimOne below does the same for the corner handler.
        /// </summary>
        public bool InverseTrim
        {
            get
            {
                var handler = this.handler as TrimAwayHandler;
                return handler != null && handler.InverseTrim;
            }
            set
            {
                var handler = this.handler as TrimAwayHandler;
                if (handler != null)
                {
                    handler.InverseTrim = value;
                }
            }
        }

        public bool TrimOne
        {
            get
            {
                var handler = this.handler as TrimCornerHandler;
                if (handler == null)
                {
                    return false;
                }

                return handler.TrimOne;
            }
            set
            {
                var handler = this.handler as TrimCornerHandler;
                if (handler != null)
                {
                    handler.TrimOne = value;
                }
            }
        }

        protected override void InitializeCommands(bool value)
        {
            base.InitializeCommands(value);

            // Both commands are wired in every mode; their update handlers enable only the one
            // that belongs to the current mode.
            UICommandHelper.SetCommandHandlers("TrimCornerOneSide", OnTrimCornerOneSide, UpdateTrimCornerOneSide, value);
            UICommandHelper.SetCommandHandlers("TrimAwayInverse", OnTrimInverse, UpdateTrimInverse, value);
        }

        private void OnTrimCornerOneSide(object sender, UICommandEventArgs e)
        {
            // Ignored while this tool is not active.
            if (!IsActive)
            {
                return;
            }

            TrimOne = !TrimOne;
        }

        private void UpdateTrimCornerOneSide(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var command = (UICommand) sender;
            // The check mark shows the handler flag, which reads false outside trim-corner mode.
            command.Enabled = TrimMode == TrimModes.TrimCorner;
            command.Checked = TrimOne;
        }

        private void OnTrimInverse(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            InverseTrim = !InverseTrim;
        }

        private void UpdateTrimInverse(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var command = (UICommand) sender;
            // Enabled only in trim-away mode; the check mark mirrors InverseTrim, which reads
            // false in the other modes.
            command.Enabled = TrimMode == TrimModes.TrimAway;
            command.Checked = InverseTrim;
        }

        private bool HasNoSplitState(bool value)
        {
            return (((SplitHandler) (object) this.handler).CurrentState == 0);
        }
        #endregion

        #region Custom Pickbox plugin

        /// <summary>
        /// Handles box selection for trim-away. While the box is drawn it previews the affected
        /// curve pieces in red. On apply it builds point lists for each curve and issues a
        /// trim-away command.
        /// </summary>
        private class TrimAwayPickBoxPlugin : PickboxPlugin
        {
            public TrimAwayPickBoxPlugin(WindowTool tool) : base(tool, PickBoxFilter.Curve2D, null, true)
            {
            }

            private bool InverseTrim
            {
                get
                {
                    bool isInverse = false;
                    var tool = Tool as TrimTool;
                    if (tool != null)
                    {
                        isInverse = tool.InverseTrim;
                    }

                    return isInverse;
                }
            }

            /// <summary>
            /// Pieces kept by the last preview, keyed by sketch curve. It is null after the box is
            /// cleared, so Render then draws only the base box.
            /// </summary>
            private ModifiedCurveTable trimCurvesPreviewTable;

            protected override void PickBoxCleared()
            {
                base.PickBoxCleared();

                trimCurvesPreviewTable = null;
            }

            public override bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                base.Render(render, pixelSize, highLight);
                if (trimCurvesPreviewTable == null)
                {
                    return true;
                }

                foreach (var trimmedPair in trimCurvesPreviewTable)
                {
                    // Curves deleted since the preview are skipped, and construction curves keep
                    // their construction line style while highlighted.
                    if (trimmedPair.Key.IsAlive())
                    {
                        RenderingType lineType = RenderingType.Sketch;
                        if (trimmedPair.Key.IsConstruction)
                        {
                            lineType = RenderingType.SketchConstruction;
                        }

                        foreach (ITrimmedCurve trimmedCurve in trimmedPair.Value)
                        {
                            render.HighLightLine(trimmedCurve.GetPolyline(), Color.Red, lineType);
                        }
                    }
                }

                return true;
            }

            protected override void UpdatePreview(IPickBox pickBox)
            {
                // The normal preview highlights the pieces inside the box; with inverse trim on,
                // it highlights the pieces outside.
                trimCurvesPreviewTable = Trim(pickBox, !InverseTrim, true);
                // Redraws the preselection scene so Render picks up the new table.
                Window.UpdateScenes(UpdateSceneType.Preselection, false);
            }

            protected override void ApplyPickbox(IPickBox pickBox)
            {
                // Unlike the preview, apply always collects the inside pieces and lets InverseTrim
                // steer the choices below.
                var table = Trim(pickBox, true, true);
                var newTrimmedCurves = new List<ITrimmedCurve>();
                var original = new List<ITrimmedCurve>();

                foreach (var trimmedPair in table)
                {
                    if (trimmedPair.Key.IsAlive())
                    {
                        // A picked curve with no inside piece is kept whole as a possible cutting
                        // curve.
                        if (trimmedPair.Value == null || trimmedPair.Value.Count == 0)
                        {
                            original.Add(trimmedPair.Key.TrimmedCurve);
                        }

                        foreach (ITrimmedCurve trimmedCurve in trimmedPair.Value)
                        {
                            newTrimmedCurves.Add(trimmedCurve);
                        }
                    }
                }

                // Example: one inside piece from one curve, plus another picked curve with no
                // inside piece, gives two tool curves: the piece and that whole curve. The pieces
                // are then split against both of them below.
                if (newTrimmedCurves.Count == 1 && original.Count > 0)
                {
                    //Adding the left over portion of the cut if we are trimming away
                    //from the end of a curve.
                    newTrimmedCurves.AddRange(original);
                } 
               
                // trimCurves holds curves acted on whole, with a null point list.
                // trimOrSplitCurves holds curves with the midpoints of the parts to act on. Each
                // table entry goes to at most one of the two.
                var trimOrSplitCurves = new Dictionary<ISketchCurve, List<Point3D>>();
                var trimCurves = new Dictionary<ISketchCurve, List<Point3D>>();

                foreach (var trimmedPair in table)
                {
                    if (trimmedPair.Key.IsAlive())
                    {
                        bool select = false;
                        // A curve without inside pieces is skipped in normal mode. In inverse mode
                        // it is taken whole only for a box that is not a partial select; with a
                        // partial box it adds nothing.
                        if (trimmedPair.Value == null || trimmedPair.Value.Count == 0)
                        {
                            if (InverseTrim)
                            {
                                if (!pickBox.PartialSelect)
                                {
                                    select = true;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }

                        var curve = trimmedPair.Key;
                        var points = new List<Point3D>();
                        foreach (var trimmedCurve in trimmedPair.Value)
                        {
                            // A single piece equal to the whole curve means the curve lies fully
                            // in the box. In normal mode the curve is taken whole and removed from
                            // the tool curves, so it does not split the others.
                            if (curve.TrimmedCurve.Equals(trimmedCurve) && trimmedPair.Value.Count == 1)
                            {
                                if (!InverseTrim)
                                {
                                    select = true;
                                    newTrimmedCurves.Remove(trimmedCurve);
                                }
                            }
                            else
                            {
                                // Every other piece is cut at its crossings with the tool curves,
                                // and the midpoint of each part is appended to this curve's
                                // points.
                                GetPointsOnTrimmedCurvesAfterSplit(trimmedCurve, newTrimmedCurves, ref points);
                            }
                        }

                        // Taking the curve whole wins over any points gathered for it.
                        if (select)
                        {
                            trimCurves.Add(curve, null);
                        }
                        else if (points.Count > 0)
                        {
                            trimOrSplitCurves.Add(trimmedPair.Key, points);
                        }
                    }
                }

                // A partial-select box sends every entry with the last flag false; otherwise every
                // entry is sent with it true. The two dictionaries are merged first, so one
                // command covers all curves.
                if (pickBox != null && pickBox.PartialSelect)
                {
                    if (trimOrSplitCurves.Count > 0)
                    {
                        trimCurves.AddRange(trimOrSplitCurves);
                    }
                    if (trimCurves.Count > 0)
                    {
                        //Performing split action for pickbox.
                        ICommand command1 = new TrimAwayCommand(Window.RootContext, Tool.CurrentContext, trimCurves, InverseTrim, false);
                        Session.Current.ExecuteCommand(command1);
                    }

                }
                else
                {
                    if (trimCurves.Count > 0)
                    {
                        trimOrSplitCurves.AddRange(trimCurves);
                    }
                    if (trimOrSplitCurves.Count > 0)
                    {
                        //Performing trim action.
                        ICommand command2 = new TrimAwayCommand(Window.RootContext, Tool.CurrentContext, trimOrSplitCurves, InverseTrim, true);
                        Session.Current.ExecuteCommand(command2);
                    }
                }
            }

            /// <summary>
            /// The sketch curves the box picks, each with its pieces that lie inside the box
            /// (<paramref name="inside"/> true) or outside it. A curve is split where it crosses the
            /// box's border: between samples along the curve that fall on either side, the crossing
            /// is narrowed by halving.
            /// </summary>
            private ModifiedCurveTable Trim(IPickBox pickBox, bool inside, bool applyPostFilter)
            {
                // An empty table results when the box is not a path box or the selection was
                // aborted, and callers then issue no trim.
                var table = new ModifiedCurveTable();
                var pathPickBox = pickBox as IPathPickBox;
                if (pathPickBox == null)
                    return table;

                bool aborted;
                ICollection<SelectionPoint> picked = pickBox.Select(Filter, applyPostFilter, false, out aborted);
                if (aborted)
                    return table;

                // The border info is built for the window's root part with the same filter used
                // for the selection.
                PickBoxInfo info = pathPickBox.GetPickBoxInfo(CurrentPartHelper.GetRootPart((IHostWindow)Window), Filter);
                foreach (ISketchCurve sketchCurve in SelectionPoint.WalkEvaluations<ISketchCurve>(picked))
                {
                    ITrimmedCurve curve = sketchCurve.TrimmedCurve;
                    if (curve == null)
                        continue;

                    ICollection<ICurveEvaluation> crossings = GetBorderCrossings(info, curve);
                    IList<ITrimmedCurve> pieces;
                    // A curve that never crosses the border is a single piece, wholly inside or
                    // wholly outside. If splitting at the crossings fails, the curve is left out
                    // of the table.
                    if (crossings.Count == 0)
                        pieces = new List<ITrimmedCurve> { curve };
                    else if (!TrimHelper.SplitOne(curve, crossings, out pieces))
                        continue;

                    foreach (ITrimmedCurve piece in pieces)
                    {
                        // Each piece is classified by its midpoint alone; this works because
                        // pieces run between border crossings.
                        if (PickBoxHelper.SelectPoint(info, piece.MidPoint) == inside)
                            table.Add(sketchCurve, piece);
                    }
                }

                return table;
            }

            /// <summary>
            /// The points where the curve crosses the box's border: the curve is sampled at 64 even
            /// steps of its parameter, and each step whose ends fall on either side of the border is
            /// halved 40 times.
            /// </summary>
            private static ICollection<ICurveEvaluation> GetBorderCrossings(PickBoxInfo info, ITrimmedCurve curve)
            {
                // Only the ends of each step are compared, so two crossings that fall within one
                // step cancel out and produce none.
                const int steps = 64;
                var crossings = new List<ICurveEvaluation>();
                Interval interval = curve.Interval;
                double previousParam = interval.Start;
                bool previousInside = PickBoxHelper.SelectPoint(info, curve.Evaluate(previousParam).Point);
                for (int i = 1; i <= steps; i++)
                {
                    // Example: an interval of [0, 2] gives steps of 2/64 = 0.03125, at parameters
                    // 0.03125, 0.0625 and so on, up to 2 at i = 64.
                    double param = interval.Start + interval.Span * i / steps;
                    bool isInside = PickBoxHelper.SelectPoint(info, curve.Evaluate(param).Point);
                    if (isInside != previousInside)
                    {
                        // Bisection keeps low on the previous sample's side and high on the other.
                        // Forty halvings shrink a 0.03125 bracket to about 2.8e-14, and the middle
                        // of that bracket becomes the crossing.
                        double low = previousParam, high = param;
                        for (int j = 0; j < 40; j++)
                        {
                            double mid = (low + high) / 2;
                            if (PickBoxHelper.SelectPoint(info, curve.Evaluate(mid).Point) == previousInside)
                                low = mid;
                            else
                                high = mid;
                        }
                        crossings.Add(curve.Evaluate((low + high) / 2));
                    }
                    previousParam = param;
                    previousInside = isInside;
                }
                return crossings;
            }

            private void GetPointsOnTrimmedCurvesAfterSplit(ITrimmedCurve targetCurve,
                                                            List<ITrimmedCurve> toolCurves,
                                                            ref List<Point3D> pointsOnCurve)
            {
                // Split parameters come from where the piece meets the tool curves; the second
                // value of each pair is not used here.
                IList<Pair<double, int>> paramsWithCrossSectionIndex = TrimHelper.GetSplitParams(targetCurve, toolCurves, null);

                IList<ICurveEvaluation> splitParams = new List<ICurveEvaluation>();
                if (paramsWithCrossSectionIndex.Count > 0)
                {
                    splitParams = paramsWithCrossSectionIndex.ConvertAll(e => targetCurve.Evaluate(e.First));
                }

                // With no split parameters, or if the split fails just below, the whole piece is
                // represented by its own midpoint.
                if (splitParams.Count == 0)
                {
                    pointsOnCurve.Add(targetCurve.MidPoint);
                    return;
                }

                IList<ITrimmedCurve> splitCurves;
                if (!TrimHelper.SplitOne(targetCurve, splitParams, out splitCurves))
                {
                    pointsOnCurve.Add(targetCurve.MidPoint);
                    return;
                }

                foreach (var curve in splitCurves)
                {
                    pointsOnCurve.Add(curve.MidPoint);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Fixes the mode to trim corner; TrimAwayTool and SplitOneTool below fix theirs the same way.
    /// </summary>
    internal class TrimCornerTool : TrimTool
    {
        public TrimCornerTool(IInteractionWindow window) : base(window, TrimModes.TrimCorner)
        {
        }
    }

    internal class TrimAwayTool : TrimTool
    {
        public TrimAwayTool(IInteractionWindow window)
            : base(window, TrimModes.TrimAway)
        {
        }
    }

    internal class SplitOneTool : TrimTool
    {
        public SplitOneTool(IInteractionWindow window)
            : base(window, TrimModes.SplitOne)
        {
        }
    }
}
