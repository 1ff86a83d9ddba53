using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Nominal;
using OblaLio.UICommands;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Each instance belongs to the interaction window passed to its constructor. Its instance
    /// fields hold that window's selection, mode and probe state, while the computed deviation
    /// lives in the shared static table and is only referenced through deviationData.
    /// </summary>
    public class AnalysisDeviationTool : WindowTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IAnalysisInteractionTool, ISelectionPostFilter, IRenderAnalysisTool, ICustomRenderAfterSelection, IHasToolHints, ITreeHandler, IToolGuide
    {
        /// <summary>
        /// The three HUD groups are non-null only between an Initialize*Options call with enable
        /// true and the matching call with enable false.
        /// </summary>
        private HudAnalysisDeviationToolCommonOptionsGroup
            hudAnalysisDeviationToolCommonOptionsGroup;
        private HudAnalysisDeviationToolPrimaryOptionsGroup
            hudAnalysisDeviationToolPrimaryOptionsGroup;
        private HudAnalysisDeviationToolExpendOptionsGroup
            hudAnalysisDeviationToolExpendOptionsGroup;
        /// <summary>
        /// Returns null while the primary group is not initialized.
        /// </summary>
        public DynamicToolOptionsPanelGroupBuilder HudPrimaryOptionGroup
        { get { return hudAnalysisDeviationToolPrimaryOptionsGroup; } }
        public DynamicToolOptionsPanelGroupBuilder HudExpendOptionGroup
        { get { return hudAnalysisDeviationToolExpendOptionsGroup; } }
        public string CommandName
        { get { return "AnalysisDeviation"; } }

        #region IHasExpandedHudViewModelInfo Members

        /// <summary>
        /// IsExpanded only stores the flag; the setter raises no notification, so a change of value
        /// has no side effect here.
        /// </summary>
        bool _isExpanded = false;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded == value)
                    return;
                _isExpanded = value;
            }
        }

        #endregion

        #region IHasHudViewModelInfo Members

        /// <summary>
        /// The tool reports no state text to the HUD.
        /// </summary>
        public string ToolState
        {
            get { return string.Empty; }
        }

        #endregion

        #region IHasToolHints Members

        /// <summary>
        /// Builds a new empty list on every read, so callers may change the result without
        /// affecting the tool.
        /// </summary>
        public IList<UICommand> GestureHints
        {
            get { return EmptyCollection<UICommand>.Default.ToList(); }
        }

        #endregion

        /// <summary>
        /// A call with enable false must follow one with enable true, because the disable branch
        /// dereferences the group field without a null check.
        /// </summary>
        public void InitializeExtendedOptions(
            IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                hudAnalysisDeviationToolCommonOptionsGroup =
                    new HudAnalysisDeviationToolCommonOptionsGroup(extended, this);
                // Enable input controls in this group.
                hudAnalysisDeviationToolCommonOptionsGroup.AddInputControls(extended);

                // Both sampling inputs share one handler, so a change to either the length or the
                // percentage goes through the same sampling update.
                hudAnalysisDeviationToolCommonOptionsGroup.HudSamplingLengthInput.ValueChanged +=
                    hudAnalysisDeviationToolCommonOptionsGroup.HudDeviationSampling_ValueChanged;
                hudAnalysisDeviationToolCommonOptionsGroup.HudSamplingPercentInput.ValueChanged +=
                    hudAnalysisDeviationToolCommonOptionsGroup.HudDeviationSampling_ValueChanged;
            }
            else
            {
                // Handlers are detached before Dispose so the disposed group no longer receives
                // value changes, then the field is cleared.
                hudAnalysisDeviationToolCommonOptionsGroup.HudSamplingLengthInput.ValueChanged -=
                    hudAnalysisDeviationToolCommonOptionsGroup.HudDeviationSampling_ValueChanged;
                hudAnalysisDeviationToolCommonOptionsGroup.HudSamplingPercentInput.ValueChanged -=
                    hudAnalysisDeviationToolCommonOptionsGroup.HudDeviationSampling_ValueChanged;

                hudAnalysisDeviationToolCommonOptionsGroup.Dispose();
                hudAnalysisDeviationToolCommonOptionsGroup = null;
            }
        }

        //Create the options group for the expanded options
        public void InitializeExpandedOptions(
            IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            // Reads the options field, so InitializeToolOptions must already have assigned options
            // when this runs with enable true.
            if (enable)
            {
                // The transition input starts at 0.5 whenever the expanded group is created.
                double defaultTransitionPercent = 0.5;
                hudAnalysisDeviationToolExpendOptionsGroup =
                    new HudAnalysisDeviationToolExpendOptionsGroup(expandedOptionsPanel, this);

                // Enable input controls in this group.
                hudAnalysisDeviationToolExpendOptionsGroup.AddInputControls(expandedOptionsPanel);

                // Inside deviation uses the default negative color and outside uses the default
                // positive color.
                hudAnalysisDeviationToolExpendOptionsGroup.HudInsideColor.Value = options.DeviationDefaultNegColor;
                hudAnalysisDeviationToolExpendOptionsGroup.HudOutsideColor.Value = options.DeviationDefaultPosColor;
                // The tolerance color default exists only on the options group used with the WPF
                // options; with the legacy panel the control keeps its own initial value.
                var deviationToolOptionsGroup =
                    options as AnalysisDeviationToolOptionsGroup;
                if (deviationToolOptionsGroup != null)
                    hudAnalysisDeviationToolExpendOptionsGroup.HudToleranceColor.Value =
                        deviationToolOptionsGroup.DefaultToleranceColorValue;
                hudAnalysisDeviationToolExpendOptionsGroup.HudTransitionPercentInput.Value = defaultTransitionPercent;

                // Handlers are attached after the defaults are assigned, so any change event
                // raised by those assignments reaches none of this group's handlers.
                hudAnalysisDeviationToolExpendOptionsGroup.HudInsideColor.ValueChanged +=
                    hudAnalysisDeviationToolExpendOptionsGroup.HudInsideColor_ValueChanged;
                hudAnalysisDeviationToolExpendOptionsGroup.HudOutsideColor.ValueChanged +=
                    hudAnalysisDeviationToolExpendOptionsGroup.HudOutsideColor_ValueChanged;
                hudAnalysisDeviationToolExpendOptionsGroup.HudToleranceColor.ValueChanged +=
                    hudAnalysisDeviationToolExpendOptionsGroup.HudToleranceColor_ValueChanged;

                hudAnalysisDeviationToolExpendOptionsGroup.HudTransitionPercentInput.ValueChanged +=
                    hudAnalysisDeviationToolExpendOptionsGroup.HudTransitionPercent_ValueChanged;
            }
            else
            {
                hudAnalysisDeviationToolExpendOptionsGroup.HudInsideColor.ValueChanged -=
                    hudAnalysisDeviationToolExpendOptionsGroup.HudInsideColor_ValueChanged;
                hudAnalysisDeviationToolExpendOptionsGroup.HudOutsideColor.ValueChanged -=
                    hudAnalysisDeviationToolExpendOptionsGroup.HudOutsideColor_ValueChanged;
                hudAnalysisDeviationToolExpendOptionsGroup.
                    HudToleranceColor.ValueChanged -=
                    hudAnalysisDeviationToolExpendOptionsGroup.HudToleranceColor_ValueChanged;
                hudAnalysisDeviationToolExpendOptionsGroup.
                    HudTransitionPercentInput.ValueChanged -=
                    hudAnalysisDeviationToolExpendOptionsGroup.HudTransitionPercent_ValueChanged;

                hudAnalysisDeviationToolExpendOptionsGroup.Dispose();
                hudAnalysisDeviationToolExpendOptionsGroup = null;
            }
        }

        /// <summary>
        /// Same create, fill and attach pattern as the other groups, with removal in the reverse
        /// branch; the disable branch again expects an earlier enable call.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            //Create the Primary options group(Must be exist)
            if (enable)
            {
                hudAnalysisDeviationToolPrimaryOptionsGroup =
                    new HudAnalysisDeviationToolPrimaryOptionsGroup(primaryOptionsPanel, this);
                // Enable input controls in this group.
                hudAnalysisDeviationToolPrimaryOptionsGroup.AddInputControls(primaryOptionsPanel);

                // The slider covers 0 up to the options group's slider resolution; the maximum and
                // the starting tolerance are set only when the options are the WPF options group.
                hudAnalysisDeviationToolPrimaryOptionsGroup.HudToleranceSlider.Minimum = 0;
                var deviationToolOptionsGroup =
                    DeviationToolOptions as AnalysisDeviationToolOptionsGroup;
                if (deviationToolOptionsGroup != null)
                {
                    hudAnalysisDeviationToolPrimaryOptionsGroup.HudToleranceSlider.Maximum =
                        deviationToolOptionsGroup.DefaultToleranceSliderResolution;
                    hudAnalysisDeviationToolPrimaryOptionsGroup.HudDeviationToleranceInput.SetValue(
                        deviationToolOptionsGroup.DefaultToleranceValue);
                }

                // The slider's ValueChanging and ValueChanged both go to the same handler, so the
                // tolerance follows the slider while it is dragged and again when it is released.
                hudAnalysisDeviationToolPrimaryOptionsGroup.
                    HudDeviationToleranceInput.ValueChanged +=
                    hudAnalysisDeviationToolPrimaryOptionsGroup.PrimaryOptions_ValueChanged;
                hudAnalysisDeviationToolPrimaryOptionsGroup.
                    HudToleranceSlider.ValueChanging +=
                    hudAnalysisDeviationToolPrimaryOptionsGroup.PrimarySlider_ValueChanged;
                hudAnalysisDeviationToolPrimaryOptionsGroup.
                    HudToleranceSlider.ValueChanged +=
                    hudAnalysisDeviationToolPrimaryOptionsGroup.PrimarySlider_ValueChanged;
            }
            else
            {
                hudAnalysisDeviationToolPrimaryOptionsGroup.
                    HudDeviationToleranceInput.ValueChanged -=
                    hudAnalysisDeviationToolPrimaryOptionsGroup.PrimaryOptions_ValueChanged;
                hudAnalysisDeviationToolPrimaryOptionsGroup.
                    HudToleranceSlider.ValueChanging -=
                    hudAnalysisDeviationToolPrimaryOptionsGroup.PrimarySlider_ValueChanged;
                hudAnalysisDeviationToolPrimaryOptionsGroup.
                    HudToleranceSlider.ValueChanged -=
                    hudAnalysisDeviationToolPrimaryOptionsGroup.PrimarySlider_ValueChanged;

                hudAnalysisDeviationToolPrimaryOptionsGroup.Dispose();
                hudAnalysisDeviationToolPrimaryOptionsGroup = null;
            }
        }
        #region IHasToolOptions Members
        /// <summary>
        /// Returns the same object as the private options field, including null before
        /// InitializeToolOptions runs or after a WPF options group is torn down.
        /// </summary>
        public IAnalysisDeviationOptions DeviationToolOptions
        {
            get { return options; }
        }
        /// <summary>
        /// Non-null only when the options come from the legacy panel; for the WPF options group the
        /// cast yields null.
        /// </summary>
        public UserControl OptionsPanel
        {
            get { return options as AnalysisToolsOptionsPanel; }
        }
        public string OptionsPanelName
        {
            get { return Properties.Resources.AnalysisToolsOptionsTitle; }
        }
        public event EventHandler PanelChanged;
        /// <summary>
        /// Copies the delegate to a local before the null check so a handler removed in between
        /// cannot cause a null call.
        /// </summary>
        protected virtual void OnPanelChanged()
        {
            var handler = PanelChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Chooses between a new WPF options group per tool and the single shared WinForms panel,
        /// which Update rebinds to this window and tool. On disable only the WPF group is disposed
        /// and cleared; the shared panel stays assigned.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                if (IncubatorOptions.UseWPFToolOptions)
                {
                    options =
                        new AnalysisDeviationToolOptionsGroup(
                            optionsPanel, this, this.Window);
                }
                else
                {
                    var panel = AnalysisToolsOptionsPanel.Instance;
                    panel.Update(this.Window, this);
                    options = panel;
                }
            }
            else
            {
                var deviationToolOptionsGroup =
                    options as AnalysisDeviationToolOptionsGroup;
                if (deviationToolOptionsGroup != null)
                {
                    deviationToolOptionsGroup.Dispose();
                    options = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Valid only while deviationData is set, which is from enabling the tool until it is
        /// disabled or an active-window change finds no table entry for this window.
        /// </summary>
        public IEvaluation Target
        {
            get { return this.deviationData.Target; }
        }

        /// <summary>
        /// Static, so every tool instance in every window reads and writes the same table; each
        /// enabled tool adds its own window's entry and removes it on disable.
        /// </summary>
        private static Dictionary<IInteractionWindow, AnalysisDeviationData> deviationDataTable = new Dictionary<IInteractionWindow, AnalysisDeviationData>();
        public bool TryGetAnalysisDeviationData(IInteractionWindow window, out AnalysisDeviationData data)
        {
            return deviationDataTable.TryGetValue(window, out data);
        }

        /// <summary>
        /// Supplies sampling settings, colors and flags to new deviation data and receives control
        /// updates after each recompute.
        /// </summary>
        private IAnalysisDeviationOptions options;

        /// <summary>
        /// The probe being measured under the cursor: FindTargetPoint fills it, and a click in
        /// probe mode moves it into probes and replaces it with a new one.
        /// </summary>
        private DeviationProbe activeProbe;

        /// <summary>
        /// Keys for pinned probes start at 1 and are reset to 1 whenever IsEnabled changes.
        /// </summary>
        private int nextPprobeId = 1;
        private Mode mode;
        /// <summary>
        /// Holds the objects that currently fill the source and target roles; IsValid checks it to
        /// reject an object that is already chosen.
        /// </summary>
        private Dictionary<IEvaluation, SelectionPoint> selection = new Dictionary<IEvaluation, SelectionPoint>();

        /// <summary>
        /// True only after FindTargetPoint has measured a distance for the current cursor hit;
        /// MouseMove sets it to false on every move in probe mode.
        /// </summary>
        private bool probeReady = false;
        private SelectionHit probeHit;
        /// <summary>
        /// Holds the hit on the source in the source's master or mesh-local space until
        /// FindTargetPoint maps it, together with the target point, into world space.
        /// </summary>
        private Point3D probeSrcPoint;
        private Point3D probeTgtPoint;
        /// <summary>
        /// Starts as the surface normal at the hit and is replaced by the source-to-target
        /// direction once a nonzero distance is measured.
        /// </summary>
        private Direction probeDir;
        private double probeDistance;

        /// <summary>
        /// Key of the pinned probe under the cursor, or -1 when there is none.
        /// </summary>
        private int hotProbe = -1;

        private Dictionary<int, DeviationProbe> probes = new Dictionary<int, DeviationProbe>();

        /// <summary>
        /// Refilled with the two guide commands every time IsEnabled changes and handed to the
        /// guide dialog.
        /// </summary>
        private readonly ICollection<UICommand> toolGuideCommands = new List<UICommand>();
        private AnalysisDeviationData deviationData;
        private AnalysisDeviationToolHandler handler;

        /// <summary>
        /// The handler is created once per tool and is attached or detached each time IsEnabled
        /// changes.
        /// </summary>
        public AnalysisDeviationTool(IInteractionWindow window)
            : base(window)
        {
            handler = new AnalysisDeviationToolHandler(window, this);
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                // Setting the current value again does nothing, so subscriptions and table entries
                // are never doubled.
                if (value == IsEnabled)
                    return;

                // Mode and probe state are reset on both enable and disable, so a re-enabled tool
                // starts in select mode with probe keys from 1.
                mode = Mode.Select;
                nextPprobeId = 1;
                probeReady = false;
                probeHit = null;

                toolGuideCommands.Clear();
                // The value flag decides whether the guide command handlers are attached or
                // detached, and the commands are collected into toolGuideCommands.
                UICommandHelper.SetCommandHandlers("ToolGuideAnalysisDeviationSelect",
                    ExecuteGuideSelect, UpdateGuideSelect, value, this.toolGuideCommands);
                UICommandHelper.SetCommandHandlers("ToolGuideAnalysisDeviationProbe",
                    ExecuteGuideProbe, UpdateGuideProbe, value, this.toolGuideCommands);

                // The base state is switched before the handler is enabled or disabled.
                base.IsEnabled = value;
                this.EnableHandler(handler, value);

                var window = this.Window;

                if (value)
                {
                    // Registers this tool as a selection post filter; the disable branch pops it
                    // again as its last step.
                    window.PushSelectionPostFilter(this, true);

                    window.SelectionChanged += this.SelectionChanged;
                    window.HighlightChanged += this.HighlightChanged;
                    window.PreselectionHitListChanged +=
                        this.Window_PreselectionHitListChanged;
                    window.ActiveToolChanged += this.window_ActiveToolChanged;

                    InteractionWindow.ActiveWindowChanged +=
                        this.InteractionWindow_ActiveWindowChanged;

                    // Session updates, device loss and window events all drive the recompute and
                    // cleanup code further down.
                    Session.Current.Updated += this.SessionUpdated;
                    Device.DeviceLost += Device_DeviceLost;

                    // Reads every setting from options, so options must be non-null by the time
                    // the tool is enabled.
                    deviationData = new AnalysisDeviationData(
                        options.DeviationSamplingMode,
                        options.DeviationSamplingPercentage,
                        options.DeviationSamplingLength,
                        options.DeviationTolerance,
                        options.DeviationDefaultNegColor,
                        options.DeviationDefaultPosColor,
                        options.DeviationEqlColor,
                        options.ShowSamplingPoints,
                        options.ShowTarget,
                        options.TransparentTarget);

                    // Dictionary.Add throws if this window already has an entry, so an entry must
                    // be removed by disabling before the tool is enabled again for the same
                    // window.
                    deviationDataTable.Add(window, this.deviationData);

                    // Builds the deviation from whatever is already selected in the window, then
                    // resets the tolerance color to its default.
                    this.UpdateDeviation();
                    this.DefaultToleranceColor();
                }
                else
                {
                    // The table is read back into the field because an active-window change may
                    // have replaced deviationData; the source and target get their normal
                    // selection drawing and appearance back before the data is disposed.
                    if (deviationDataTable.TryGetValue(window, out this.deviationData))
                    {
                        deviationDataTable.Remove(window);
                        if (deviationData.Source != null)
                        {
                            window.SetSkipDrawSelection(
                                deviationData.Source, false);
                            this.SetInvisible(deviationData.Source, false);
                        }
                        if (deviationData.Target != null)
                        {
                            window.SetSkipDrawSelection(
                                deviationData.Target, false);
                            UpdateTargetAppearance(deviationData.Target,
                                true, false);
                        }
                        deviationData.Dispose();
                        deviationData = null;
                    }
                    // Event unsubscriptions mirror the enable branch one for one so a disabled
                    // tool receives no more callbacks.
                    selection.Clear();

                    window.SelectionChanged -= this.SelectionChanged;
                    window.HighlightChanged -= this.HighlightChanged;
                    window.PreselectionHitListChanged -=
                        this.Window_PreselectionHitListChanged;
                    window.ActiveToolChanged -= this.window_ActiveToolChanged;

                    InteractionWindow.ActiveWindowChanged -=
                        this.InteractionWindow_ActiveWindowChanged;

                    Session.Current.Updated -= SessionUpdated;
                    Device.DeviceLost -= Device_DeviceLost;

                    window.PopSelectionPostFilter(this, true);
                }
            }
        }

        /// <summary>
        /// Applies the default tolerance color to the options and to the expanded HUD color
        /// control; nothing changes unless the options are the WPF options group.
        /// </summary>
        private void DefaultToleranceColor()
        {
            var deviationToolOptionsGroup =
                options as AnalysisDeviationToolOptionsGroup;
            if (deviationToolOptionsGroup == null)
                return;

            deviationToolOptionsGroup.DeviationEqlColor =
                deviationToolOptionsGroup.DefaultToleranceColorValue;
            var analysisDeviationToolExpendOptionsGroup =
                HudExpendOptionGroup as HudAnalysisDeviationToolExpendOptionsGroup;
            if (analysisDeviationToolExpendOptionsGroup != null)
                analysisDeviationToolExpendOptionsGroup.HudToleranceColor.Value =
                    deviationToolOptionsGroup.DefaultToleranceColorValue;
        }

        /// <summary>
        /// Runs through the whole static table, so graphics are dropped for every window's
        /// deviation data, not only this window's.
        /// </summary>
        private void Device_DeviceLost(DeviceResetType resetType)
        {
            foreach (var item in deviationDataTable)
                item.Value.DisposeGraphics();
        }

        /// <summary>
        /// Reapplies the target appearance and hides the source only when this window is active,
        /// its active tool is a deviation tool and this window's data is not empty.
        /// </summary>
        private void window_ActiveToolChanged(object sender, ToolChangedEventArgs e)
        {
            var window = this.Window;
            if (window == InteractionWindow.ActiveWindow
                && window.ActiveTool is AnalysisDeviationTool
                && deviationData != null
                && !deviationData.IsEmpty)
            {
                UpdateTargetAppearance(deviationData.Target,
                    deviationData.ShowTarget, deviationData.TransparentTarget);
                if (deviationData.Source != null)
                    SetInvisible(deviationData.Source, true);
            }
        }

        /// <summary>
        /// Rebinds deviationData to this window's table entry, or to null when none exists, and
        /// refreshes the option controls only when this window is the active one.
        /// </summary>
        private void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            deviationData = null;
            var window = this.Window;
            if (window != null)
            {
                deviationDataTable.TryGetValue(window, out deviationData);
                if (window == InteractionWindow.ActiveWindow)
                    options.UpdateDeviationControls(this.deviationData);
                if (deviationData != null)
                {
                    if (deviationData.Target != null)
                        UpdateTargetAppearance(deviationData.Target,
                            deviationData.ShowTarget, deviationData.TransparentTarget);
                    if (deviationData.Source != null)
                        SetInvisible(deviationData.Source, true);
                }
            }

            // Also purges entries of disposed windows; the keys are copied to an array first
            // because removing entries while enumerating a dictionary's keys throws.
            if (deviationDataTable.Count > 0)
            {
                IInteractionWindow[] windows =
                    new IInteractionWindow[deviationDataTable.Count];
                deviationDataTable.Keys.CopyTo(windows, 0);
                foreach (IInteractionWindow window1 in windows)
                    if (window1.IsDisposed)
                    {
                        deviationDataTable[window1].Dispose();
                        deviationDataTable.Remove(window1);
                    }
            }
        }

        /// <summary>
        /// Recomputes only when the master definition of the source or target has a different
        /// update state than the one recorded at the last computation. For example, an edit of the
        /// target body changes its state and triggers a recompute, while an update that touches
        /// other objects leaves both states equal and only reapplies the appearance.
        /// </summary>
        private void SessionUpdated(object sender, EventArgs eventArgs)
        {
            if (deviationData == null)
                return;

            if (deviationData.IsEmpty)
                return;

            // Skips dead source or target objects, since reading their master definitions below
            // needs living objects.
            if (!NominalHelper.IsAlive(deviationData.Target))
                return;

            if (!NominalHelper.IsAlive(deviationData.Source))
                return;

            var targetUpdateState = deviationData.Target.GetMaster().Definition.UpdateState;
            var sourceUpdateState = deviationData.Source.GetMaster().Definition.UpdateState;
            if (deviationData.TargetUpdateState != targetUpdateState
                || deviationData.SourceUpdateState != sourceUpdateState)
            {
                // The recorded states are cleared before the recompute and set to the new states
                // after the min and max controls are refreshed.
                deviationData.SourceUpdateState = ObjectId.Empty;
                deviationData.TargetUpdateState = ObjectId.Empty;
                this.UpdateDeviationData();
                // The min and max controls format their values with the units of the active
                // window.
                var units = Commands.SetUnitsCommand.GetUnits(
                    InteractionWindow.ActiveWindow);
                options.UpdateDeivationMinMaxControls(
                    this.deviationData, units);
                deviationData.SourceUpdateState = sourceUpdateState;
                deviationData.TargetUpdateState = targetUpdateState;
            }
            UpdateTargetAppearance(deviationData.Target,
                deviationData.ShowTarget, deviationData.TransparentTarget);
            if (deviationData.Source != null)
                SetInvisible(deviationData.Source, true);
        }

        /// <summary>
        /// When the source occurrence's path to its master starts at a view, the target is
        /// converted to model space and then mapped to its occurrence in the source's view;
        /// otherwise the target is returned unchanged.
        /// </summary>
        private IEvaluation GetNewTarget(IEvaluation source, IEvaluation target)
        {
            IEvaluation newTarget = target;
            var path = Occurrence.GetPathToMaster(source);
            if (path.Count > 0 && path[0] is IAbstractView)
            {
                var activeView = source.TryGetViewOfOccurrence(true);

                newTarget = target.ConvertToModelSpace();
                newTarget = activeView.GetOccurrence(newTarget);
            }
            return newTarget;
        }

        /// <summary>
        /// Computes with the source, the temporary body display, the view-mapped target and the
        /// signed sampling value from Length, and returns the result of Create.
        /// </summary>
        private bool CreateDeviationData()
        {
            var target = GetNewTarget(deviationData.Source, deviationData.Target);

            return deviationData.Create(deviationData.Source,
                deviationData.TmpBodyDisplay, target, Length,
                options.DeviationGraphics, null, false);
        }

        /// <summary>
        /// Recomputes with the current source and target. A false result from CreateDeviationData
        /// is thrown as an exception so that it and any real exception both end in the same reset
        /// and warning.
        /// </summary>
        internal void UpdateDeviationData()
        {
            if (deviationData != null && !deviationData.IsEmpty)
            {
                this.deviationData.Reset();
                this.UpdateSourceBodyDisplay();

                using (new SetWaitCursor(true))
                {
                    try
                    {
                        if (!CreateDeviationData())
                            throw new Exception(Properties.Resources.ComputeDeviationFailed);
                    }
                    catch (Exception ex)
                    {
                        this.ResetDeviation();
                        Session.Current.StatusQueue.ReportStatus(ex.Message, StatusMessageType.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// The sign encodes the sampling mode: a positive value is an absolute length, a negative
        /// value is a percentage, and 0 means no sampling. For example, Length mode with 2.5 gives
        /// 2.5, Percentage mode with 10 gives -10, and None gives 0.
        /// </summary>
        private double Length
        {
            get
            {
                var length = 0.0;
                if (options.DeviationSamplingMode == AnalysisDeviationSamplingMode.Length)
                    length = options.DeviationSamplingLength;
                else if (options.DeviationSamplingMode == AnalysisDeviationSamplingMode.Percentage)
                    length = -options.DeviationSamplingPercentage;
                return length;
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.Different; }
        }

        /// <summary>
        /// Accepts faces, non-lightweight bodies, mesh points and meshes, and rejects the object
        /// when it or its parent is already selected. It also maps the object against each selected
        /// item with GetNewTarget and rejects it when that counterpart or its parent is selected;
        /// for example, a face of an already selected body fails through the parent check.
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            INominalBody body = target as INominalBody;
            if (target is INominalFace || (body != null && !body.IsLightweight) || target is IMeshPoint
                || target is IMesh)
            {
                if (selection.ContainsKey(target)
                    || selection.ContainsKey(target.Parent))
                {
                    return false;
                }

                foreach (IEvaluation eval in selection.Keys)
                {
                    var newTarget = GetNewTarget(eval, target);
                    if (newTarget != target)
                    {
                        if (selection.ContainsKey(newTarget) || selection.ContainsKey(newTarget.Parent))
                            return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Exposes the latest cursor hit on the source, which is null while a pinned probe is under
        /// the cursor or nothing is hit.
        /// </summary>
        SelectionHit IAnalysisInteractionTool.SelectionHit
        {
            get { return this.probeHit; }
        }

        /// <summary>
        /// Works only in probe mode and returns true when the hot probe or the source hit changed,
        /// so the caller knows a redraw is needed.
        /// </summary>
        bool IAnalysisInteractionTool.MouseMove(IGraphics render, ICursorRay cursorRay)
        {
            #region Probe mode was not enabled
            if (this.mode != Mode.Probe)
                return false;
            #endregion

            bool changed = false;
            var newHotProbe = -1;

            probeReady = false;
            SelectionHit hit = null;
            // Nothing is probed until the deviation graphics are valid.
            if (this.deviationData != null && this.deviationData.IsGraphicsValid)
            {
                CursorRay masterRay = (CursorRay)cursorRay;
                if (this.probes.Count > 0)
                {
                    var probeLine = cursorRay.Ray;
                    var probeOrigin = probeLine.Origin;
                    var probeDir = probeLine.Direction;

                    // Among all pinned probes whose segments pass within 1.5 times the cursor hit
                    // radius, the one nearest the ray origin along the ray becomes hot.
                    var distanceBest = double.MaxValue;
                    var hitRadius = cursorRay.HitRadius * 1.5;
                    var pixelSize = ((GraphicsScene)render.OriginalScene).PixelSize;
                    foreach (var probeItem in this.probes)
                    {
                        var p0 = probeItem.Value.SourcePoint;
                        var p1 = probeItem.Value.TargetPoint;

                        // Lengthen the segment when it is too short to pick
                        if (Math.Abs(probeItem.Value.Distance) <= pixelSize * 35)
                        {
                            var offset = probeItem.Value.ProbeDir * (pixelSize * 16);
                            p0 -= offset;
                            p1 += offset;
                        }

                        Point3D hitPoint;
                        if (CurveHelper.SelectSegment(probeOrigin,
                            probeDir, hitRadius, p0, p1, out hitPoint))
                        {
                            // The ray parameter of the hit point serves as its depth, and the
                            // smallest one wins.
                            double curveParam = probeLine.ProjectPoint(hitPoint).Param;
                            if (distanceBest > curveParam)
                            {
                                distanceBest = curveParam;
                                newHotProbe = probeItem.Key;
                            }
                        }
                    }
                }

                if (hotProbe != newHotProbe)
                {
                    hotProbe = newHotProbe;
                    changed = true;
                }

                // While a pinned probe is hot, the source hit is dropped so hovering a pin does
                // not start a new measurement.
                if (hotProbe >= 0)
                {
                    this.probeHit = null;
                }
                else
                {
                    // The cursor ray is moved into the source's master space with the inverse
                    // occurrence transform before any test against the source.
                    var occ = this.deviationData.Source as ITransformOcc;
                    if (occ != null)
                        masterRay = occ.TransformFromMaster.Inverse * masterRay;

                    if (this.deviationData.Source is INominalBody)
                    {
                        INominalBody body = (INominalBody)this.deviationData.Source;
                        // The bounding box test rejects rays that miss the source display before
                        // the face search runs.
                        if (!masterRay.QuickReject(
                            this.deviationData.SourceDisplay.BoundingBox))
                        {
                            Point3D point;
                            double d;

                            var face = FindClosestFace(body, masterRay, occ,
                                this.Window, out point, out d);

                            if (face != null)
                            {
                                hit = new SelectionHit(
                                    body, point, d);

                                // The source point is stored in master space before the hit is
                                // moved into occurrence space, because FindTargetPoint expects
                                // master coordinates.
                                this.probeSrcPoint = hit.RefinedPoint;

                                if (occ != null)
                                {
                                    // The face is wrapped with the occurrence transform so its
                                    // normal is evaluated at the world-space hit point.
                                    hit = occ.TransformFromMaster * hit;
                                    face = new OblaLio.TransformedFace(
                                        face, occ.TransformFromMaster);
                                }

                                probeDir = face.Normal(hit.RefinedPoint);
                            }
                        }
                    }
                    else if (this.deviationData.Source is IMesh sourceMesh)
                    {
                        // Mesh source: the clip information applies the window's section only when
                        // the section is shown and the scene does not show the full body.
                        var meshRay = (CursorRay)cursorRay;
                        var window = this.Window;
                        var graphicsScene = (GraphicsScene)render.OriginalScene;
                        HitTestClipInfo clipInfo = GraphicsScene.GetHitTestClipInfo(window,
                            window.ShowSection && !graphicsScene.ShowFullBody, meshRay.Ray);

                        // matrix1 collects occurrence transform times mesh master transform and
                        // later carries the mesh normal into world space.
                        Matrix matrix1 = Matrix.Identity;
                        if (occ != null)
                        {
                            matrix1 = occ.TransformFromMaster;
                        }

                        // A non-identity mesh master transform is removed from the ray as well, so
                        // the intersection runs in mesh-local coordinates.
                        Matrix matrix2 = sourceMesh.MasterTransform;
                        if (!matrix2.IsIdentity)
                        {
                            masterRay =
                                sourceMesh.MasterTransform.Inverse * masterRay;
                            matrix1 *= matrix2;
                        }

                        MeshHitInfoInternal result;
                        if (deviationData.SourceDisplay.TryGetMeshIntersection(
                            masterRay.Ray, masterRay.HitRadius, clipInfo, matrix1, false,
                            false, out result))
                        {
                            // Here probeSrcPoint stays in mesh-local coordinates while the hit is
                            // built in master and then occurrence space.
                            this.probeDir = matrix1 * result.N0;
                            this.probeSrcPoint = result.HitPoint;

                            hit = new SelectionHit(
                                sourceMesh,
                                matrix2 * result.HitPoint, matrix2 * result.Distance);
                            if (occ != null)
                                hit = occ.TransformFromMaster * hit;
                        }
                    }

                    // FindTargetPoint runs only when the hit object changed and is non-null; a
                    // null hit still counts as a change.
                    if (this.probeHit != hit)
                    {
                        this.probeHit = hit;
                        if (this.probeHit != null)
                            FindTargetPoint();
                        changed = true;
                    }
                }
            }

            return changed;
        }

        /// <summary>
        /// Searches the master body's geometry along the ray and keeps the face hit with the
        /// smallest ray parameter. Without any accepted face hit it returns null with d at
        /// double.MaxValue and point at the origin.
        /// </summary>
        private static Modeler.IFace FindClosestFace(INominalBody nomBody,
            CursorRay masterRay, ITransformOcc occ, IInteractionWindow win,
            out Point3D point, out double d)
        {
            Modeler.IFace face = null;
            d = double.MaxValue;
            point = Point3D.Origin;
            var probeLine = masterRay.Ray;
            nomBody = nomBody.GetMaster<INominalBody>();

            var isWindowClipped = win.IsClipViewSet;
            var isSphere = false;
            IFrame frame = null;
            var clipRadius = .0;
            var clipCenter = Point3D.Origin;
            var clipBox = default(ClipBox);
            // A clipped window clips either with a sphere of the clip radius around the clip
            // frame's origin or with a box built from the clip frame and radius.
            if (isWindowClipped)
            {
                clipRadius = win.ClipViewRadius;
                if (win.ClipViewShape == ClipViewShape.Sphere)
                    isSphere = true;
                else
                    clipBox = new ClipBox(win.ClipViewFrame, clipRadius);
                frame = win.ClipViewFrame;
                clipCenter = frame.Origin;
            }

            foreach (var item in ((IBodyWithFacesInternal)nomBody.Form.Body)
                .SelectGeometry(probeLine, null, masterRay.HitRadius, false))
            {
                var pointParam = probeLine.ProjectPoint(item.Point);
                var pickedFace = item.Target as Modeler.IFace;
                if (pickedFace != null)
                {
                    if (isWindowClipped)
                    {
                        // For the clip test the hit is projected onto the face's surface when
                        // possible and moved into world space, because the clip shape is given in
                        // world coordinates.
                        var clickedPoint = item.Point;
                        var surfaceEval =
                            pickedFace.ProjectPointToSurface(clickedPoint);
                        if (surfaceEval != null)
                            clickedPoint = surfaceEval.Point;
                        if (occ != null)
                            clickedPoint = occ.TransformFromMaster * clickedPoint;
                        // Hits outside the clip sphere or box are skipped so faces hidden by the
                        // clip view cannot be probed.
                        if (isSphere && (clickedPoint - clipCenter).Magnitude > clipRadius)
                            continue;
                        if (!isSphere && !clipBox.IsInside(clickedPoint))
                            continue;
                    }

                    if (d > pointParam.Param)
                    {
                        point = item.Point;
                        d = pointParam.Param;
                        face = pickedFace;
                    }
                }
            }

            return face;
        }

        /// <summary>
        /// m maps the source's local coordinates into the target's: m equals the inverse target
        /// mesh transform times the inverse target occurrence transform times the source occurrence
        /// transform times the source mesh transform, with each factor present only when it
        /// applies. The distance is measured in target space, and the found point is mapped back
        /// and then both points are moved into world space.
        /// </summary>
        private void FindTargetPoint()
        {
            Matrix m = Matrix.Identity;
            IMesh mesh = this.deviationData.Source as IMesh;
            if (mesh != null)
                m = mesh.MasterTransform;
            ITransformOcc occ = this.deviationData.Source as ITransformOcc;
            if (occ != null)
                m = occ.TransformFromMaster * m;

            ITransformOcc targetOcc = this.deviationData.Target as ITransformOcc;
            if (targetOcc != null)
                m = targetOcc.TransformFromMaster.Inverse * m;
            IMesh targetMesh = this.deviationData.Target as IMesh;
            if (targetMesh != null && !targetMesh.MasterTransform.IsIdentity)
                m = targetMesh.MasterTransform.Inverse * m;


            // Both distance APIs work on batches, so the single point is passed as a one-element
            // array.
            var sourcePoint = new[] { m * this.probeSrcPoint };
            probeDistance = 0;
            probeTgtPoint = Point3D.Origin;

            INominalBody targetBody = this.deviationData.Target as INominalBody;
            if (targetBody != null)
            {
                IList<double> distances;
                IList<Point3D> targetPoints;

                // probeReady holds the PointDistance result and the first distance and point are
                // read only when it succeeded.
                probeReady = targetBody.Form.Body.PointDistance(
                    sourcePoint, 1, out distances, out targetPoints);
                if (probeReady)
                {
                    probeDistance = distances[0];
                    probeTgtPoint = targetPoints[0];
                }
            }
            else if (targetMesh != null)
            {
                // A target mesh without a connected mesh leaves probeReady false, so no probe is
                // shown for it.
                var connectedMesh = ((BodyDisplay)GraphicsSceneContext.GetMeshDisplay(targetMesh)).ConnectedMesh;
                if (connectedMesh != null)
                {
                    var targetPoint = new[] { Point3D.Origin };
                    var targetDistance = new[] { 0.0 };

                    probeReady = connectedMesh.ComputeClosestPointsWithSignedDistances(
                        sourcePoint, ref targetPoint, ref targetDistance);
                    if (probeReady)
                    {
                        probeDistance = targetDistance[0];
                        probeTgtPoint = targetPoint[0];
                    }
                }
            }


            if (probeReady)
            {
                // Maps the target point back into the source's local space before both points go
                // to world space with the source transforms alone.
                probeTgtPoint = m.Inverse * probeTgtPoint;

                m = Matrix.Identity;
                if (mesh != null)
                    m = mesh.MasterTransform;
                if (occ != null)
                    m = occ.TransformFromMaster * m;

                probeSrcPoint = m * probeSrcPoint;
                probeTgtPoint = m * probeTgtPoint;

                // When the distance is within length accuracy, the points coincide and the surface
                // normal stays as the probe direction.
                if (Math.Abs(probeDistance) > Accuracy.LengthAccuracy)
                    probeDir = (probeTgtPoint - probeSrcPoint).Direction;

                var format = new Numeric.Length.FormatOptions(true,
                    Numeric.Length.FormatOptions.Default.ForceSpaceFractionSeparator,
                    true, null, true);

                // The signed distance is formatted in the default units and becomes the probe's
                // label.
                var gapString = Numeric.Length.Format(probeDistance,
                    Numeric.Units.Default, format, false, true, null, true, true, false);

                this.activeProbe.SourcePoint = this.probeSrcPoint;
                this.activeProbe.TargetPoint = this.probeTgtPoint;
                this.activeProbe.Distance = this.probeDistance;
                this.activeProbe.ProbeDir = this.probeDir;
                this.activeProbe.Text = gapString;
            }
        }

        /// <summary>
        /// Draws the deviation map only while its graphics are valid and always reports that it
        /// rendered.
        /// </summary>
        bool IRenderAnalysisTool.Render(GraphicsScene scene,
            IAbstractView view, double pixelSize, bool highLight)
        {
            if (this.deviationData != null
                && this.deviationData.IsGraphicsValid)
            {
                scene.DrawMeshToSolidDeviation(
                    this.deviationData, view);
            }

            return true;
        }

        bool IRenderAnalysisTool.IsRendered(IEvaluation eval)
        {
            return false;
        }

        /// <summary>
        /// Draws the active probe only when it is ready, together with every pinned probe, and
        /// passes the hot key so that probe is drawn highlighted.
        /// </summary>
        bool ICustomRenderAfterSelection.RenderAfterSelection(
            IGraphics render, double pixelSize, bool highLight)
        {
            if (this.probeReady || this.probes.Count > 0)
                ((GraphicsScene)render.OriginalScene).DrawDeviationProbe(
                    this.deviationData,
                    probeReady ? this.activeProbe : null,
                    hotProbe,
                    this.probes);

            return true;
        }

        /// <summary>
        /// A scene click uses the target of the current preselection point.
        /// </summary>
        internal void Click()
        {
            var selectionPoint = this.CurrentContext.PreselectionPoint;
            ProcessTreeOrSceneClick(selectionPoint.Target);
        }

        /// <summary>
        /// Clicking an already selected object in the tree first clears the context selection, then
        /// runs the same path as a scene click; the tree click is always reported as handled.
        /// </summary>
        public bool TreeClicked(IEvaluation obj)
        {
            if (selection.ContainsKey(obj))
                this.CurrentContext.SelectionPoints = EmptyCollection<SelectionPoint>.Default;
            ProcessTreeOrSceneClick(obj);
            return true;
        }

        /// <summary>
        /// In select mode a click adds or toggles objects; in probe mode it pins, removes or clears
        /// probes.
        /// </summary>
        internal void ProcessTreeOrSceneClick(IEvaluation sp)
        {
            switch (this.mode)
            {
                case Mode.Select:
                    if (sp != null)
                    {
                        // The clicked object is mapped into the source's view context first. When
                        // that mapped object is already selected it is removed, and if it is the
                        // clicked object itself the click only deselects it; when the mapped
                        // object differs, the clicked object is added after the removal.
                        IEvaluation target = sp;

                        if (deviationData.Source != null)
                            target = GetNewTarget(deviationData.Source, target);

                        if (selection.ContainsKey(target))
                        {
                            selection.Remove(target);
                            // If you clicked on the same thing, then all done
                            if (target == sp)
                                return;
                        }

                        // The context selection is replaced by the values of this dictionary.
                        selection[sp] = new SelectionPoint(sp);
                        this.CurrentContext.SelectionPoints = selection.Values;
                    }
                    else
                    {
                        // Empty area clicked - reset
                        this.CurrentContext.ClearSelection();
                    }
                    break;
                case Mode.Probe:
                    {
                        bool doUpdate = false;
                        // A ready probe is pinned under the next key; without Control the earlier
                        // pins are cleared first, so only Control-clicks build up several pins.
                        if (this.probeReady)
                        {
                            if (!ModifierKeyHelper.IsPressed(Keys.Control))
                                this.probes.Clear();

                            var key = nextPprobeId++;
                            this.probes.Add(key, this.activeProbe);

                            this.activeProbe = new DeviationProbe();
                            this.probeReady = false;
                            doUpdate = true;
                        }
                        else
                        {
                            // Probe keys start at 1, so a positive hotProbe is a pinned probe;
                            // Control-clicking it removes it, a plain click on it does nothing,
                            // and a click away from all pins clears them.
                            if (this.hotProbe > 0)
                            {
                                if (ModifierKeyHelper.IsPressed(Keys.Control))
                                {
                                    this.probes.Remove(this.hotProbe);
                                    this.hotProbe = -1;
                                    doUpdate = true;
                                }
                            }
                            else
                            {
                                if (this.probes.Count > 0)
                                {
                                    this.probes.Clear();
                                    doUpdate = true;
                                }
                            }
                        }

                        // Probe changes only need the scene re-rendered, not fully updated.
                        if (doUpdate)
                            this.Window.UpdateScenes(UpdateSceneType.Render, false, false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Outside select mode a cancel returns to select mode, drops the active and pinned probes
        /// and reports the cancel as handled.
        /// </summary>
        public override bool CancelInteraction()
        {
            bool rv = base.CancelInteraction();
            if (mode != Mode.Select)
            {
                mode = Mode.Select;

                if (this.probeReady || this.probes.Count > 0)
                {
                    this.probeReady = false;
                    this.probes.Clear();
                    this.Window.UpdateScenes(UpdateSceneType.Render, false, false);
                }
                rv = true;
            }
            return rv;
        }

        /// <summary>
        /// A new selection resets the swapped order, and the recompute is queued through the
        /// journal manager on the window's control instead of running inside the event.
        /// </summary>
        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            // reset reversed configuration
            this.deviationData.Reverse = false;
            IInteractionWindow window = sender as IInteractionWindow;
            if (window != null)
                JournalManager.Instance.JournalBeginInvoke(window.Control, new MethodInvoker(UpdateDeviation));
        }

        /// <summary>
        /// Keeps both source and target excluded from selection drawing whenever the highlight
        /// changes, but only while both roles are filled.
        /// </summary>
        private void HighlightChanged(object sender, EventArgs e)
        {
            IInteractionWindow window = sender as IInteractionWindow;
            if (window != null && this.deviationData.Target != null && this.deviationData.Source != null)
            {
                window.SetSkipDrawSelection(this.deviationData.Target, true);
                window.SetSkipDrawSelection(this.deviationData.Source, true);
            }
        }
        /// <summary>
        /// With reverse set, UpdateDeviation walks the selection backwards, so the second selected
        /// object becomes the source.
        /// </summary>
        public void SwapSourceTarget(IInteractionWindow window, bool reverse)
        {
            this.deviationData.Reverse = reverse;
            JournalManager.Instance.JournalBeginInvoke(window.Control, new MethodInvoker(UpdateDeviation));
        }

        /// <summary>
        /// Yields lazily; the reverse case copies the collection into an array first so it can be
        /// indexed from the end, and for example A, B is walked as B, A.
        /// </summary>
        private static IEnumerable<SelectionPoint> WalkSelection(ICollection<SelectionPoint> selection, bool reverse)
        {
            if (reverse)
            {
                SelectionPoint[] array = CollectionHelper.ToArray(selection);
                for (int i = array.Length - 1; i >= 0; i--)
                {
                    yield return array[i];
                }
            }
            else
            {
                foreach(var item in selection)
                    yield return item;
            }
        }

        /// <summary>
        /// Rebuilds the source and target roles from the window's current selection and recomputes.
        /// The old roles are saved first so that objects losing their role get their normal
        /// appearance back.
        /// </summary>
        public void UpdateDeviation()
        {
            IEvaluation tempTarget = deviationData.Target;
            IEvaluation tempSource = deviationData.Source;

            deviationData.Target = null;
            deviationData.Source = null;
            deviationData.SourceUpdateState = ObjectId.Empty;
            deviationData.TargetUpdateState = ObjectId.Empty;
            selection.Clear();
            var doUpdate = false;
            this.deviationData.Reset();
            if (this.CurrentContext.SelectionPoints.Count > 0)
            {
                // The first usable object becomes the source and each later one overwrites the
                // target, so with three usable selections the last one is the target; a face
                // contributes its parent body, and selections that are neither meshes, faces nor
                // bodies are skipped.
                foreach (SelectionPoint sp in WalkSelection(this.CurrentContext.SelectionPoints, deviationData.Reverse))
                {
                    if (sp.Target is IMesh)
                    {
                        if (deviationData.Source == null)
                            deviationData.Source = sp.Target;
                        else
                            deviationData.Target = sp.Target;
                    }
                    else
                    {
                        IEvaluation target = null;
                        INominalFace nominalFace = sp.Target as INominalFace;
                        if (nominalFace != null)
                            target = nominalFace.Parent;
                        else if (sp.Target is INominalBody)
                            target = sp.Target;

                        if (target != null)
                        {
                            if (deviationData.Source == null)
                                deviationData.Source = target;
                            else
                                deviationData.Target = target;
                        }
                    }
                }
            }

            // Ensure Mesh is the source not the target if it's the only mesh to ensure that the deviation will be computed (and not be freezed)
            if (deviationData.Source is INominalBody)
            {
                // When a body is the source and the target is a mesh whose display has no
                // connected mesh, the two are swapped so the mesh becomes the source. For example,
                // selecting body B then mesh M gives source M and target B when M has no connected
                // mesh.
                IMesh mesh = deviationData.Target as IMesh;
                if (mesh != null)
                {
                    var measDisplay = GraphicsSceneContext.GetMeshDisplay(mesh.GetMaster()) as BodyDisplay;
                    var connectedMesh = measDisplay.ConnectedMesh;
                    if (connectedMesh == null)
                    {
                        deviationData.Target = deviationData.Source;
                        deviationData.Source = mesh;
                    }
                }
            }

            IInteractionWindow window = this.Window;
            // Objects that lost a role get selection drawing and normal appearance back; a former
            // source is made visible again.
            if (tempTarget != deviationData.Target && tempTarget != null)
            {
                window.SetSkipDrawSelection(tempTarget, false);
                UpdateTargetAppearance(tempTarget, true, false);
            }

            if (tempSource != deviationData.Source && tempSource != null)
            {
                window.SetSkipDrawSelection(tempSource, false);
                this.SetInvisible(tempSource, false);
            }

            // The selection dictionary is rebuilt from the final roles so IsValid and clicks see
            // exactly the source and target.
            if (deviationData.Source != null)
                selection[deviationData.Source] = new SelectionPoint(deviationData.Source);
            if (deviationData.Target != null)
                selection[deviationData.Target] = new SelectionPoint(deviationData.Target);

            // With both roles filled, both are excluded from selection drawing, the source is
            // hidden and the target gets its configured appearance before computing.
            if (deviationData.Target != null && deviationData.Source != null)
            {
                window.SetSkipDrawSelection(deviationData.Target, true);
                window.SetSkipDrawSelection(deviationData.Source, true);
                UpdateTargetAppearance(deviationData.Target,
                    deviationData.ShowTarget, deviationData.TransparentTarget);

                if (deviationData.Source != null)
                    SetInvisible(deviationData.Source, true);

                this.UpdateSourceBodyDisplay();

                using (new SetWaitCursor(true))
                {
                    bool doDeviation;

                    try
                    {
                        // Exceptions are only traced here and handled like a false result.
                        doDeviation = CreateDeviationData();
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.Message);
                        doDeviation = false;
                    }

                    // A successful computation records both masters' update states for
                    // SessionUpdated and switches to probe mode; a failure clears the roles and
                    // reports a warning.
                    if (doDeviation)
                    {
                        deviationData.SourceUpdateState =
                            this.deviationData.Source.GetMaster().Definition.UpdateState;
                        deviationData.TargetUpdateState =
                            this.deviationData.Target.GetMaster().Definition.UpdateState;

                        mode = Mode.Probe;
                    }
                    else
                    {
                        ResetDeviation();
                        Session.Current.StatusQueue.ReportStatus(
                            Properties.Resources.ComputeDeviationFailed, StatusMessageType.Warning);
                    }
                    doUpdate = true;
                }
            }

            // Any role change drops all pinned probes and the hot probe, because they were
            // measured between the old objects.
            if (tempTarget != deviationData.Target ||
                tempSource != deviationData.Source)
            {
                hotProbe = -1;
                this.probes.Clear();
                doUpdate = true;
            }
            
            // The option controls are refreshed on every call, while the scene gets a full update
            // only when something was computed or a role changed.
            options.UpdateDeviationControls(this.deviationData);
            if (doUpdate == true)
            {
                window.UpdateScenes(UpdateSceneType.Full, false, false);
            }
        }

        /// <summary>
        /// Clears the computed data and both roles, restores the normal drawing and appearance of
        /// both objects, returns to select mode, drops the pins and empties the window's selection.
        /// </summary>
        private void ResetDeviation()
        {
            deviationData.Reset();

            IInteractionWindow window = this.Window;
            if (deviationData.Source != null)
            {
                window.SetSkipDrawSelection(deviationData.Source, false);
                this.SetInvisible(deviationData.Source, false);
                deviationData.Source = null;
            }
            if (deviationData.Target != null)
            {
                window.SetSkipDrawSelection(deviationData.Target, false);
                UpdateTargetAppearance(deviationData.Target, true, false);
                deviationData.Target = null;
            }

            this.mode = Mode.Select;
            this.probes.Clear();

            this.CurrentContext.SelectionPoints = EmptyCollection<SelectionPoint>.Default;
        }

        /// <summary>
        /// Builds a temporary display of the source body when a sampling mode is active, and takes
        /// the target's display from the scene context for a body or a mesh target.
        /// </summary>
        private void UpdateSourceBodyDisplay()
        {
            if (options.DeviationSamplingMode != AnalysisDeviationSamplingMode.None)
            {
                INominalBody body = deviationData.Source as INominalBody;
                if (body != null)
                    deviationData.TmpBodyDisplay = new BodyDisplayTmp(body.Form.Body);
            }

            INominalBody nominalBody = deviationData.Target as INominalBody;
            if (nominalBody != null)
                deviationData.TargetDisplay = GraphicsSceneContext.GetBodyDisplay(nominalBody);
            else
            {
                IMesh measuredMesh = deviationData.Target as IMesh;
                if (measuredMesh != null)
                    deviationData.TargetDisplay = GraphicsSceneContext.GetMeshDisplay(measuredMesh);
            }
        }

        #region Click interaction
        /// <summary>
        /// Replaces mesh-point and face hits in place with hits on their parent mesh or body,
        /// keeping the point and distance, so preselection always offers whole objects.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
                return;

            for (int i = 0; i < e.Hitlist.Count; ++i)
            {
                SelectionHit hit = e.Hitlist[i];
                IMeshPoint meshPoint = hit.TargetEvaluation as IMeshPoint;
                if (meshPoint != null)
                    e.Hitlist[i] = new SelectionHit(meshPoint.Parent, hit.ApproximatePoint, hit.DistanceAlong);
                INominalFace nominalFace = hit.TargetEvaluation as INominalFace;
                if (nominalFace != null)
                    e.Hitlist[i] = new SelectionHit(nominalFace.Parent, hit.ApproximatePoint, hit.DistanceAlong);
            }
        }
        #endregion

        #region Target Appearance Interaction
        /// <summary>
        /// Transparency is an overlay with hidden-line-removed fill; removing the overlay restores
        /// the normal look.
        /// </summary>
        public void SetTransparent(IEvaluation body, bool transparent)
        {
            if (transparent)
            {
                var appearance = new OverlayAppearance(FillStyle.HiddenLineRemoved);
                this.Window.SetOverlayAppearance(body, appearance, true);
            }
            else
                this.Window.RemoveOverlayAppearance(body, true);
        }

        /// <summary>
        /// Hiding uses an overlay built with null, null, false, the same overlay
        /// UpdateTargetAppearance uses for an invisible target.
        /// </summary>
        public void SetInvisible(IEvaluation body, bool invisible)
        {
            if (invisible)
            {
                var appearance = new OverlayAppearance(null, null, false);
                this.Window.SetOverlayAppearance(body, appearance, true);
            }
            else
                this.Window.RemoveOverlayAppearance(body, true);
        }

        /// <summary>
        /// Invisibility takes precedence over transparency; only a visible, non-transparent target
        /// has its overlay removed.
        /// </summary>
        public void UpdateTargetAppearance(IEvaluation body, bool visible, bool transparent)
        {
            if (!visible)
            {
                var appearance = new OverlayAppearance(null, null, false);
                this.Window.SetOverlayAppearance(body, appearance, true);
            }
            else if (transparent)
            {
                var appearance = new OverlayAppearance(
                    FillStyle.HiddenLineRemoved);
                this.Window.SetOverlayAppearance(body, appearance, true);
            }
            else
                this.Window.RemoveOverlayAppearance(body, true);
        }

        #endregion

        #region IHasToolHints Members

        /// <summary>
        /// The hint follows the roles: both set gives the probe or both-selected hint by mode, none
        /// set asks for a source, a body source asks for a mesh or body, and a mesh source asks for
        /// a target body.
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                if (deviationData.Source != null && deviationData.Target != null)
                {
                    if (this.mode == Mode.Probe)
                        return Properties.HintResources.DeviationPinProbe;
                    else
                        return Properties.HintResources.DeviationBothSelected;
                }
                else if (deviationData.Source == null && deviationData.Target == null)
                    return Properties.HintResources.DeviationSelectSourceBody;
                else if (deviationData.Source is INominalBody)
                    return Properties.HintResources.DeviationSelectMeshOrBody;
                else if (deviationData.Source is IMesh)
                    return Properties.HintResources.DeviationSelectTargetBody;

                return string.Empty;
            }
        }
        #endregion

        #region IToolGuide Members
        /// <summary>
        /// The buttons come from the commands collected when the tool was last enabled or disabled.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtons(this.toolGuideCommands);
        }

        public bool Locked => false;

        public event EventHandler Reset;
        /// <summary>
        /// Raises Reset with the sender set to this tool when any handler is attached.
        /// </summary>
        public void OnReset()
        {
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Select routes clicks to choosing source and target; Probe enables MouseMove's probing
        /// and routes clicks to the pins.
        /// </summary>
        enum Mode
        {
            Select,
            Probe,
            ClipVolume,
        }
        /// <summary>
        /// Guide commands act only while the tool is active and only need a re-render after the
        /// mode changes.
        /// </summary>
        public void ExecuteGuideSelect(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            this.mode = Mode.Select;
            this.Window.UpdateScenes(UpdateSceneType.Render, false, false);
        }
        private void UpdateGuideSelect(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            (sender as UICommand).Checked = this.mode == Mode.Select;
            (sender as UICommand).Enabled = true;
        }
        public void ExecuteGuideProbe(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            this.mode = Mode.Probe;
            this.Window.UpdateScenes(UpdateSceneType.Render, false, false);
        }
        /// <summary>
        /// The probe button stays enabled while in probe mode or once deviation data has been
        /// computed, and is checked only in probe mode.
        /// </summary>
        private void UpdateGuideProbe(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            bool checkTag = this.mode == Mode.Probe;
            (sender as UICommand).Checked = checkTag;
            (sender as UICommand).Enabled = checkTag || !this.deviationData.IsEmpty;
        }
        #endregion

    }
}
