/*
 * Builds the button layout for the tool guide overlay whenever the active tool or the section mode
 * changes. Populate resets NewGroups and hands this object to the tool's
 * InitializeToolGuideDialog, and the tool calls back into the AddButton and AddButtonGroup
 * methods. Those calls collect groups, each holding rows of commands. Depending on the constructor
 * flag, the groups are then turned into toolkit option containers (Options) or into nested command
 * view models (Commands). Position follows the user's ToolGuidePosition setting, and Dispose
 * releases the watchers and the settings handler.
 */
using RalvoLio.ViewModels;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
namespace OblaLio.ViewModels.Overlay
{
    using Toolkit.Options;
    using ToolGuidePosition = RalvoLio.ViewModels.ToolGuidePosition;

    internal class ToolGuidesViewModel : MelmedexOptionContainerViewModel,
        IToolGuidesViewModel, IToolGuideDialog
    {

        /// <summary>
        /// Picks the output form in Populate: true fills Options with toolkit containers, false
        /// fills Commands.
        /// </summary>
        readonly bool _useToolkit;

        public ToolGuidesViewModel(bool useToolkit)
        {
            _useToolkit = useToolkit;
            // Position is read from the current setting before the handler is attached, so the
            // overlay starts at the saved position; later changes arrive through
            // Settings_PropertyChanged.
            Position = Convert(UserSettings.Default.ToolGuidePosition);
            UserSettings.Default.PropertyChanged += Settings_PropertyChanged;
            // Each watcher calls its handler to repopulate; both watchers are disposed in Dispose.
            WatchTool = new WatchActiveTool(HandleActiveToolChanged);
            WatchSection = new WatchSectionMode(HandleSectionModeChanged);
        }

        #region interface

        /// <summary>
        /// Called from Populate when the new tool isn't an IToolGuide, leaving the overlay with no
        /// buttons in either form.
        /// </summary>
        public void Clear()
        {
            if (Commands != null)
                Commands = null;

            if(Options != null)
                Options = null;
        }

        /// <summary>
        /// A single button becomes its own group with one row of one button.
        /// </summary>
        public void AddButton(UICommand command)
        {
            AddButtonGroup(new[] { command });
        }

        /// <summary>
        /// Each command becomes a separate one-button group, so [A,B,C] gives three groups rather
        /// than one row.
        /// </summary>
        public void AddButtons(System.Collections.Generic.ICollection<UICommand> commands)
        {
            foreach (var command in commands)
                AddButton(command);
        }

        /// <summary>
        /// One group with a single row holding all commands in order, so [A,B,C] becomes
        /// [[[A,B,C]]]; the commands are copied into a new list.
        /// </summary>
        public void AddButtonGroup(System.Collections.Generic.ICollection<UICommand> commands)
        {
            NewGroups.Add(
                new List<System.Collections.Generic.List<UICommand>>
                {
                    new System.Collections.Generic.List<UICommand>(commands)
                });
        }

        /// <summary>
        /// Only Vertical with Flatten off gives one row per command, so [A,B,C] becomes
        /// [[[A],[B],[C]]]; any other alignment, or Flatten on, falls back to a single row.
        /// </summary>
        public void AddButtonGroup(System.Collections.Generic.ICollection<UICommand> commands,
            ButtonGroupAlignment alignment)
        {
            if (alignment == ButtonGroupAlignment.Vertical && !Flatten)
                NewGroups.Add(
                    new List<System.Collections.Generic.List<UICommand>>(
                        commands.Select(c => new System.Collections.Generic.List<UICommand> { c })));
            else
                AddButtonGroup(commands);
        }

        /// <summary>
        /// Fills rows left to right, buttonsWide per row, for at most buttonsHigh rows, and drops
        /// any commands past that. With 5 commands, 2 wide and 3 high this gives [A,B],[C,D],[E];
        /// with 2 high, E is dropped. With Flatten on, it delegates with Grid alignment, which ends
        /// up as one row.
        /// </summary>
        public void AddButtonGroup(System.Collections.Generic.ICollection<UICommand> commands,
            int buttonsWide,
            int buttonsHigh)
        {
            if (Flatten)
                AddButtonGroup(commands, ButtonGroupAlignment.Grid);
            else
            {
                var rows = new System.Collections.Generic.List<System.Collections.Generic.List<UICommand>>();
                var list = commands.ToList();
                // i is shared across rows, so each row continues where the last one stopped; the
                // loop ends at the row limit or when the commands run out, whichever comes first.
                // If buttonsWide is zero, empty rows are added up to buttonsHigh.
                for (int i = 0, row = 0; row < buttonsHigh && i < list.Count;)
                {
                    var buttons = new List<UICommand>();
                    rows.Add(buttons);
                    for (var col = 0; col < buttonsWide && i < list.Count; ++col)
                        buttons.Add(list[i++]);
                    row++;
                }
                NewGroups.Add(rows);
            }
        }

        /// <summary>
        /// Only has an effect if it is set before the tool's callbacks run, since it is read while
        /// the groups are being added.
        /// </summary>
        public bool Flatten { get; set; }

        #endregion

        #region overrides

        /// <summary>
        /// VisibleChanged is raised before the base notification for the Visible property.
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = null)
        {
            if (propertyName == nameof(Visible))
            {
                if (VisibleChanged != null)
                    VisibleChanged(this, new EventArgs());
            }
            base.OnPropertyChanged(propertyName);
        }

        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
            // The active-tool and section-mode watchers are disposed and the settings handler
            // detached here. Without this, the settings object would keep referencing this view model.
            if (disposing)
            {
                WatchTool.Dispose();
                WatchSection.Dispose();
                UserSettings.Default.PropertyChanged -= Settings_PropertyChanged;
            }
        }

        #endregion overrides

        /// <summary>
        /// Automatically filter the ToolGuide for visible/enabled Commands.
        /// </summary>
        Boolean Filter(Object item)
        {
            var tool = (IToolGuideViewModel)item;
            return tool.Command.Visible && tool.Command.Enabled;
        }
        #region Settings

        void Settings_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only ToolGuidePosition is handled; all other settings changes are ignored.
                case nameof(UserSettings.ToolGuidePosition):
                    {
                        Position = Convert(UserSettings.Default.ToolGuidePosition);
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps the settings enum to the view-model enum by name; an unrecognised value becomes
        /// Hidden.
        /// </summary>
        ToolGuidePosition Convert(OblaLio.ToolGuidePosition value)
        {
            switch (value)
            {
                case OblaLio.ToolGuidePosition.Top: return ToolGuidePosition.Top;
                case OblaLio.ToolGuidePosition.Middle: return ToolGuidePosition.Middle;
                case OblaLio.ToolGuidePosition.Bottom: return ToolGuidePosition.Bottom;
                case OblaLio.ToolGuidePosition.Float: return ToolGuidePosition.Float;
                case OblaLio.ToolGuidePosition.Hidden: return ToolGuidePosition.Hidden;
                default: return ToolGuidePosition.Hidden;
            }
        }

        #endregion

        private void Command_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ICommandViewModel.Visible):
                case nameof(ICommandViewModel.Enabled):
                {
                    if (Commands != null)
                        CollectionViewSource.GetDefaultView(Commands).Refresh();
                    break;
                }
            }
        }

        #region private members

        private readonly WatchActiveTool WatchTool;
        private readonly WatchSectionMode WatchSection;
        /// <summary>
        /// Group, then row, then command. This stays null until the first Populate, so calling the
        /// Add methods before then throws.
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<UICommand>>> NewGroups;
        #endregion

        #region private methods

        /// <summary>
        /// Updating fires before the rebuild; if the new tool isn't an IToolGuide, the cast yields
        /// null and Populate clears the overlay.
        /// </summary>
        void HandleActiveToolChanged(object sender, ToolChangedEventArgs args)
        {
            if (Updating != null)
                Updating(this, new EventArgs());

            var tool = args.NewValue as IToolGuide;
            Populate(tool);
        }

        /// <summary>
        /// Re-reads the active window's current tool. When there is no active window, Updating has
        /// still fired but nothing is rebuilt.
        /// </summary>
        void HandleSectionModeChanged(object sender, ValueChangedEventArgs<SectionMode> e)
        {
            if (Updating != null)
                Updating(this, new EventArgs());

            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            var tool = window.ActiveTool as IToolGuide;
            Populate(tool);
        }

        /// <summary>
        /// The tool fills the fresh NewGroups through this object's Add methods, and the collected
        /// groups are then converted.
        /// </summary>
        private void Populate(IToolGuide tool)
        {
            if (tool != null)
            {
                NewGroups = new System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<UICommand>>>();
                tool.InitializeToolGuideDialog(this);
                if(_useToolkit)
                {
                    // Each group becomes a vertical container, each row a horizontal stretched
                    // container, and each command a large-image button; only Options is assigned
                    // here.
                    Options = new ObservableCollection<IOptionBaseViewModel>(NewGroups.Select(g =>
                            new MelmedexOptionContainerViewModel()
                            {
                                Orientation = OptionLayoutOrientation.Vertical,
                                Options = new ObservableCollection<IOptionBaseViewModel>(g.Select(r =>
                                new MelmedexOptionContainerViewModel()
                                {
                                    Orientation = OptionLayoutOrientation.Horizontal,
                                    HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                                    Options = new ObservableCollection<IOptionBaseViewModel>(r.Select(c =>
                                     new MelmedexOptionButtonViewModel(c.CommandName, false, true, false) { ImageSize = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionImageSize.Large_24x24 })
                                     )
                                }))
                            }));
                    return;
                }

                else
                {
                    // Same three levels as nested lists, with each command wrapped by
                    // CommandViewModel.Create.
                    Commands = NewGroups.Select(g => new List<IEnumerable<ICommandViewModel>>(g.Select(r => new List<ICommandViewModel>(r.Select(i => CommandViewModel.Create(i, false)))))).ToList();
                }
            }
            else
            {
                Clear();
            }
        }

        #endregion

        #region IOverlayTitleViewModel

        /// <summary>
        /// Group, then row, then command view model. The private setter means only Populate and
        /// Clear change it, and SetProperty raises the change notification.
        /// </summary>
        public IEnumerable<IEnumerable<IEnumerable<ICommandViewModel>>> Commands
        {
            get { return _Commands; }
            private set { SetProperty(ref _Commands, value); }
        }

        public void Notify(String name)
        { }

        /// <summary>
        /// Overwritten whenever the ToolGuidePosition setting changes.
        /// </summary>
        public ToolGuidePosition Position
        {
            get { return _Position; }
            set { SetProperty(ref _Position, value); }
        }

        public event EventHandler VisibleChanged;

        #endregion IOverlayTitleViewModel

        #region IToolGuideDialog

        /// <summary>
        /// Raised by both change handlers before the buttons are rebuilt.
        /// </summary>
        public event EventHandler Updating;

        #endregion

        private IEnumerable<IEnumerable<IEnumerable<ICommandViewModel>>> _Commands;
        private ToolGuidePosition _Position;
    }
}
