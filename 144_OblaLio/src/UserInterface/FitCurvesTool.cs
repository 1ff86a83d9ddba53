/*
 * Interactive tool that groups the selected sketch curves into chains, approximates each chain
 * within a distance tolerance using lines, arcs and/or splines, previews the result and commits it
 * through FitCurvesCommand. Selection and session changes mark the chains stale and call Update,
 * which rebuilds the chains only when they are stale and then refits them; option and flag changes
 * only refit. Update fills approximatedCurves and tangentPoints, which Render draws, Hint and the
 * complete button check, and Create passes on with the chain-to-sketch-curve map. Update reads the
 * tolerance from optionsGroup, and InitializePrimaryOptions uses the handler and options group, so
 * both depend on InitializeToolOptions having run with enable set. Tolerance and fit flags are
 * saved to static fields when the options close and restored when they open again.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using OblaLio;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Sketch;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    using Color = System.Drawing.Color;

    /// <summary>
    /// While enabled, the tool filters selection through IsValid, and its Hint text and guide
    /// buttons reflect whether the last Update produced any approximation.
    /// </summary>
    internal class FitCurvesTool: WindowTool,
        IHasHudViewModelInfo,
        IHasToolOptions,
        ISelectionPostFilter,
        IToolGuide,
        ISupportToolComplete,
        IHasDefiningEvaluations,
        IHasToolHints
    {
        /// <summary>
        /// Built in InitializePrimaryOptions from handler and optionsGroup; its maxDistance
        /// ValueChanged handler is attached there and detached before the group is disposed.
        /// </summary>
        private HudFitCurvesPrimaryOptionsGroup primaryFitCurvesGroup;
        /// <summary>
        /// Holds the distance tolerance input that Update and Create read; created in
        /// InitializeToolOptions and disposed when the options close.
        /// </summary>
        public FitCurvesOptionsPanelGroup optionsGroup;
        private FitMethodsPanelGroup methodsGroup;
        /// <summary>
        /// Restricts box picking to sketches; created and registered once, in the constructor.
        /// </summary>
        private readonly PickboxPlugin pickboxPlugin;

        /// <summary>
        /// Marks "no tolerance remembered yet": while lastTolerance still equals this value,
        /// InitializeToolOptions uses a tolerance derived from the scene size instead.
        /// </summary>
        private const double defaultTolerance = 0.0001;
        /// <summary>
        /// These static fields are shared by every instance of the tool and outlive it; they are
        /// written when the options are disabled and read when they are enabled.
        /// </summary>
        private static double lastTolerance = defaultTolerance;
        private static bool lastFitLines = true;
        private static bool lastFitArcs = true;
        private static bool lastFitSplines = false;
        private static bool lastTangentize = false;

        /// <summary>
        /// Result of the last fit: for each chain of trimmed curves, the curves that approximate
        /// it, where null entries may occur and are skipped when drawing. It is cleared at the
        /// start of each active Update and whenever IsEnabled changes.
        /// </summary>
        private readonly Dictionary<IList<ITrimmedCurve>, ICollection<ITrimmedCurve>> approximatedCurves;
        /// <summary>
        /// Chains built from the selected curves; rebuilt only while invalidateCurveChains is set,
        /// and passed by ref to DoFit, which may replace the collection.
        /// </summary>
        private ICollection<IList<ITrimmedCurve>> chains;
        /// <summary>
        /// Maps each trimmed curve of a chain to the selected sketch curves it came from; one chain
        /// curve can map to several sketch curves.
        /// </summary>
        private MultiValueDictionary<ITrimmedCurve, ISketchCurve> chainCurveToSourceCurve;
        /// <summary>
        /// Point and tangent direction pairs produced by DoFit and drawn as tangent indicators by
        /// Render.
        /// </summary>
        private List<Tuple<Point3D, Direction>> tangentPoints;

        public string CommandName
        {
            get { return "CaeFitCurves"; }
        }

        public string ToolState
        {
            get { return String.Empty; }
        }

        public IList<UICommand> GestureHints
        {
            get { return EmptyList<UICommand>.Default; }
        }

        /// <summary>
        /// Created in InitializeToolOptions and given to both option groups; null until that call.
        /// </summary>
        private Handler handler;

        /// <summary>
        /// Interaction handler with no behaviour beyond its base class, passed to the option
        /// groups.
        /// </summary>
        public class Handler : AbstractInteractionHandler
        {
            public Handler(IInteractionWindow window) : base(window)
            {
            }
        }

        /// <summary>
        /// Supplies CurrentContext, from which Update and Create take the selection and Render
        /// takes the view transform.
        /// </summary>
        private readonly NativeContextFactoryWithDefiningEvaluationsSelectionsAndFallback<IInteractionContext> contextFactory;

        /// <summary>
        /// The fit flags stay false until InitializeToolOptions restores them, and no chains exist
        /// until the first active Update.
        /// </summary>
        public FitCurvesTool(IInteractionWindow window)
            : base(window)
        {
            approximatedCurves = new Dictionary<IList<ITrimmedCurve>, ICollection<ITrimmedCurve>>();
            tangentPoints = new List<Tuple<Point3D, Direction>>();
            pickboxPlugin = new PickboxPlugin(this, PickBoxFilter.Sketches, null, true);
            RegisterPlugin(pickboxPlugin);
            contextFactory = new NativeContextFactoryWithDefiningEvaluationsSelectionsAndFallback<IInteractionContext>(this, true);
        }

        /// <summary>
        /// The check boxes are created with the same command names that SetCommandHandlers
        /// registers handlers for. Nothing is done when enable is false.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);
                IOptionGroup itemGroup = group.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

                ICheckBoxOption fitLinesCheckBoxOption =
                    group.CreateCheckBox("CaeFitCurvesLines", false);
                ICheckBoxOption fitArcsCheckBoxOption =
                    group.CreateCheckBox("CaeFitCurvesArcs", false);
                ICheckBoxOption fitSplinesCheckBoxOption =
                    group.CreateCheckBox("CaeFitCurvesSplines", false);
                ICheckBoxOption tangentizeCheckBoxOption =
                    group.CreateCheckBox("CaeFitCurvesTangentize", false);
                // All four check boxes go into one horizontal container, which is then added to
                // the group.
                itemGroup.SubItems.AddRange(new IOption[]
                {
                    fitLinesCheckBoxOption,
                    fitArcsCheckBoxOption,
                    fitSplinesCheckBoxOption,
                    tangentizeCheckBoxOption
                });

                group.SubItems.Add(itemGroup);
            }
        }

        /// <summary>
        /// Needs handler and optionsGroup from InitializeToolOptions, so that call must come first
        /// with enable set. On disable, the ValueChanged handler is detached before the group is
        /// disposed.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                this.primaryFitCurvesGroup =
                    new HudFitCurvesPrimaryOptionsGroup(primaryOptionsPanel, this.handler, this.optionsGroup);
                this.primaryFitCurvesGroup.AddInputControls(primaryOptionsPanel);
                this.primaryFitCurvesGroup.maxDistance.ValueChanged +=
                    this.primaryFitCurvesGroup.OnDistanceInputChanged;
            }
            else
            {
                this.primaryFitCurvesGroup.maxDistance.ValueChanged -=
                    this.primaryFitCurvesGroup.OnDistanceInputChanged;
                this.primaryFitCurvesGroup.Dispose();
            }
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.Sketch | SectionMode.Edit; }
        }

        protected override IContextFactory CurrentContextFactory
        {
            get { return this.contextFactory; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                // Assigning the current value again returns here, so command handlers and the
                // selection post-filter are never added or pushed twice.
                if (value == this.IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;

                this.SetCommandHandlers(value);
                UICommandHelper.SetCommandHandlers("ToolGuideFixComplete",
                    this.ToolGuideFixCompleteExecute, this.ToolGuideFixCompleteUpdate, value);
                UICommandHelper.SetCommandHandlers("ToolGuideFixSelectGeometry",
                    this.ToolGuideFixSelectGeometry_Execute, this.ToolGuideFixSelectGeometry_Update, value);

                // While pushed, the filter passes only what IsValid accepts, which is sketch
                // curves.
                if (value)
                {
                    this.Window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    this.Window.PopSelectionPostFilter(this, true);
                }

                // The preview is dropped in both directions; on enable, the chains are marked
                // stale so Update regroups the current selection.
                this.approximatedCurves.Clear();

                if (value)
                {
                    this.invalidateCurveChains = true;
                    this.Update();
                }
            }
        }

        protected virtual void ToolGuideFixSelectGeometry_Execute(object sender, UICommandEventArgs e)
        {
        }

        /// <summary>
        /// Shows the select-geometry guide button as enabled and checked whenever the tool is
        /// active; an inactive tool leaves the command untouched.
        /// </summary>
        protected virtual void ToolGuideFixSelectGeometry_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            UICommand uic = (UICommand)sender;

            uic.Enabled = true;
            uic.Checked = true;
        }

        /// <summary>
        /// On enable this creates the handler and option groups, seeds the tolerance and flags, and
        /// subscribes to option, selection and session changes; on disable it saves the current
        /// values to the static fields, unsubscribes and disposes the groups.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.handler = new Handler(this.Window);

                this.optionsGroup = new FitCurvesOptionsPanelGroup(optionsPanel, this.handler);
                this.methodsGroup = new FitMethodsPanelGroup(optionsPanel, this);

                Box box = InteractionWindow.ActiveWindow.ActiveView.SceneBox;
                // Example: a scene box whose size vector has magnitude 600 gives 600 / 300 = 2.0,
                // and an empty scene gives 1e-3. This local hides the constant, so the comparison
                // below names FitCurvesTool.defaultTolerance explicitly.
                double defaultTolerance = box.IsEmpty ? 1e-3 : box.Size.Magnitude / 300.0;
                // The scene-based value is used while no tolerance has been saved, and also when
                // the saved one equals the constant exactly.
                this.optionsGroup.DistanceToleranceInput.SetValue(
                    lastTolerance == FitCurvesTool.defaultTolerance ? defaultTolerance : lastTolerance);
                // The tolerance cannot be set below the modeler's length accuracy.
                this.optionsGroup.DistanceToleranceInput.MinimumValue = Accuracy.LengthAccuracy;

                // Assigning the fields rather than the properties avoids an Update call for each
                // flag.
                this.fitLines = lastFitLines;
                this.fitArcs = lastFitArcs;
                this.fitSplines = lastFitSplines;
                this.tangentize = lastTangentize;
            }
            else
            {
                // Saved here, before the groups are disposed at the end of this method.
                lastTolerance = this.optionsGroup.DistanceToleranceInput.Value;
                lastFitLines = this.fitLines;
                lastFitArcs = this.fitArcs;
                lastFitSplines = this.fitSplines;
                lastTangentize = this.tangentize;
            }

            if (enable)
            {
                this.optionsGroup.ValueChanged += this.OptionsGroupValueChanged;
            }
            else
            {
                this.optionsGroup.ValueChanged -= this.OptionsGroupValueChanged;
            }

            if (enable)
            {
                // Selection and session changes invalidate the chains, whereas option changes only
                // refit the existing chains.
                this.Window.SelectionChanged += this.SelectionChanged;
            }
            else
            {
                this.Window.SelectionChanged -= this.SelectionChanged;
            }

            if (enable)
            {
                Session.Current.Updated += this.SessionUpdated;
            }
            else
            {
                Session.Current.Updated -= this.SessionUpdated;
            }

            // Disposal comes last, after every handler has been detached.
            if (!enable)
            {
                this.optionsGroup.Dispose();
                this.methodsGroup.Dispose();
            }
        }

        // The options are dynamic panel groups (InitializeToolOptions); there is no Windows Forms panel.
        public System.Windows.Forms.UserControl OptionsPanel
        {
            get { return null; }
        }

        public string OptionsPanelName
        {
            get { return Properties.Resources.FindFixToolOptionsTitle; }
        }

        public event EventHandler PanelChanged;
        private void OnPanelChanged(EventArgs e)
        {
            if (this.PanelChanged != null)
                this.PanelChanged(this, e);
        }

        /// <summary>
        /// Serves as the selection post-filter pushed in IsEnabled: it accepts sketch curves for
        /// both preselection and selection and rejects everything else.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target is ISketchCurve)
                return true;

            return false;
        }

        /// <summary>
        /// Adds the two guide commands whose handlers IsEnabled attaches and detaches.
        /// </summary>
        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixSelectGeometry"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixComplete"));
        }

        public bool Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;

        public void OnReset()
        {
            if (this.Reset != null)
                this.Reset(this, EventArgs.Empty);
        }

        /// <summary>
        /// Complete is offered only once Update has produced at least one approximated chain.
        /// </summary>
        private void ToolGuideFixCompleteUpdate(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            UICommand uic = (UICommand)sender;
            uic.Checked = false;
            uic.Enabled = this.approximatedCurves.Count > 0;
        }

        /// <summary>
        /// Commits whatever the last Update computed, without refitting.
        /// </summary>
        private void ToolGuideFixCompleteExecute(object sender, UICommandEventArgs e)
        {
            this.Create();
        }

        /// <summary>
        /// Tolerance edits refit the existing chains; the chains are not invalidated here.
        /// </summary>
        private void OptionsGroupValueChanged(object sender, EventArgs e)
        {
            this.Update();
        }

        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            this.invalidateCurveChains = true;
            this.Update();
        }

        private void SessionUpdated(object sender, SessionCore.UpdatedEventArgs e)
        {
            this.invalidateCurveChains = true;
            this.Update();
        }

        /// <summary>
        /// Flattens every approximation into display polylines, skipping null approximations and
        /// results with fewer than two points, so each returned polyline has distinct first and
        /// last indices for Render's endpoint check.
        /// </summary>
        private IList<Point3D[]> GetPolylines()
        {
            List<Point3D[]> polylines = new List<Point3D[]>();

            foreach (ICollection<ITrimmedCurve> approximatedCurve in this.approximatedCurves.Values)
            {
                foreach (ITrimmedCurve approx in approximatedCurve)
                {
                    if (approx is null)
                    {
                        continue;
                    }

                    Point3D[] temp = approx.GetPolyline(PolylineAccuracy.Display);
                    if (temp.Length >= 2)
                    {
                        polylines.Add(temp);
                    }
                }
            }

            return polylines;
        }

        /// <summary>
        /// When the context transform is not the identity, drawing goes through TransformedGraphics
        /// so points are drawn through the context transform; the preview is drawn after the base
        /// rendering.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            IInteractionContext context = this.CurrentContext;
            if (!context.TransformToContext.IsIdentity)
            {
                render = new TransformedGraphics(render, context);
            }

            base.Render(render, pixelSize, highLight);

            if (this.approximatedCurves.Count == 0)
            {
                return true;
            }

            // Alpha values of 100 and 175 out of 255 keep both the tube and the spheres partly
            // transparent.
            Color tubeColor = Color.FromArgb(100, 255, 160, 160);
            Color sphereColor = Color.FromArgb(175, 255, 95, 95);

            IList<Point3D[]> polylines = this.GetPolylines();

            // The blend state is switched for the tube, line and tangent drawing and restored from
            // the returned id afterwards, so the spheres are drawn with the previous state.
            int stateId = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

            // Each polyline is drawn twice: as a translucent tube of width 10 and as a
            // rubberband-style line over it.
            render.DrawLines(polylines, 10f, tubeColor);
            render.DrawLines(polylines, LineAppearance.RubberbandLine);

            foreach (Tuple<Point3D, Direction> t in this.tangentPoints)
            {
                IndicatorHelper.DrawVertexTangentIndicator(render, t.Item1, t.Item2);
            }

            DxWrapper.Gx.Device.SetBlendState(stateId);

            // Only open polylines get endpoint spheres; a closed one, whose first point equals its
            // last, gets none. The radius is 5 times pixelSize.
            for (int stroke = 0; stroke < polylines.Count; ++stroke)
            {
                Point3D[] polylin = polylines[stroke];
                if (polylin[0] != polylin.Last())
                {
                    render.DrawSphere(polylin[0], 5.0f * pixelSize, sphereColor);
                    render.DrawSphere(polylin.Last(), 5.0f * pixelSize, sphereColor);
                }
            }

            return true;
        }

        /// <summary>
        /// Recomputes the preview: clears the old results, rebuilds the chains from the current
        /// selection if they are stale, then fits them with the current tolerance and flags. While
        /// the tool is inactive it returns at once and keeps the old results.
        /// </summary>
        private void Update()
        {
            if (!this.IsActive)
            {
                return;
            }

            this.approximatedCurves.Clear();
            this.tangentPoints.Clear();

            // Reads optionsGroup, which exists only after InitializeToolOptions has run with
            // enable set.
            Double tol = this.optionsGroup.DistanceToleranceInput.Value;

            if (this.invalidateCurveChains)
            {
                // Keyed by each selected sketch curve's trimmed curve; ToDictionary throws if two
                // selected curves share one trimmed curve.
                Dictionary<ITrimmedCurve, ISketchCurve> trimCurve2Sketch = this.CurrentContext.Selection.OfType<ISketchCurve>()
                    .ToArray()
                    .ToDictionary(
                        s => s.TrimmedCurve,
                        s => s);

                ITrimmedCurve[] trimCurveArray = trimCurve2Sketch.Keys.ToArray();

                // GetChains groups the trimmed curves into chains and reports, for each chain
                // curve, the source trimmed curves it came from.
                this.chains = FitCurveHelper.GetChains(trimCurveArray, out var chainCurveToSourceCurve);

                // Translates those sources back to their sketch curves; each source must be a key
                // of trimCurve2Sketch, because the indexer throws on a missing key.
                this.chainCurveToSourceCurve = new MultiValueDictionary<ITrimmedCurve, ISketchCurve>();
                foreach (var e in chainCurveToSourceCurve)
                {
                    foreach (ITrimmedCurve source in e.Value)
                    {
                        ISketchCurve sketchCurve = trimCurve2Sketch[source];
                        this.chainCurveToSourceCurve.Add(e.Key, sketchCurve);
                    }
                }

                // The flag is cleared only after a complete rebuild, so an exception above leaves
                // the chains marked stale.
                this.invalidateCurveChains = false;
            }

            // DoFit fills approximatedCurves and tangentPoints and may replace chains through ref;
            // when it returns true, Update returns without refreshing the scenes.
            if (FitCurvesCommand.DoFit(tol, this.fitLines, this.fitArcs, this.fitSplines, this.tangentize,
                ref this.chains,
                this.approximatedCurves, this.tangentPoints))
            {
                return;
            }

            DGF();

            this.Window.UpdateScenes();
        }

        private void DGF()
        {
        }

        /// <summary>
        /// Executes FitCurvesCommand through the session with the current preview, chain map,
        /// chains, tolerance, flags and the selected sketch curves.
        /// </summary>
        private void Create()
        {
            Session.Current.ExecuteCommand(new FitCurvesCommand(this.Window, this.CurrentContext, this.approximatedCurves,
                this.chainCurveToSourceCurve,
                this.chains, this.optionsGroup.DistanceToleranceInput.Value, this.fitLines, this.fitArcs,
                this.fitSplines, this.tangentize, this.CurrentContext.Selection.OfType<ISketchCurve>().ToList()));
        }

        /// <summary>
        /// Each fit-flag property ignores an unchanged value and otherwise refits at once through
        /// Update.
        /// </summary>
        private bool fitLines;
        public bool FitLines
        {
            get { return this.fitLines; }
            set
            {
                if (value == this.fitLines)
                    return;

                this.fitLines = value;

                this.Update();
            }
        }

        private bool fitArcs;
        public bool FitArcs
        {
            get { return this.fitArcs; }
            set
            {
                if (value == this.fitArcs)
                    return;

                this.fitArcs = value;

                this.Update();
            }
        }

        private bool fitSplines;
        public bool FitSplines
        {
            get { return this.fitSplines; }
            set
            {
                if (value == this.fitSplines)
                    return;

                this.fitSplines = value;

                this.Update();
            }
        }

        private bool tangentize;
        public bool Tangentize
        {
            get { return this.tangentize; }
            set
            {
                if (value == this.tangentize)
                    return;

                this.tangentize = value;

                this.Update();
            }
        }

        bool ISupportToolComplete.CanComplete
        {
            get
            {
                return UICommandManager.Instance.IsUICommandEnabled(this.completeCommandName, true);
            }
        }

        void ISupportToolComplete.Complete()
        {
            UICommandManager.Instance.ExecuteUICommand(this.completeCommandName, false);
        }

        private bool invalidateCurveChains;
        private string completeCommandName;

        string ISupportToolComplete.CompleteCommandName
        {
            get { return this.completeCommandName; }
        }

        /// <summary>
        /// Reports the root context's selection, not CurrentContext's, as the defining evaluations.
        /// </summary>
        public IEnumerable<IEvaluation> WalkDefiningEvaluations
        {
            get { return this.Window.RootContext.Selection; }
        }

        /// <summary>
        /// Asks for a selection until a fit exists, then asks the user to accept it.
        /// </summary>
        public string Hint
        {
            get
            {
                if (this.approximatedCurves.Count == 0)
                {
                    return Properties.HintResources.FitCurveSelectCurves;
                }

                return Properties.HintResources.FitCurveAccept;
            }
        }

        /// <summary>
        /// Passing true attaches and false detaches the handlers of the four option commands;
        /// IsEnabled calls this with the new state.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("CaeFitCurvesLines", this.fitLinesExecute, this.fitLinesUpdate, add);
            UICommandHelper.SetCommandHandlers("CaeFitCurvesArcs", this.fitArcsExecute, this.fitArcsUpdate, add);
            UICommandHelper.SetCommandHandlers("CaeFitCurvesSplines", this.fitSplinesExecute, this.fitSplinesUpdate, add);
            UICommandHelper.SetCommandHandlers("CaeFitCurvesTangentize", this.CaeFitCurvesTangentize_Execute, this.CaeFitCurvesTangentize_Update, add);
        }

        /// <summary>
        /// The Update handlers only sync the checked state, and only while the tool is active.
        /// </summary>
        private void fitSplinesUpdate(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = this.FitSplines;
        }

        private void fitArcsUpdate(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = this.FitArcs;
        }

        private void fitLinesUpdate(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = this.FitLines;
        }

        /// <summary>
        /// Splines exclude arcs and tangentize, so turning splines on clears both. Each property
        /// set runs its own Update, so one click can refit up to three times.
        /// </summary>
        private void fitSplinesExecute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            this.FitSplines = !this.FitSplines;
            if (this.FitSplines)
            {
                this.FitArcs = false;
                this.Tangentize = false;
            }
        }

        /// <summary>
        /// Turning arcs on clears splines; turning arcs off leaves the other flags as they are.
        /// </summary>
        private void fitArcsExecute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            this.FitArcs = !this.FitArcs;
            if (this.FitArcs)
            {
                this.FitSplines = false;
            }
        }

        private void fitLinesExecute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            this.FitLines = !this.FitLines;
        }

        private void CaeFitCurvesTangentize_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            this.Tangentize = !this.Tangentize;
        }

        /// <summary>
        /// Tangentize is greyed out while splines are on, consistent with fitSplinesExecute
        /// clearing it.
        /// </summary>
        private void CaeFitCurvesTangentize_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand)sender).Enabled = !this.FitSplines;

            ((UICommand)sender).Checked = this.Tangentize;
        }
    }
}
