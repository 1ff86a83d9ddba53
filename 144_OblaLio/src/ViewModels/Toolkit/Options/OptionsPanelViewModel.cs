/*
 * Builds the tool options panel as one container whose Options always holds the row of toggle
 * buttons, followed by either the standard options, the extended options or null. WatchActiveView
 * reports view changes to ViewChanged, which moves the tool event handlers to the active window's
 * provider. A ToolChanging event empties the panel and the extended options; the matching
 * ToolChanged event reads the new tool's standard and extended options. The show and mode commands
 * flip _showOptions and _showExtended, and every change ends in UpdateOptions, which rebuilds the
 * Options collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using Button = System.Windows.Controls.Button;

namespace OblaLio.ViewModels.Toolkit.Options
{
    /// <summary>
    /// OptionsPanelViewModel is the item type in the ToolOptionComponentViewModel collection. 
    /// The collection will have only 1 ststic OptionsPanelViewModel element which will then 
    /// have a collection of toogle buttons - one toggle for each ItemDisplayMode along with a set of options for the current 
    /// selected ItemDisplayTog 
    ///</summary>
    internal class OptionsPanelViewModel : OptionContainerViewModel
    {
        /// <summary>
        /// Kept in a field because it carries the ViewChanged callback for as long as the panel
        /// exists.
        /// </summary>
        readonly WatchActiveView watchView;
        /// <summary>
        /// The provider whose ToolChanging and ToolChanged events are subscribed; it is
        /// unsubscribed before being replaced, so an old provider no longer reaches this panel.
        /// </summary>
        IToolOptionsProvider _provider = null;
        
        private readonly MelmedexOptionPanelViewModel _extendedOptions; // Options for ItemDisplayTog.Extended

        private IOptionContainerViewModel _standardOptions; // Options for ItemDisplayTog.Standard

        private IHasToolOptions _tool;
        private bool _showExtended;
        private bool _showOptions;
        private IHasHudViewModelInfo _extendedTool;

        /// <summary>
        /// Always the first element of Options, so the show and mode buttons stay on screen even
        /// when no options are shown.
        /// </summary>
        private readonly IOptionContainerViewModel _toggles = new OptionContainerViewModel();

        /// <summary>
        /// Creates the two commands before any instance constructor looks them up by name.
        /// </summary>
        static OptionsPanelViewModel()
        {
            UICommandHelper.CreateTemporaryCommand("CockpitOptionsMode", "Option Mode", null, "Toggles between different options panels");
            UICommandHelper.CreateTemporaryCommand("CockpitOptionsShow", "Show/Hide", null, "Show/Hide Tool Options");
        }

        /// <summary>
        /// Starts hidden, with the two toggle buttons ("CockpitOptionsShow", "CockpitOptionsMode")
        /// in a row; the options follow the active view's tool options provider.
        /// </summary>
        public OptionsPanelViewModel()
        {
            _extendedOptions = new MelmedexOptionPanelViewModel();

            var showCommand = UICommandManager.Instance.GetUICommand("CockpitOptionsShow");
            showCommand.Execute += ShowToggleExecute;
            showCommand.Update += ShowToggleUpdate;
            var modeCommand = UICommandManager.Instance.GetUICommand("CockpitOptionsMode");
            modeCommand.Execute += ModeToggleExecute;
            modeCommand.Update += ModeToggleUpdate;

            _toggles.Orientation = OptionLayoutOrientation.Horizontal;
            _toggles.Options.Add(new MelmedexOptionButtonViewModel("CockpitOptionsShow", false, true, false));
            _toggles.Options.Add(new MelmedexOptionButtonViewModel("CockpitOptionsMode", false, true, false));

            watchView = new WatchActiveView(ViewChanged);
            // _showOptions starts false, so the first Options holds only the toggles and a null
            // entry.
            UpdateOptions();
        }

        private void ShowToggleExecute(object sender, UICommandEventArgs e)
        {
            _showOptions = !_showOptions;
            UpdateOptions();
        }

        private void ShowToggleUpdate(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            // The show button appears only when the standard or the extended options have at least
            // one entry.
            command.Visible = _standardOptions?.Options?.Any() == true || _extendedOptions.Options.Any();
            command.ToolkitImageResource = _showOptions ? "WindowCloseIcon2" : "WrenchIcon";
        }

        private void ModeToggleExecute(object sender, UICommandEventArgs e)
        {
            _showExtended = !_showExtended;
            UpdateOptions();
        }

        private void ModeToggleUpdate(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            // The mode button appears only while the panel is open and extended options exist.
            command.Visible = _showOptions && _extendedOptions?.Options?.Any() == true;
            command.ToolkitImageResource = _showExtended ? "GearHollowIcon" : "GearIcon";
        }

        private void ViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> args)
            {
            var oldScene = args.OldValue;
            var newScene = args.NewValue;

            if (_provider != null) {
                _provider.ToolChanging -= Provider_ToolChanging;
                _provider.ToolChanged -= Provider_ToolChanged;
            }
            // A provider that is not a ToolOptionsProvider gives null, and no tool events are
            // followed. This method does not rebuild Options; the panel changes at the next tool
            // change.
            _provider = ToolContext.Instance.GetProvider(InteractionWindow.ActiveWindow) as ToolOptionsProvider;

            if (_provider != null) {
                _provider.ToolChanging += Provider_ToolChanging;
                _provider.ToolChanged += Provider_ToolChanged;
            }
        }

        private void Provider_ToolChanged(object sender, EventArgs e)
        {
            _tool = InteractionWindow.ActiveWindow.ActiveTool as IHasToolOptions;
            _extendedTool = InteractionWindow.ActiveWindow.ActiveTool as IHasHudViewModelInfo;

            // true asks the new tool to fill _extendedOptions; ToolChanging later calls the same
            // method with false before the container is cleared.
            _extendedTool?.InitializeExtendedOptions(_extendedOptions, true);

            if (_provider != null)
            {
                var provider = _provider as ToolOptionsProvider;
                if (provider != null)
                    _standardOptions = provider.ToolkitViewModel;
            }

            // The panel switches to extended mode by itself whenever the new tool supplied
            // extended options, and to standard mode otherwise.
            _showExtended = _extendedOptions.Options != null && _extendedOptions.Options.Any();
            UpdateOptions();
        }

        private void Provider_ToolChanging(object sender, EventArgs e)
        {
            // Options is cleared first, so the panel shows nothing while the old tool's extended
            // options are taken down.
            Options = null;
            _extendedTool?.InitializeExtendedOptions(_extendedOptions, false);
            _extendedOptions.Clear();
        }

        private void UpdateOptions()
        {
            IOptionContainerViewModel options = null;
            // For example, _showOptions=true with _showExtended=false gives {_toggles,
            // _standardOptions}; the standard options are null until a ToolOptionsProvider has
            // reported a tool change.
            if (_showOptions)
                options = _showExtended ? (IOptionContainerViewModel)_extendedOptions : (IOptionContainerViewModel)_standardOptions;

            Options = new ObservableCollection<IOptionBaseViewModel>() {_toggles, options};
        }
    }
}
