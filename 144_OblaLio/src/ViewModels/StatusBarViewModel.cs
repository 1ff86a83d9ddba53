/*
 * Holds the status bar's display state: status text, cursor coordinates, the selection and
 * preselection labels, and command view models for selection tools, view commands, filters,
 * history, progress, interruption and remote tasks. Selection and preselection events go through
 * small handlers. These re-read the active interaction window and refresh the Selection and
 * Preselection labels and the selection command's tooltip hint. Each settable property notifies
 * only when its stored value changes, and Dispose releases the selection watchers and the child
 * view models.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using OblaLio.Tools;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using RalvoLio.ViewModels;
using OblaLio.ViewModels.Status;
using RalvoLio.ViewModels.Status;
using OblaLio.Properties;
using OblaLio.Threading;

namespace OblaLio.ViewModels
{
    internal class StatusBarViewModel : BaseViewModel, IStatusBarViewModel
    {
        #region Selection/Preselection display

        /// <summary>
        /// Watchers over selection and preselection; both are disposed with the view model.
        /// </summary>
        private WatchSelection watchSelection;
        private WatchPreselection watchPreselection;

        #endregion

        /// <summary>
        /// Runs once before the type is first used, registering a temporary SelectionHint command
        /// with empty text and the Select image.
        /// </summary>
        static StatusBarViewModel() => UICommandHelper.CreateTemporaryCommand("SelectionHint", string.Empty, global::OblaLio.Properties.ImageResources.Select);

        public ISelectionFilterMenuViewModel SelectionFilters { get; private set; }
        public IStatusHistoryViewModel StatusHistory { get; private set; }
        public IStatusProgressViewModel Progress { get; private set; }
        public IInterrupterViewModel Interrupt { get; private set; }


        /// <summary>
        /// Reads the label from whichever window is active at the moment the event is handled, not
        /// from the event's sender.
        /// </summary>
        private void PreselectionChanged() => Preselection = StatusBarHelper.GetPreselectionDisplayLabel(InteractionWindow.ActiveWindow);

        private void SelectionChanged()
        {
            var window = InteractionWindow.ActiveWindow;
            // The short label shown in the bar passes false as the flag, while the hint below asks
            // for both buckets with true.
            Selection = StatusBarHelper.GetSelectionDisplayLabel(window, SelectionBucket.Primary, false);
            var primary = StatusBarHelper.GetSelectionDisplayLabel(window, SelectionBucket.Primary, true);
            var secondary = StatusBarHelper.GetSelectionDisplayLabel(window, SelectionBucket.Secondary, true);
            // Builds the tooltip from two blocks separated by a blank line: the Selection heading
            // and primary label, then the secondary heading and secondary label, with each empty
            // label replaced by the None resource. Example: with nothing selected it shows the
            // heading, None, a blank line, the secondary heading and None.
            var hint = string.Format("{0}\n{1}\n\n{2}\n{3}", Resources.Selection, string.IsNullOrEmpty(primary) ? Resources.None : primary, Resources.SecondarySelection, string.IsNullOrEmpty(secondary) ? Resources.None : secondary);
            selectionHint.Hint = hint;
        }

        private string _Status;
        public string Status
        {
            get => _Status;
            set
            {
                // Angle brackets are escaped before the comparison, so a raw text such as a<b is
                // stored as a&lt;b, and setting the same raw text again raises no notification.
                var text = value
                    .Replace("<", "&lt;")
                    .Replace(">", "&gt;");
                if (_Status != text)
                {
                    _Status = text;
                    Notify("Status");
                }
            }
        }

        private string _Coordinates;
        public string Coordinates
        {
            get { return _Coordinates; }
            set
            {
                if (_Coordinates != value)
                {
                    _Coordinates = value;
                    Notify("Coordinates");
                }
            }
        }

        private string _Preselection;
        public string Preselection
        {
            get { return _Preselection; }
            set
            {
                if (_Preselection != value)
                {
                    _Preselection = value;
                    Notify("Preselection");
                }
            }
        }

        private string _Selection;
        public string Selection
        {
            get { return _Selection; }
            set
            {
                if (_Selection != value)
                {
                    _Selection = value;
                    Notify("Selection");
                }
            }
        }

        /// <summary>
        /// Maps a command name to the item names offered under it; CreateViewCommand turns one
        /// entry into a command view model.
        /// </summary>
        readonly Dictionary<string, string[]> viewCommands;

        private ObservableCollection<ICommandViewModel> _ViewCommands;
        public ObservableCollection<ICommandViewModel> ViewCommands
        {
            get => _ViewCommands;
        }

        private ICommandViewModel _PickboxMode;
        public ICommandViewModel PickboxMode
        {
            get => _PickboxMode;
            set
            {
                if (_PickboxMode != value)
                {
                    _PickboxMode = value;
                    Notify("PickboxMode");
                }
            }
        }

        private ICommandViewModel _RevertSelection;
        public ICommandViewModel RevertSelection
        {
            get => _RevertSelection;
            set
            {
                if (_RevertSelection != value)
                {
                    _RevertSelection = value;
                    Notify("RevertSelection");
                }
            }
        }

        private ICommandViewModel _SelectUp;
        public ICommandViewModel SelectUp
        {
            get => _SelectUp;
            set
            {
                if (_SelectUp != value)
                {
                    _SelectUp = value;
                    Notify("SelectUp");
                }
            }
        }

        private ICommandViewModel _SelectDown;
        public ICommandViewModel SelectDown
        {
            get => _SelectDown;
            set
            {
                if (_SelectDown != value)
                {
                    _SelectDown = value;
                    Notify("SelectDown");
                }
            }
        }

        /// <summary>
        /// The command whose Hint is rewritten on every selection change; SelectionHint below is
        /// the view model the bar binds to.
        /// </summary>
        private UICommand selectionHint;
        private ICommandViewModel _SelectionHint;
        public ICommandViewModel SelectionHint
        {
            get => _SelectionHint;
            set
            {
                if (_SelectionHint != value)
                {
                    _SelectionHint = value;
                    Notify("SelectionHint");
                }
            }
        }

        #region Task Status
        public IRemoteTaskListViewModel Tasks { get; private set; }
        #endregion

        /// <summary>
        /// Base disposal runs first; the watchers and child view models are released only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                watchSelection.Dispose();
                watchPreselection.Dispose();
                Dispose(SelectionFilters);
                Dispose(StatusHistory);
                Dispose(Interrupt);
                Dispose(Progress);
            }
        }

        /// <summary>
        /// Looks up the command by the entry's key and pairs it with each of the entry's names
        /// passed through Wrap.
        /// </summary>
        ICommandViewModel CreateViewCommand(KeyValuePair<string, string[]> kv) => CommandViewModel.Create(UICommandManager.Instance.GetUICommand(kv.Key), kv.Value.Select(i => Wrap(i)));

        /// <summary>
        /// Both handlers drop their event arguments and rebuild the labels from the active window.
        /// </summary>
        private void HandleSelectionChanged(object sender, SelectionEventArgs args) => SelectionChanged();
        private void HandlePreselectionChanged(object sender, System.EventArgs args) => PreselectionChanged();
    }
}
