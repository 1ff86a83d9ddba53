/*
 * Shows a label and a drop-down of strings as one option row, where Value is the text of the
 * selected entry. A selection change the user makes is written to a journal action as that text
 * and raises ValueChanged. A journal replay selects the text by value and raises ValueChanged
 * itself. Every setter that code calls, except SetSelectedIndex, wraps its change in _settingValue
 * so that ComboPropertyChanged skips it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionComboBoxViewModel : OptionRowContainerViewModel, IComboOption<string>
    {
        private readonly OptionLabelViewModel _label;
        private readonly OptionComboBoxViewModel _combo;
        private readonly Flag _settingValue;
        private readonly JournalExecutableAction _journalAction;
        private readonly IHasIsActive _hasIsActive;
        private string _overlayHelpId;

        public MelmedexOptionComboBoxViewModel(string journalActionName, IHasIsActive hasIsActive, string label, string[] values, int selectedIndex)
        {
            _hasIsActive = hasIsActive;
            _settingValue = new Flag();
            _journalAction = new JournalExecutableAction(journalActionName);
            _journalAction.Execute += JournalAction_Execute;
            _label = new OptionLabelViewModel { Text = label };
            _combo = new OptionComboBoxViewModel { Values = new ObservableCollection<string>(values), SelectedValueIndex = selectedIndex };
            _combo.PropertyChanged += ComboPropertyChanged;
            Options = new ObservableCollection<IOptionBaseViewModel> { _label, _combo };
        }

        /// <summary>
        /// The Value setter suppresses ComboPropertyChanged, so a replay is not journaled again,
        /// and ValueChanged has to be raised here directly. Nothing happens while the owner is
        /// inactive or when the entry has other than one parameter.
        /// </summary>
        private void JournalAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (!_hasIsActive.IsActive)
                return;
            if (e.Parameters.Length == 1)
            {
                var m = e.Parameters[0];
                // Text that is not in the list gives IndexOf -1, which clears the selection.
                Value = m;
                if (ValueChanged != null)
                    ValueChanged(this, new EventArgs());
            }
        }


        /// <summary>
        /// Only a SelectedValueIndex change outside _settingValue counts as a user change; for
        /// example, with values {"A","B","C"} and index 2, "C" is journaled.
        /// </summary>
        private void ComboPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_settingValue.Value)
            {
                if (e.PropertyName == "SelectedValueIndex")
                {
                    _journalAction.DoJournalIn(Value);
                    if (ValueChanged != null)
                        ValueChanged(this, new EventArgs());
                }
            }
        }

        #region From older MelmedexOptionComboBoxViewModel which had the Value property directly


        public event EventHandler ValueChanged;

        #endregion

        public int SelectedIndex
        {
            get { return _combo.SelectedValueIndex; }
            set
            {
                using (new SetFlag(_settingValue, true, true))
                {
                    _combo.SelectedValueIndex = value;
                }
            }
        }

        public ICollection<string> Items
        {
            get { return _combo.Values; }
            set
            {
                using (new SetFlag(_settingValue, true, true))
                {
                    _combo.Values = new ObservableCollection<string>(value);
                }
            }
        }

        public string Value
        {
            get
            {
                // With no selection (index below zero) Value is null rather than an entry.
                if (_combo.SelectedValueIndex < 0)
                    return null;
                return _combo.Values[SelectedIndex];
            }
            set
            {
                using (new SetFlag(_settingValue, true, true))
                {
                    // A null value, or one that is not in the list, gives -1 and leaves nothing
                    // selected.
                    int index = _combo.Values.IndexOf(value);
                    _combo.SelectedValueIndex = index;
                }
            }
        }

        public string Hint
        {
            // The hint is read back from the tooltip, so it is null when no tooltip is set.
            get { return ToolTip?.Text; }
            set
            {
                using (new SetFlag(_settingValue, true, true))
                {
                    if (string.IsNullOrEmpty(value))
                        ToolTip = null;
                    else
                        ToolTip = new MelmedexOptionToolTipViewModel { Text = value };
                }
            }
        }

        public string OverlayHelpId
        {
            get
            {
                return _overlayHelpId;
            }
            set
            {
                _overlayHelpId = value;
            }
        }

        public string CommandName => null;

        /// <summary>
        /// Replaces the list and selects the value in one suppressed step, so neither change is
        /// journaled; a value missing from the new list leaves index -1.
        /// </summary>
        public void SetItems(ICollection<string> values, string value)
        {
            using (new SetFlag(_settingValue, true, true))
            {
                _combo.Values = new ObservableCollection<string>(values);
                _combo.SelectedValueIndex = _combo.Values.IndexOf(value);
            }
        }

        public void SetValue(string value)
        {
            using (new SetFlag(_settingValue, true, true))
            {
                Value = value;
            }
        }

        /// <summary>
        /// An index past the end is ignored; for example, with 3 items, 3 does nothing. Unlike
        /// SelectedIndex, no _settingValue flag is set here, so an accepted change is journaled and
        /// raises ValueChanged through ComboPropertyChanged.
        /// </summary>
        public void SetSelectedIndex(int value)
        {
            if (value > Items.Count - 1)
                return;
            
            _combo.SelectedValueIndex = value;
        }

        public void Dispose()
        { }
    }
}
