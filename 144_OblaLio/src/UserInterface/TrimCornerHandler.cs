/*
 * Runs an interactive trim-corner tool: the first sketch curve comes from the current selection or
 * a pick, the second from a later pick, and then a TrimCornerCommand is applied to both. Picked
 * curves are stored in AssociatedCurves under keys 0 and 1, while CurrentState is compared against
 * 0, MouseOperation.Line and MouseOperation.Dim. StateTransition applies the command in the Dim
 * state. While the user hovers for the second curve, ProcessPoint rebuilds two preview lists for
 * Render: the corner segments that would result and the pieces that would be cut away.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    internal class TrimCornerHandler : SketchHandler
    {
        /// <summary>
        /// Working copies of the two stored pairs, refreshed by ProcessPoint and read by
        /// FindCurvesBeingRendered.
        /// </summary>
        Pair<IEvaluation, ParamPoint> _firstPair;
        Pair<IEvaluation, ParamPoint> _secondPair;
        /// <summary>
        /// True while Window_SelectionChanged runs, so StateTransition can tell a selection-driven
        /// transition from a mouse-driven one.
        /// </summary>
        private readonly Flag inSelectionHandler = new Flag(false);
        /// <summary>
        /// Preview pieces forming the trimmed corner, drawn in the first curve's color; both lists
        /// are emptied on each cursor move and by Cleanup.
        /// </summary>
        readonly IList<ITrimmedCurve> segmentsForCorner;
        /// <summary>
        /// Preview pieces the trim would cut away, drawn in red.
        /// </summary>
        readonly IList<ITrimmedCurve> segmentsToRemove;
        bool trimOne;

        public TrimCornerHandler(IInteractionWindow window)
            : base(window, 2)
        {
            segmentsForCorner = new List<ITrimmedCurve>();
            segmentsToRemove = new List<ITrimmedCurve>();
            // A sketch curve already selected when the tool starts becomes the first curve.
            SetFirstCurve();
        }

        /// <summary>
        /// Passed to TrimCornerCommand and read by the preview, where it keeps the second curve
        /// unchanged.
        /// </summary>
        public bool TrimOne
        {
            get
            {
                return trimOne;
            }
            set
            {
                trimOne = value;
            }
        }

        private void SetFirstCurve()
        {
            // The body runs at most once because every path ends in return or break; only state 0
            // with no stored first curve gets past the first check.
            while (CurrentState == 0)
            {
                if (AssociatedCurves.ContainsKey(0))
                    return;

                if (CurrentContext == null)
                    return;
                SelectionPoint selection = CurrentContext.SingleSelectionPoint;
                if (selection.IsEmpty)
                    return;

                // Set the first curve to the selected one
                ISketchCurve curve = selection.Target as ISketchCurve;
                if (curve == null)
                    return;

                // Without an approximate pick point the curve's midpoint is used, and either point
                // is projected so the stored ParamPoint lies on the curve.
                Point3D point = selection.ApproximatePoint ?? curve.TrimmedCurve.MidPoint;
                ParamPoint paramPoint = new ParamPoint(curve.TrimmedCurve,
                                                       curve.TrimmedCurve.ProjectPoint(point).Param);
                AssociatedCurves[0] = new Pair<IEvaluation, ParamPoint>(selection.Target, paramPoint);
                IncrementState(MouseOperation.Dim);
                break;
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
                // The equality check keeps the SelectionChanged handler from being attached twice
                // or detached when it is not attached.
                if (base.IsEnabled == value)
                    return;
                base.IsEnabled = value;
                if (value)
                    base.Window.SelectionChanged += Window_SelectionChanged;
                else
                    Window.SelectionChanged -= Window_SelectionChanged;
            }
        }

        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // inSelectionHandler is held true inside this block, so a StateTransition run during
            // SetFirstCurve skips Window.HandleSelection.
            using (new SetFlag(inSelectionHandler, true, true))
            {
                SetFirstCurve();
            }
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            // Before a first curve exists there is nothing to create.
            if (CurrentState == 0)
                return EmptyCollection<ISketchCurve>.Default;

            // Completing ends the session command and clears the selection without applying a
            // trim.
            if (complete)
            {
                Window.Session.CompleteCommand(false, false);
                CurrentContext.SingleSelection = null;
            }
            else
            {
                // Missing keys leave the pairs at their default value; StateTransition calls this
                // in the Dim state only after checking that key 1 exists.
                Pair<IEvaluation, ParamPoint> firstPair;
                AssociatedCurves.TryGetValue(0, out firstPair);
                Pair<IEvaluation, ParamPoint> secondPair;
                AssociatedCurves.TryGetValue(1, out secondPair);
                if (CurrentState == (int) MouseOperation.Dim)
                    Session.Current.ApplyCommand(new TrimCornerCommand(Window.RootContext, CurrentContext, firstPair, secondPair, trimOne));
            }

            // The result is always empty because the trim changes existing curves through the
            // command.
            return EmptyCollection<ISketchCurve>.Default;
        }

        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            // The preview is discarded on every cursor move and rebuilt only while picking the
            // second curve with both pairs stored.
            segmentsForCorner.Clear();
            segmentsToRemove.Clear();
            if (CurrentState == (int) MouseOperation.Line && AssociatedCurves.Count == 2)
            {
                AssociatedCurves.TryGetValue(0, out _firstPair);
                AssociatedCurves.TryGetValue(1, out _secondPair);
                if (_firstPair.First != null && _secondPair.First != null)
                    FindCurvesBeingRendered();
            }

            return base.ProcessPoint(cursorPoint, out isValidPickpoint);
        }

        protected override SnapSettings OverrideSnapSettings
        {
            get
            {
                // Every sketch snap is turned off except curve snapping, so picks land on existing
                // curves.
                SnapSettings settings = new SnapSettings(SnapSettings.AllSketchDisabled);
                settings.SnapCurve = true;
                return settings;
            }
        }

        protected override bool IsDragSupported
        {
            get
            {
                return false;
            }
        }

        protected override bool ApplyLoopMode
        {
            get
            {
                return true;
            }
        }

        protected override bool MustHaveCurve
        {
            get
            {
                // Only the first pick must hit a curve.
                return CurrentState == 0;
            }
        }

        protected override bool TryGetAssociatedCurve(Point3D vertex, Pair<IEvaluation, ParamPoint> currentPair, out Pair<IEvaluation, ParamPoint> resultPair)
        {
            CurrentContext.SnapManager.IgnoreObjects.Clear();
            foreach (Pair<IEvaluation, ITrimmedCurve> pair in WalkPreselectedCurves(vertex))
            {
                ISketchCurve curve = pair.First as ISketchCurve;
                if (curve != null)
                {
                    // Prevent snapping to the first curve
                    if (CurrentState == (int) MouseOperation.Line && (object) curve == AssociatedCurves[0].First)
                        continue;

                    Pair<IEvaluation, ParamPoint> truePair;
                    // When a second curve is already stored, its face is deleted and the
                    // candidate's face is among that face's survivors, the stored pair is
                    // returned, so the pick keeps its earlier position.
                    if (CurrentState == (int) MouseOperation.Line &&
                        AssociatedCurves.TryGetValue(1, out truePair))
                    {
                        IEvaluation master = Occurrence.GetMaster<IEvaluation>(truePair.First);
                        ISketchCurve trueCurve = Occurrence.GetMaster<ISketchCurve>(curve);
                        INominalFace trueFace = SectionHelper.GetFace(master as ISketchCurve);
                        INominalFace trueFirstFace = SectionHelper.GetFace(trueCurve);
                        if (trueFace != null && trueFace.IsDeleted && trueFirstFace != null &&
                            trueFace.Moniker.ResolveSurvivors(trueFace.Context).Contains(trueFirstFace))
                        {
                            resultPair = truePair;
                            return true;
                        }
                    }

                    // Otherwise the vertex is projected onto the candidate's trimmed curve, and
                    // the first sketch curve from WalkPreselectedCurves is returned.
                    ParamPoint resultParamPoint = new ParamPoint(pair.Second,
                                                                 pair.Second.ProjectPoint(vertex).Param);
                    resultPair = new Pair<IEvaluation, ParamPoint>(curve, resultParamPoint);
                    return true;
                }
            }

            // No sketch curve was found near the vertex, so failure is reported through
            // TryGetHelper.
            return TryGetHelper.Failed(out resultPair);
        }

        protected override void StateTransition()
        {
            if (CurrentState == (int) MouseOperation.Line)
            {
                // Entering the second pick refreshes preselection, and unless the transition came
                // from a selection change, selection handling passes to the window.
                Window.UpdatePreselection();
                if (!inSelectionHandler)
                    Window.HandleSelection(CurrentContext);
            }
            else if (CurrentState == (int) MouseOperation.Dim)
            {
                // Reaching Dim without a second curve aborts the operation, so no command is built
                // from a default pair.
                if (!AssociatedCurves.ContainsKey(1))
                {
                    AbortMouseOperation();
                    return;
                }
                Create(false);
            }
        }

        protected override void Cleanup()
        {
            CurrentContext.ClearSelection();
            segmentsForCorner.Clear();
            segmentsToRemove.Clear();
            base.Cleanup();
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Runs once; it returns true when there is nothing to draw and false only when the
            // first stored object is not a sketch curve.
            while (true)
            {
                if (segmentsForCorner.IsEmpty() || AssociatedCurves.IsEmpty())
                    return true;
                Pair<IEvaluation, ParamPoint> firstPair = AssociatedCurves[0];
                ISketchCurve firstCurve = firstPair.First as ISketchCurve;
                if (firstCurve == null)
                    return false;
                // Both lists are drawn with XOR highlighting: corner pieces in the first curve's
                // display color, removed pieces in red.
                const RenderingType renderingType = RenderingType.XOR;
                foreach (ITrimmedCurve tc in segmentsForCorner)
                    render.HighLightLine(tc.GetPolyline(GraphicsSceneContext.TessellationQuality),
                        AppearanceHelper.GetColor(firstCurve, Window.VisualOverrides), renderingType);
                foreach (ITrimmedCurve tc in segmentsToRemove)
                    render.HighLightLine(tc.GetPolyline(GraphicsSceneContext.TessellationQuality),
                        System.Drawing.Color.Red, renderingType);
                return true;
            }
        }

        protected override ShiftDimensionModes ShiftDimensionMode
        {
            get
            {
                return ShiftDimensionModes.None;
            }
        }

        private void FindCurvesBeingRendered()
        {
            // Runs once, leaving by return or break, and rebuilds both lists from scratch.
            while (true)
            {
                segmentsForCorner.Clear();
                segmentsToRemove.Clear();

                ISketchCurve firstCurve = _firstPair.First as ISketchCurve;
                ISketchCurve secondCurve = _secondPair.First as ISketchCurve;
                // A missing or deleted curve leaves both lists empty, so Render draws nothing.
                if (firstCurve == null || firstCurve.IsDeleted || secondCurve == null || secondCurve.IsDeleted)
                    return;

                // ReconnectBoth takes these new ParamPoints by ref, so its changes stay in local
                // variables and the stored pairs keep the picked positions.
                ParamPoint firstParamPoint = new ParamPoint(_firstPair.Second.TrimmedCurveOwner,
                    _firstPair.Second.Param);
                ParamPoint secondParamPoint = new ParamPoint(_secondPair.Second.TrimmedCurveOwner,
                    _secondPair.Second.Param);

                // Curves with coincident geometry are previewed as one combined curve with nothing
                // marked for removal; if combining fails, the preview stays empty.
                if (GeometryComparisonHelper.CoincidentForms((IHasGeometry) firstCurve.TrimmedCurve,
                    (IHasGeometry) secondCurve.TrimmedCurve))
                {
                    ITrimmedCurve trimmedCurve;
                    if (
                        TrimHelper.CombineCurves(firstCurve.TrimmedCurve,
                            secondCurve.TrimmedCurve, out trimmedCurve))
                    {
                        segmentsForCorner.Add(trimmedCurve);
                        break;
                    }
                }
                else if (TrimCurveUpToHelper.ReconnectBoth(ref firstParamPoint, ref secondParamPoint, null, null,
                    false, false))
                {
                    // ReconnectBoth has updated both ParamPoints; a null owner means that side
                    // gives no piece to preview.
                    if (firstParamPoint.TrimmedCurveOwner != null)
                    {
                        segmentsForCorner.Add(firstParamPoint.TrimmedCurveOwner);
                        Point3D firstOriginalPoint = _firstPair.Second.Point;
                        // The new end is projected back onto the original first curve to find
                        // where to split it.
                        ICurveEvaluation newPosition =
                            firstCurve.TrimmedCurve.ProjectPoint(firstParamPoint.Point);
                        IList<ITrimmedCurve> arcSplitCurves;
                        // A closed periodic curve gets its removed piece on the same underlying
                        // curve from the reversed interval of the reconnected piece. Any other
                        // curve is split at the new end, and when exactly two pieces result, the
                        // one without the original pick point is removed. For example, if the pick
                        // lay on the first piece, the last piece turns red.
                        if (firstCurve.TrimmedCurve.IsClosed() && firstCurve.IsPeriodic)
                        {
                            Interval full = firstParamPoint.TrimmedCurveOwner.Interval.Reverse;
                            segmentsToRemove.Add(TrimmedCurve.Create(firstParamPoint.TrimmedCurveOwner.Curve, full));
                        }
                        else if (TrimHelper.SplitOne(firstCurve.TrimmedCurve,
                            new List<ICurveEvaluation> { newPosition },
                            out arcSplitCurves) &&
                                 arcSplitCurves.Count == 2)
                            segmentsToRemove.Add(arcSplitCurves.GetFirstMember().ContainsPoint(firstOriginalPoint)
                                                     ? arcSplitCurves.GetLastMember()
                                                     : arcSplitCurves.GetFirstMember());
                    }
                    if (secondParamPoint.TrimmedCurveOwner != null)
                    {
                        // With TrimOne set, the second curve is previewed unchanged and nothing of
                        // it is marked for removal.
                        segmentsForCorner.Add(TrimOne ? secondCurve.TrimmedCurve : secondParamPoint.TrimmedCurveOwner);
                        if (!TrimOne)
                        {
                            Point3D secondOriginalPoint = _secondPair.Second.Point;
                            ICurveEvaluation newPosition =
                                secondCurve.TrimmedCurve.ProjectPoint(secondParamPoint.Point);
                            IList<ITrimmedCurve> arcSplitCurves;
                            // The same removal rule as for the first curve applies; the break here
                            // leaves the loop just as the final break does.
                            if (secondCurve.TrimmedCurve.IsClosed() && secondCurve.IsPeriodic)
                            {
                                Interval full = secondParamPoint.TrimmedCurveOwner.Interval.Reverse;
                                segmentsToRemove.Add(
                                    TrimmedCurve.Create(secondParamPoint.TrimmedCurveOwner.Curve, full));
                                break;
                            }
                            if (TrimHelper.SplitOne(secondCurve.TrimmedCurve,
                                new List<ICurveEvaluation> { newPosition },
                                out arcSplitCurves) &&
                                arcSplitCurves.Count == 2)
                                segmentsToRemove.Add(arcSplitCurves.GetFirstMember().ContainsPoint(secondOriginalPoint)
                                                         ? arcSplitCurves.GetLastMember()
                                                         : arcSplitCurves.GetFirstMember());
                        }
                    }
                }
                break;
            }
        }
    }
}
