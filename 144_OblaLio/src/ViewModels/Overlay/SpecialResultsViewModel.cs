/*
 * Holds the state behind the special-results overlay: four child bars, the tool guides, the
 * active-tool button and a tool-options panel whose visibility is driven by a pin flag, a flyout
 * and a timer. Bindable properties raise change notifications only when their value actually
 * changes. The phase command handlers read and write the shared FullEmbedding.SimulationPhase to
 * derive their enabled and checked state. On a view change the code re-subscribes to the active
 * window's tool options provider. Each tool switch first clears ActiveToolOptions on ToolChanging,
 * then loads the new options and refreshes the active-tool button on ToolChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using DevComponents.DotNetBar;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Timer = System.Timers.Timer;

namespace OblaLio.ViewModels.Overlay
{
    internal class SpecialResultsViewModel : OverlayBaseViewModel, ISpecialResultsViewModel
    {
        /// <summary>
        /// Runs once, before the type is first used, and registers the three phase commands by name
        /// with their display text and image key.
        /// </summary>
        static SpecialResultsViewModel()
        {
            UICommandHelper.CreateTemporaryCommand("RoadHouseSimPhase1", "Phase I", null, null, "GreenCircle");
            UICommandHelper.CreateTemporaryCommand("RoadHouseSimPhase2", "Phase II", null, null, "BlueSquare");
            UICommandHelper.CreateTemporaryCommand("RoadHouseSimPhase3", "Phase III", null, null, "BlackDiamond");
        }

        /// <summary>
        /// Turn on or off reference and guides in model graphics
        /// </summary>
        /// <param name="vis"></param>
        public void UpdateSrControlOverlays(bool vis)
        {
            // Sets the overlay, the global, main and panel bars, and the tool guides to the same
            // visibility; IsToolGuidesVisible then notifies bindings only if its value changed.
            Visible = vis;
            this.SpecialResultsGlobal.Visible = vis;
            this.SpecialResultsMain.Visible = vis;
            this.SpecialResultsPanel.Visible = vis;
            this.ToolGuides.Visible = vis;
            IsToolGuidesVisible = vis;
        }

        /// <summary>
        /// Enables or disables the ribbon minimize command and every ribbon tab that has no Group;
        /// tabs inside a group are left as they are.
        /// </summary>
        private void EnableRibbonTabs(bool on)
        {
            UICommand minClrCommand = UICommandManager.Instance.GetUICommand("RibbonMinimizeExpand");
            if (minClrCommand != null)
            {
                minClrCommand.Enabled = on;
            }
            foreach (object obj in MainForm.Instance.RibbonControl.Items)
            {
                RibbonTabItem item = obj as RibbonTabItem;
                if (item != null)
                {
                    if (item.Group == null)
                    {
                        if (item.Panel != null)
                        {
                            // The panel's Enabled state and the command's Enabled state are set
                            // separately because they govern different things: the control itself
                            // and the menu behaviour.
                            item.Panel.Enabled = on; // control become disabled
                        }
                        var command = UICommandManager.Instance.GetUICommand(item);
                        // GetUICommand(item) is compared against the EmptyCommand sentinel rather
                        // than null, so only tabs with a real command are touched.
                        if (command != UICommandCollection.EmptyCommand)
                        {
                            command.Enabled = on; // determines the menu behaviour
                        }
                    }
                }
            }
        }
     
        private void Phase1_Execute(object sender, UICommandEventArgs e)
        {
        }

        private void Phase1_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = FullEmbedding.SimulationPhase == FullEmbedding.SimulationPhaseType.Phase1;
            command.Checked = FullEmbedding.SimulationPhase == FullEmbedding.SimulationPhaseType.Phase1;
        }

        /// <summary>
        /// Moving to Phase2 also hides the control bars through the private setter, which notifies
        /// bindings if the value changes.
        /// </summary>
        private void Phase2_Execute(object sender, UICommandEventArgs e)
        {
            FullEmbedding.SimulationPhase = FullEmbedding.SimulationPhaseType.Phase2;
            this.AreControlBarsVisible = false;
        }

        /// <summary>
        /// Phase II stays enabled in every phase except Phase3, so going to Phase3 locks it; it is
        /// checked only in Phase2.
        /// </summary>
        private void Phase2_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = !(FullEmbedding.SimulationPhase == FullEmbedding.SimulationPhaseType.Phase3);
            command.Checked = FullEmbedding.SimulationPhase == FullEmbedding.SimulationPhaseType.Phase2;           
        }

        private void Phase3_Execute(object sender, UICommandEventArgs e)
        {
            FullEmbedding.SimulationPhase = FullEmbedding.SimulationPhaseType.Phase3;
        }

        /// <summary>
        /// Only the checked state is derived here; this handler leaves the command's Enabled state
        /// untouched.
        /// </summary>
        private void Phase3_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = FullEmbedding.SimulationPhase == FullEmbedding.SimulationPhaseType.Phase3;
        }

        public ISpecialResultsGlobalBarViewModel SpecialResultsGlobal { get; private set; }
        public ISpecialResultsMainToolBarViewModel SpecialResultsMain { get; private set; }
        public ISpecialResultsPanelBarViewModel SpecialResultsPanel { get; private set; }
        public ISrNewDesignHintViewModel SpecialResultsHint { get; private set; }
        public IRecentDocumentsViewModel SpecialResultsRecentDocument { get; private set; }
        public ICockpitViewModel Cockpit { get; private set; }
        public IToolGuidesViewModel ToolGuides { get; private set; }
        public ISpecialResultsWelcomeViewModel SpecialResultsWelcome { get; private set; }
        public ICommandViewModel ActiveToolCommand { get; private set; }
        public ISrLegendViewModel Legend { get; private set; }

        private string activeToolButtonText;
        private string activeToolButtonHint;
        /// <summary>
        /// Timer whose Elapsed handler collapses the tool options; StartMouseLeaveTimer and
        /// StopMouseLeaveTimer drive it, and Dispose releases it.
        /// </summary>
        private Timer toolOptionMouseLeaveTimer;
        private readonly WatchActiveTool watchTool;
        private readonly WatchActiveView watchView;
        private IOptionContainerViewModel displayOptionsContainer;
        /// <summary>
        /// True while the tool flyout is shown; while it is set, UpdateToolOptions neither reopens
        /// pinned options nor shows the option command.
        /// </summary>
        private bool toolFlyoutOpen = false;
        /// <summary>
        /// Provider of the window that was active when ViewChanged last found one; it is kept so
        /// that its event handlers can be detached on the next view change.
        /// </summary>
        private ToolOptionsProvider toolOptionsProvider;
        private ICommandViewModel _ActiveToolOptionsCommand;

        public ICommandViewModel ActiveToolOptionsCommand
        {
            get
            {
                return this._ActiveToolOptionsCommand;
            }
            set
            {
                if (this._ActiveToolOptionsCommand != value)
                {
                    this._ActiveToolOptionsCommand = value;
                    Notify("ActiveToolOptionsCommand");
                }
            }
        }
        private IToolOptionsViewModel _ActiveToolOptions;

        public IToolOptionsViewModel ActiveToolOptions
        {
            get
            {
                return this._ActiveToolOptions;
            }
            private set
            {
                if (this._ActiveToolOptions != value)
                {
                    _ActiveToolOptions = value;
                    Notify("ActiveToolOptions");
                }
            }
        }

        private ICommandViewModel _ExitActiveToolCommand;
        public ICommandViewModel ExitActiveToolCommand
        {
            get
            {
                return this._ExitActiveToolCommand;
            }
            set
            {
                if (this._ExitActiveToolCommand != value)
                {
                    this._ExitActiveToolCommand = value;
                    Notify("ExitActiveToolCommand");
                }
            }
        }


        bool _IsToolGuidesVisible;

        public bool IsToolGuidesVisible
        {
            get
            {
                return this._IsToolGuidesVisible;
            }
            private set
            {
                if (this._IsToolGuidesVisible != value)
                {
                    this._IsToolGuidesVisible = value;
                    Notify("IsToolGuidesVisible");
                }
            }
        }

        bool _IsToolOptionCommandVisible;

        public bool IsToolOptionCommandVisible
        {
            get
            {
                return this._IsToolOptionCommandVisible;
            }
            private set
            {
                if (this._IsToolOptionCommandVisible != value)
                {
                    this._IsToolOptionCommandVisible = value;
                    Notify("IsToolOptionCommandVisible");
                }
            }
        }

        private Thickness _PanelBarPadding;
        public Thickness PanelBarPadding
        {
            get
            {
                return this._PanelBarPadding;
            }
            private set
            {
                if (this._PanelBarPadding != value)
                {
                    this._PanelBarPadding = value;
                    Notify("PanelBarPadding");
                }
            }
        }

        /// <summary>
        /// The alignment is chosen by reference identity against the main form's containers. Solver
        /// options align left and deformation display options align right; any other value,
        /// including null, is centred. Because the alignment is set before the container is
        /// announced, its notification fires first.
        /// </summary>
        public IOptionContainerViewModel DisplayOptionsContainer
        {
            get
            {
                return this.displayOptionsContainer;
            }
            set
            {
                if (this.displayOptionsContainer != value)
                {
                    this.displayOptionsContainer = value;

                    if (this.displayOptionsContainer == MainForm.Instance.SpecialResults.SolverOptions)
                    {                       
                        DisplayOptionsContainerHorizontalAlignment = HorizontalAlignment.Left;
                    }
                    else if (this.displayOptionsContainer == MainForm.Instance.SpecialResults.DeforamtionDispOptions)
                    {
                        DisplayOptionsContainerHorizontalAlignment = HorizontalAlignment.Right;
                    }
                    else
                    {
                        DisplayOptionsContainerHorizontalAlignment = HorizontalAlignment.Center;
                    }

                    Notify("DisplayOptionsContainer");
                }
            }
        }

        private HorizontalAlignment displayOptionsContainerHorizontalAlignment;

        public HorizontalAlignment DisplayOptionsContainerHorizontalAlignment
        {
            get
            {
                return this.displayOptionsContainerHorizontalAlignment;
            }
            set
            {
                if (this.displayOptionsContainerHorizontalAlignment != value)
                {
                    this.displayOptionsContainerHorizontalAlignment = value;
                    Notify("DisplayOptionsContainerHorizontalAlignment");
                }
            }
        }

        private bool _IsCockpitVisible;

        public bool IsCockpitVisible
        {
            get
            {
                return this._IsCockpitVisible;
            }
            private set
            {
                if (this._IsCockpitVisible != value)
                {
                    this._IsCockpitVisible = value;
                    Notify("IsCockpitVisible");
                }
            }
        }

        private bool _ShowArc;
        public bool ShowArc
        {
            get
            {
                return this._ShowArc;
            }
            set
            {
                if (this._ShowArc != value)
                {
                    this._ShowArc = value;
                    Notify("ShowArc");
                }
            }
        }

        private bool _ShowVcc;
        public bool ShowVcc
        {
            get
            {
                return this._ShowVcc;
            }
            set
            {
                if (this._ShowVcc != value)
                {
                    this._ShowVcc = value;
                    Notify("ShowVcc");
                }
            }
        }

        private bool _AreControlBarsVisible;

        public bool AreControlBarsVisible
        {
            get
            {
                return this._AreControlBarsVisible;
            }
            private set
            {
                if (this._AreControlBarsVisible != value)
                {
                    this._AreControlBarsVisible = value;
                    Notify("AreControlBarsVisible");
                }
            }
        }

        /// <summary>
        /// Command view models for the phase buttons.
        /// </summary>
        public ObservableCollection<ICommandViewModel> Phases { get; private set; }

        private bool _IsToolOptionsVisible;
        /// <summary>
        /// The getter combines the stored flag with ActiveToolOptionsEmpty, so setting true while
        /// no visible group exists still reads false. The setter compares against the stored flag
        /// only, so a change in emptiness alone raises no notification.
        /// </summary>
        public bool IsToolOptionsVisible
        {
            get { return _IsToolOptionsVisible && !ActiveToolOptionsEmpty;  }
            set
            {
                if (_IsToolOptionsVisible != value)
                {
                    _IsToolOptionsVisible = value;
                    Notify("IsToolOptionsVisible");
                }
            }
        }

        bool _IsToolOptionsPinned;

        /// <summary>
        /// Unlike the other flags, this one raises no notification; the option command's Checked
        /// state is recomputed from it in ActiveToolOptionCommand_Update.
        /// </summary>
        public bool IsToolOptionsPinned
        {
            get
            {
                return _IsToolOptionsPinned;
            }
            set
            {
                if (_IsToolOptionsPinned != value)
                {
                    _IsToolOptionsPinned = value;
                }
            }
        }

        /// <summary>
        /// Empty means no options, no group list, or no visible group; for example, two groups that
        /// are both hidden count as empty.
        /// </summary>
        private bool ActiveToolOptionsEmpty
        {
            get
            {
                return ActiveToolOptions == null || ActiveToolOptions.Groups == null ||
                    !ActiveToolOptions.Groups.Any(g => g.Visible);
            }
        }

        /// <summary>
        /// Recomputes the active-tool button's text, hint and image from the active window's tool.
        /// If no window or no button command exists, it does nothing.
        /// </summary>
        private void UpdateActiveToolButtonImageAndHint()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            UICommand uiCommand = UICommandManager.Instance.GetUICommand("SrActiveToolImage");
            if (uiCommand == null)
                return;

            // All three image slots are cleared first so an image from the previous tool cannot
            // survive alongside the new one.
            uiCommand.Checked = true;
            uiCommand.ImageResource = null;
            uiCommand.ToolkitImageResource = null;
            uiCommand.Image = null;

            IHasHudViewModelInfo currentTool = window.ActiveTool as IHasHudViewModelInfo;
            // Tools that don't expose IHasHudViewModelInfo get the generic image together with the
            // stored text and hint.
            if (currentTool == null)
            {
                uiCommand.ImageResource = "SrGenericActiveTool";
                uiCommand.Text = activeToolButtonText;
                uiCommand.Hint = activeToolButtonHint;
                return;
            }

            UICommand activeToolUICommand = UICommandManager.Instance.GetUICommand(currentTool.CommandName);
            // If the tool's command isn't found, the button keeps its cleared images and its
            // previous text.
            if (activeToolUICommand == null)
                return;

            // The label resource is prefixed to the tool command's text. For the image, the first
            // available source wins: the toolkit resource, then the named resource, then the large
            // image, then the small image, then the generic fallback.
            uiCommand.Text = Resources.SrActiveToolLabel + activeToolUICommand.Text;
            uiCommand.Hint = activeToolUICommand.Hint;
            object img = activeToolUICommand.ToolkitImageResource;
            string imgResource = activeToolUICommand.ImageResource;
            System.Drawing.Image image = activeToolUICommand.LargeImage ?? activeToolUICommand.Image;
            if(img != null)
            {
                uiCommand.ToolkitImageResource = img;
            }
            else if (!string.IsNullOrEmpty(imgResource))
            {
                uiCommand.ImageResource = imgResource;
            }
            else if (image != null)
            {
                uiCommand.Image = image;
                ActiveToolCommand.Update();
            }
            else
            {
                uiCommand.ImageResource = "SrGenericActiveTool";
            }
        }

        /// <summary>
        /// Visibility and enable of active tool command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SrExitToSelect_Update(object sender, EventArgs e)
        {
            // The exit command is shown only when the active tool isn't a SelectionTool, the
            // welcome view is hidden and the main toolbar is visible; with no active window its
            // visibility is left unchanged.
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            UICommand ac = (UICommand)sender;
            ac.Visible = !(window.ActiveTool is SelectionTool) && !SpecialResultsWelcome.Visible && SpecialResultsMain.Visible;
        }

        /// <summary>
        /// Toggles the panel: when it is both visible and pinned it is hidden and unpinned.
        /// Otherwise it is shown if hidden and then pinned, so a panel visible but unpinned stays
        /// open and becomes pinned. Pinning happens even when ShowSrToolOptions refuses to show
        /// empty options.
        /// </summary>
        private void ActiveToolOptionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (IsToolOptionsVisible && IsToolOptionsPinned)
            {
                ShowSrToolOptions(false);
                IsToolOptionsPinned = false;
            }
            else
            {
                if (!IsToolOptionsVisible)
                    ShowSrToolOptions(true);
                if (!IsToolOptionsPinned)
                    IsToolOptionsPinned = true;
            }
        }

        /// <summary>
        /// Cockpit command update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActiveToolOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;

            // The panel is hidden first so that the Checked value computed below already reflects
            // an empty panel.
            HideOptionsPanelIfEmpty();

            // The command is visible and enabled together, and both depend on the options having
            // at least one visible group.
            uiCommand.Visible = uiCommand.Enabled = !ActiveToolOptionsEmpty;
            uiCommand.Checked = IsToolOptionsVisible && IsToolOptionsPinned;
        }

        /// <summary>
        /// The visibility and pin state are reset when no last active windows remain or when the
        /// removed window is the last entry of that list.
        /// </summary>
        private void GraphicsWindow_WindowRemoved(object sender, SubjectEventArgs<GraphicsWindow> e)
        {
            var iwindows = InteractionWindow.GetLastActiveWindows();
            if (iwindows == null || !iwindows.Any() || e.Subject == iwindows.Last())
            {
                IsToolOptionsVisible = false;
                IsToolOptionsPinned = false;
            }
        }
        /// <summary>
        /// With no active window the handler returns early and the old provider subscription stays
        /// in place.
        /// </summary>
        void ViewChanged(object sender, ValueChangedEventArgs<OblaLio.UserInterface.GraphicsScene> e)
        {
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            // The handlers are detached from the old provider before the new one is fetched;
            // without this, tool events from the previous window would keep updating this view
            // model.
            if (toolOptionsProvider != null)
            {
                toolOptionsProvider.ToolChanging -= Provider_ToolChanging;
                toolOptionsProvider.ToolChanged -= Provider_ToolChanged;
            }
            // A provider that isn't a ToolOptionsProvider yields null, and no events are
            // subscribed until the next view change.
            toolOptionsProvider = ToolContext.Instance.GetProvider(window) as ToolOptionsProvider;
            if (toolOptionsProvider != null)
            {
                toolOptionsProvider.ToolChanging += Provider_ToolChanging;
                toolOptionsProvider.ToolChanged += Provider_ToolChanged;
            }
        }

        /// <summary>
        /// The new options are loaded before the button is refreshed.
        /// </summary>
        void Provider_ToolChanged(object sender, EventArgs e)
        {
            UpdateToolOptions();
            UpdateActiveToolButtonImageAndHint();
        }

        /// <summary>
        /// Clearing the options here makes IsToolOptionsVisible read false until ToolChanged
        /// supplies the new tool's options.
        /// </summary>
        void Provider_ToolChanging(object sender, EventArgs e)
        {
            ActiveToolOptions = null;
        }

        /// <summary>
        /// The cockpit shows only when the incubator option is on and the new tool isn't a
        /// SelectionTool.
        /// </summary>
        private void ToolChanged(object sender, ToolChangedEventArgs args)
        {
            IsCockpitVisible = IncubatorOptions.ShowSrCockpitControl && !(args.NewValue is SelectionTool);
        }

        /// <summary>
        /// Pinned options reopen after a tool change only while the flyout is closed, and the
        /// option command stays hidden while the flyout is open.
        /// </summary>
        private void UpdateToolOptions()
        {
            if (toolOptionsProvider == null)
            { // happens with empty views in views window
                return;
            }
            ActiveToolOptions = toolOptionsProvider.ViewModel;

            if (IsToolOptionsPinned && !toolFlyoutOpen)
                 ShowSrToolOptions(true);

            IsToolOptionCommandVisible = !toolFlyoutOpen;
        }

        /// <summary>
        /// Collapse/Expand tool options 
        /// </summary>
        /// <param name="show"></param>
        public void ShowSrToolOptions(bool show)
        {
            // The flag changes only when a visible group exists, so ShowSrToolOptions(false) on
            // empty options is a no-op as well; HideOptionsPanelIfEmpty covers that case by
            // writing the flag directly.
            if (ActiveToolOptions != null && ActiveToolOptions.Groups != null && ActiveToolOptions.Groups.Any(g => g.Visible))
                IsToolOptionsVisible = show;
        }

        void HideOptionsPanelIfEmpty()
        {
            if (!ActiveToolOptionsEmpty)
                return;
            IsToolOptionsVisible = false;
        }

        /// <summary>
        /// Opening the flyout hides the options and the option command and records that the flyout
        /// is open. Closing it restores the options if they are pinned and shows the command again.
        /// </summary>
        void OnFlyoutVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            if ((bool)args.NewValue)
            {
                ShowSrToolOptions(false);
                IsToolOptionCommandVisible = false;
                toolFlyoutOpen = true;
            }
            else
            {
                if (IsToolOptionsPinned)
                    ShowSrToolOptions(true);
                IsToolOptionCommandVisible = true;
                toolFlyoutOpen = false;
            }
        }

        /// <summary>
        /// Does nothing when no timer exists.
        /// </summary>
        public void StopMouseLeaveTimer()
        {
            if (toolOptionMouseLeaveTimer == null)
                return;
            toolOptionMouseLeaveTimer.Stop();

        }

        /// <summary>
        /// Does nothing when no timer exists; restarting begins a fresh interval.
        /// </summary>
        public void StartMouseLeaveTimer()
        {
            if (toolOptionMouseLeaveTimer == null)
                return;
            toolOptionMouseLeaveTimer.Start();
        }

        /// <summary>
        /// Collapses the options without unpinning them, so a later UpdateToolOptions can reopen
        /// them.
        /// </summary>
        private void ToolOptionMouseLeaveTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            ShowSrToolOptions(false);
        }

        /// <summary>
        /// The base class is disposed first. The timer is stopped, detached and disposed only on an
        /// explicit dispose with a timer present, so its handler cannot fire afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && toolOptionMouseLeaveTimer != null)
            {
                toolOptionMouseLeaveTimer.Stop();
                toolOptionMouseLeaveTimer.Elapsed -= new System.Timers.ElapsedEventHandler(ToolOptionMouseLeaveTimer_Elapsed);
                toolOptionMouseLeaveTimer.Dispose();
            }
        }

        /// <summary>
        /// Recomputes the button each time the command is queried for an update, so the button
        /// follows tool changes without extra wiring.
        /// </summary>
        private void ActiveToolButton_Update(object sender, System.EventArgs e)
        {
            UpdateActiveToolButtonImageAndHint();
        }
    }
}
