/*
 * Hosts the options of the current tool in one of three modes: ToolOptionsViewModel in ViewModel
 * mode, MelmedexOptionPanelViewModel in Toolkit mode, or a WinForms DynamicToolOptionsPanel in
 * Form mode. Initialize(tool, true) detaches the previous tool, clears the host and has the tool
 * add its options, rebuilding them in a new WinForms panel when the view model turns invalid.
 * Initialize(tool, false) has the tool remove its options from the host it used and then calls
 * Clear. BeginToolChange and EndToolChange bracket a switch, toggling Initializing on both view
 * models and raising ToolChanging and ToolChanged. A nested facet group is added next to each
 * tool's options and shows itself on idle.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using RalvoLio.ViewModels.Options;
using OblaLio.ViewModels.Options;
using OblaLio.ViewModels.Toolkit.Options;
using System;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public class ToolOptionsProvider : IToolOptionsProvider, IDisposable
    {
        /// <summary>
        /// The two hosts used in ViewModel and Toolkit mode; they live as long as the provider and
        /// are disposed only by Dispose.
        /// </summary>
        private readonly ToolOptionsViewModel _ViewModel;
        private readonly MelmedexOptionPanelViewModel _ToolkitViewModel;
        /// <summary>
        /// WinForms panel built in Form mode, or as a fallback when a view model turns invalid;
        /// Clear disposes it.
        /// </summary>
        private DynamicToolOptionsPanel OptionsPanel;
        /// <summary>
        /// Facet-selection group added to whichever host received the current tool's options; it is
        /// replaced on each Initialize call.
        /// </summary>
        private SelectFacetsOptionsGroup selectFacetsOptionsGroup;
        private bool isDisposed;
        private bool toolChanging;

        public IToolOptionsViewModel ViewModel => _ViewModel;

        public IOptionContainerViewModel ToolkitViewModel => _ToolkitViewModel;

        public IHasToolOptions CurrentTool { get; private set; }

        public event EventHandler ToolChanging;
        public event EventHandler ToolChanged;

        /// <summary>
        /// True only after Initialize has attached a tool's options without a
        /// NotImplementedException. The disabling path uses it to decide whether the tool has
        /// options to remove.
        /// </summary>
        public bool IsValid { get; private set; }

        private ProviderMode _Mode = ProviderMode.ViewModel;

        public ToolOptionsProvider()
        {
            _ViewModel = new ToolOptionsViewModel();
            _ToolkitViewModel = new MelmedexOptionPanelViewModel();
        }

        ~ToolOptionsProvider()
        {
            Dispose();
        }

        /// <summary>
        /// Runs its body once. A current tool first has its options removed through Initialize, and
        /// then both view models are disposed. The finalizer also calls this method.
        /// </summary>
        public void Dispose()
        {
            while (!isDisposed)
            {
                if (CurrentTool is object)
                {
                    toolChanging = true;
                    Initialize(CurrentTool, false);
                    toolChanging = false;
                    Clear();
                }

                if (_ViewModel is object)
                {
                    _ViewModel.Dispose();
                }

                if (_ToolkitViewModel is object)
                {
                    _ToolkitViewModel.Dispose();
                }

                isDisposed = true;
            }
        }

        public ProviderMode Mode
        {
            get => _Mode;

            set
            {
                while (_Mode != value)
                {
                    // The tool is kept in a local because Initialize(tool, false) ends in Clear,
                    // which sets CurrentTool to null before the tool is re-attached under the new
                    // mode.
                    IHasToolOptions tool = CurrentTool;

                    if (tool is object)
                    {
                        // Changing mode while a tool is active is wrapped in BeginToolChange and
                        // EndToolChange, so listeners see it as a single tool change.
                        BeginToolChange(IsDummyWindow);
                        Initialize(tool, false);
                    }

                    _Mode = value;

                    if (tool is object)
                    {
                        Initialize(tool, true);
                        EndToolChange(IsDummyWindow);
                    }
                }
            }
        }

        private bool IsDummyWindow
        {
            get
            {
                var window = InteractionWindow.ActiveWindow;
                return window is object && window.IsDummyWindow;
            }
        }

        /// <summary>
        /// Returns null while the current mode's view model is valid, since that view model is then
        /// the host. Otherwise it returns the WinForms panel, which is itself null after Clear or
        /// Fallback. In Form mode the panel is always returned.
        /// </summary>
        public Control OptionsPanelControl
        {
            get
            {
                while (true)
                {
                    if (Mode == ProviderMode.Toolkit && _ToolkitViewModel.IsValid)
                    {
                        return null;
                    }

                    if (Mode == ProviderMode.ViewModel && _ViewModel.IsValid)
                    {
                        return null;
                    }
                    return OptionsPanel;
                }
            }
        }

        /// <summary>
        /// Records the tool as current without any host. IsValid stays false, so the disabling path
        /// will not ask the tool to remove options.
        /// </summary>
        private void Fallback(IHasToolOptions tool)
        {
            CurrentTool = tool;
            OptionsPanel = null;
            IsValid = false;
        }

        /// <summary>
        /// With enabling true, it detaches any current tool and then has the given tool add its
        /// options to the host for the current mode. With enabling false, it has the tool remove
        /// them from the host it used and clears everything.
        /// </summary>
        public void Initialize(IHasToolOptions tool, bool enabling, bool isDummyWindow = false)
        {
            while (true)
            {
                // An AddInTool in Form mode is recorded through Fallback and gets no panel and no
                // facet group.
                if (enabling && Mode == ProviderMode.Form && tool is AddInTool)
                {
                    Fallback(tool);
                    return;
                }
                // On every other call the facet group is disposed, so its event subscriptions end
                // together with the tool it was built for.
                if (selectFacetsOptionsGroup is object)
                {
                    selectFacetsOptionsGroup.Dispose();
                    selectFacetsOptionsGroup = null;
                }
                if (enabling)
                {
                    // The recursive call removes the previous tool's options and runs Clear, which
                    // also disposes any WinForms panel that tool used.
                    if (CurrentTool is object)
                    {
                        Initialize(CurrentTool, false);
                    }

                    if (tool is object)
                    {
                        CurrentTool = tool;
                        IsValid = false;
                        // Tracks which host ended up holding the tool's options, so the facet
                        // group is added to that same host.
                        IDynamicToolOptionsPanel selectFacetPanel = null;
                        try
                        {
                            switch (Mode)
                            {
                                case ProviderMode.Toolkit:
                                    selectFacetPanel = _ToolkitViewModel;
                                    _ToolkitViewModel.Clear();
                                    tool.InitializeToolOptions(_ToolkitViewModel, true);
                                    // A view model turns invalid when the tool uses group APIs it
                                    // cannot represent (MelmedexOptionPanelViewModel does so in
                                    // AddGroupItems). The options are then removed from it and
                                    // rebuilt in a new WinForms panel, which becomes the host.
                                    if (!_ToolkitViewModel.IsValid)
                                    {
                                        // The view model keeps IsValid false from here until its
                                        // next Clear, which is how OptionsPanelControl and the
                                        // disabling path know that the WinForms panel is the host.
                                        tool.InitializeToolOptions(_ToolkitViewModel, false);
                                        selectFacetPanel = OptionsPanel = new DynamicToolOptionsPanel();
                                        tool.InitializeToolOptions(OptionsPanel, true);
                                    }
                                    break;

                                case ProviderMode.ViewModel:
                                    selectFacetPanel = _ViewModel;
                                    _ViewModel.Clear();
                                    tool.InitializeToolOptions(_ViewModel, true);
                                    if (!_ViewModel.IsValid)
                                    {
                                        tool.InitializeToolOptions(_ViewModel, false);
                                        selectFacetPanel = OptionsPanel = new DynamicToolOptionsPanel();
                                        tool.InitializeToolOptions(OptionsPanel, true);
                                    }
                                    break;

                                case ProviderMode.Form:
                                    selectFacetPanel = OptionsPanel = new DynamicToolOptionsPanel();
                                    tool.InitializeToolOptions(OptionsPanel, true);
                                    break;

                                default:
                                    throw new NotImplementedException();
                            }
                            // Reached only when the tool raised no NotImplementedException.
                            IsValid = true;
                        }
                        catch (NotImplementedException)
                        {
                            // A tool that throws NotImplementedException is kept as current with
                            // no host and no facet group; any other exception propagates to the
                            // caller.
                            selectFacetPanel = null;
                            Fallback(tool);
                        }
                        if (selectFacetPanel is object)
                        {
                            // The cast requires the tool to implement IHasIsActive. The group
                            // starts hidden, and its idle handler decides when to show it.
                            selectFacetsOptionsGroup = new SelectFacetsOptionsGroup(selectFacetPanel, (IHasIsActive)tool);
                            selectFacetsOptionsGroup.Visible = false;
                        }
                    }
                    else
                    {
                        // Enabling with a null tool just leaves the provider empty.
                        Clear();
                        return;
                    }
                }
                else
                {
                    // Options are removed only if the earlier attach succeeded, and the host is
                    // picked by the same validity checks that chose it during attaching.
                    if (IsValid && tool is object)
                    {
                        try
                        {
                            switch (Mode)
                            {
                                case ProviderMode.Toolkit:
                                    if (_ToolkitViewModel.IsValid)
                                    {
                                        tool.InitializeToolOptions(_ToolkitViewModel, false);
                                    }
                                    else
                                    {
                                        tool.InitializeToolOptions(OptionsPanel, false);
                                    }
                                    break;

                                case ProviderMode.ViewModel:
                                    if (_ViewModel.IsValid)
                                    {
                                        tool.InitializeToolOptions(_ViewModel, false);
                                    }
                                    else
                                    {
                                        tool.InitializeToolOptions(OptionsPanel, false);
                                    }
                                    break;

                                case ProviderMode.Form:
                                    tool.InitializeToolOptions(OptionsPanel, false);
                                    break;

                                default:
                                    throw new NotImplementedException();
                            }
                        }
                        catch (NotImplementedException)
                        {
                        }
                    }
                    // Runs whether removal was skipped, succeeded or threw
                    // NotImplementedException, leaving no current tool.
                    Clear();
                }
                return;
            }
        }

        /// <summary>
        /// Empties both view models and disposes the WinForms panel. The field is reset first, and
        /// the panel is disposed only if it has not been disposed already.
        /// </summary>
        public void Clear()
        {
            while (true)
            {
                if (_ViewModel is object)
                {
                    _ViewModel.Clear();
                }

                if (_ToolkitViewModel is object)
                {
                    _ToolkitViewModel.Clear();
                }

                DynamicToolOptionsPanel optionsPanel = OptionsPanel;
                OptionsPanel = null;
                IsValid = false;
                CurrentTool = null;
                if (optionsPanel is object && !optionsPanel.IsDisposed)
                {
                    optionsPanel.Dispose();
                }
                return;
            }
        }

        public void BeginToolChange(bool isDummyWindow = false)
        {
            while (true)
            {
                // ToolChanging listeners run before either view model enters Initializing.
                toolChanging = true;
                if (ToolChanging is object)
                {
                    ToolChanging(this, new EventArgs());
                }

                if (_ViewModel is object)
                {
                    _ViewModel.Initializing = true;
                }

                // For the toolkit view model, this moves its Options collection aside, so groups
                // added during the change are collected out of view until EndToolChange.
                if (_ToolkitViewModel is object)
                {
                    _ToolkitViewModel.Initializing = true;
                }
                return;
            }
        }

        public void EndToolChange(bool isDummyWindow = false, SetToolOperation operation = SetToolOperation.Default)
        {
            while (true)
            {
                toolChanging = false;
                try
                {
                    if (Mode == ProviderMode.ViewModel && _ViewModel is object)
                    {
                        // Once the application is ready and not closing, each command the view
                        // model refers to gets an OnUpdate with all updaters, so its state matches
                        // the new tool. A failing command is traced, and the remaining commands
                        // still run.
                        if (!ApplicationHelper.Instance.IsClosing && ApplicationHelper.Instance.IsReady)
                        {
                            foreach (string commandName in _ViewModel.FindCommands())
                            {
                                UICommands.UICommand command = UICommands.UICommandManager.Instance.GetUICommand(commandName);
                                try
                                {
                                    command.OnUpdate(null, UICommands.UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
                                }
                                catch (Exception e)
                                {
                                    System.Diagnostics.Trace.WriteLine(e);
                                }
                            }
                        }
                        // The ViewModel-mode view model leaves Initializing before ToolChanged is
                        // raised, whereas the toolkit view model is reset only in the finally
                        // block, after ToolChanged.
                        _ViewModel.Initializing = false;
                    }
                    if (ToolChanged is object)
                    {
                        ToolChanged(this, new EventArgs());
                    }
                    if (!ApplicationHelper.Instance.IsClosing && ApplicationHelper.Instance.IsReady)
                    {
                        // Forcing an idle pass runs the Application.Idle handlers now, including
                        // the facet group's visibility check.
                        System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from listeners or from the idle pass are traced and not rethrown.
                    System.Diagnostics.Trace.WriteLine(e);
                }
                finally
                {
                    // Both view models always leave Initializing, even after an exception, so the
                    // toolkit view model gets its options collection back.
                    if (_ViewModel is object)
                    {
                        _ViewModel.Initializing = false;
                    }

                    if (_ToolkitViewModel is object)
                    {
                        _ToolkitViewModel.Initializing = false;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Empty hook that derived providers can override.
        /// </summary>
        public virtual void SectionChange()
        { }

        /// <summary>
        /// Options group holding a paint radius input, shown only while mesh facet painting
        /// applies.
        /// </summary>
        internal class SelectFacetsOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption paintRadius;
            /// <summary>
            /// Last method reported by PickboxPlugin; until the first report it holds the enum's
            /// default value.
            /// </summary>
            private PickboxSelectionMode pickboxStickySelectionMethod;

            public SelectFacetsOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
                : base(panel)
            {
                // The radius input accepts positive integers and starts from the stored
                // MeshPaintSelectionRadius.
                paintRadius = CreateTextInput(SubItems, OptionValueType.PositiveInteger, () => Properties.Resources.PaintSelectionRadius, hasIsActive, 0);
                paintRadius.Hint = Properties.Resources.PaintSelectionRadiusHint;
                paintRadius.SetValue(UserSettings.Default.MeshPaintSelectionRadius);
                paintRadius.ValueChanged += tolerance_ValueChanged;
                // PickboxPlugin.StickySelectionMethodChanged and Application.Idle are static
                // events, so they keep this group referenced until Dispose removes the handlers.
                PickboxPlugin.StickySelectionMethodChanged += StickySelectionMethodChanged;
                System.Windows.Forms.Application.Idle += Application_Idle;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    paintRadius.ValueChanged -= tolerance_ValueChanged;
                    PickboxPlugin.StickySelectionMethodChanged -= StickySelectionMethodChanged;
                    System.Windows.Forms.Application.Idle -= Application_Idle;
                }
                base.Dispose(disposing);
            }

            private void tolerance_ValueChanged(object sender, EventArgs e)
            {
                //update settings
                int newTolerance = (int)paintRadius.Value;
                // Because the setting is written only when the value differs, a value pushed into
                // the input from the setting by Application_Idle is not written back.
                if (UserSettings.Default.MeshPaintSelectionRadius != newTolerance)
                {
                    UserSettings.Default.MeshPaintSelectionRadius = newTolerance;
                }
            }

            protected override string HeaderText
            {
                get
                {
                    return Properties.Resources.Facets;
                }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get
                {
                    return Properties.ImageResources.FacetedBody16;
                }
            }

            private void StickySelectionMethodChanged(PickboxPlugin plugin, PickboxSelectionMode method)
            {
                pickboxStickySelectionMethod = method;
            }

            private void Application_Idle(object sender, EventArgs e)
            {
                while (true)
                {
                    // The group is shown only for a DesignWindow in mesh section mode where facet
                    // paint is chosen by the pickbox mode, the sticky method or an active
                    // PaintPickboxTool, and only when the active view's render list has facets.
                    // Every other case hides it.
                    var mainWindow = InteractionWindow.ActiveWindow as DesignWindow;
                    if (mainWindow is object)
                    {
                        if (mainWindow.SectionMode == SectionMode.Mesh)
                        {
                            if (PickboxSettingsManager.Instance.Mode == PickboxSelectionMode.FacetPaint ||
                                pickboxStickySelectionMethod == PickboxSelectionMode.FacetPaint ||
                                mainWindow.ActiveTool is PaintPickboxTool)
                            {
                                RenderListBuildData buildData = new RenderListBuildData(mainWindow.ActiveView, mainWindow);
                                RenderList list = mainWindow.ActiveView.GetRenderList(buildData);
                                // Picks up radius changes made elsewhere, so the input shows the
                                // stored setting.
                                int radius = UserSettings.Default.MeshPaintSelectionRadius;
                                if (radius != (int)paintRadius.Value)
                                {
                                    paintRadius.SetValue(radius);
                                }

                                Visible = list.HasFacets;
                                return;
                            }
                        }
                    }
                    Visible = false;
                    return;
                }
            }
        }
    }
}
