/*
 * Shows a label and a drop-down of nullable doubles as one option row, with each number shown as a
 * string, and journals each pick the user makes. The setters for Items, SelectedIndex, Value and
 * Hint raise _settingValue, so a combo change they cause neither journals nor raises ValueChanged.
 * A change made with the flag down does both, as with a user pick or SetSelectedIndex. On journal
 * replay, the recorded string is looked up among the combo's strings and selected. _items and the
 * combo strings are kept in the same order, so a combo index is also an index into _items.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionNumericComboBoxViewModel : OptionRowContainerViewModel, IComboOption<double?>, IOverlayHelpId
    {
        private readonly OptionLabelViewModel _label;
        private readonly OptionComboBoxViewModel _combo;
        private readonly Flag _settingValue = new Flag();
        private readonly Flag _writingJournal = new Flag();
        private List<double?> _items;

        /// <summary>
        /// Items and SelectedIndex are set before ComboPropertyChanged is subscribed, so building
        /// the row neither journals nor raises ValueChanged.
        /// </summary>
        public MelmedexOptionNumericComboBoxViewModel(string journalActionName, IHasIsActive hasIsActive, string label, double?[] values, int selectedIndex)
        {
            _hasIsActive = hasIsActive;
            _journalAction = new JournalExecutableAction(journalActionName);
            _journalAction.Execute += JournalAction_Execute;
            _label = new OptionLabelViewModel { Text = label };
            _combo = new OptionComboBoxViewModel();
            Items = values;
            SelectedIndex = selectedIndex;
            _combo.PropertyChanged += ComboPropertyChanged;
            Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel> { _label, _combo };
        }

        private void JournalAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (!_hasIsActive.IsActive)
            {
                return;
            }
            // Ignores an Execute raised while this row is itself recording a pick through
            // DoJournalIn.
            if (_writingJournal.Value)
            {
                return;
            }
            // A parameter that is not among the combo strings gives IndexOf -1, which clears the
            // selection.
            if (e.Parameters.Length == 1)
            {
                var inputText = e.Parameters[0];
                _combo.SelectedValueIndex = _combo.Values.IndexOf(inputText);
            }
        }

        private void ComboPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_settingValue.Value)
            {
                return;
            }
            if (e.PropertyName == "SelectedValueIndex")
            {
                // A cleared selection (-1) is not journaled, but it still raises ValueChanged.
                if (_combo.SelectedValueIndex >= 0)
                {
                    using (new SetFlag(_writingJournal, true))
                    {
                        _journalAction.DoJournalIn(new object[] { _combo.Values[_combo.SelectedValueIndex] });
                    }
                }
                ValueChanged?.Invoke(this, new EventArgs());
            }
        }

        public event EventHandler ValueChanged;

        public int SelectedIndex
        {
            get => _combo.SelectedValueIndex;
            set
            {
                using (new SetFlag(_settingValue, true))
                {
                    _combo.SelectedValueIndex = value;
                }
            }
        }

        public ICollection<double?> Items
        {
            get => _items;
            set
            {
                using (new SetFlag(_settingValue, true))
                {
                    // The input is copied, so later changes to the caller's collection cannot
                    // shift indexes; a null collection throws in ToList.
                    _items = value.ToList();
                    _combo.Values = new ObservableCollection<string>(_items.Select(i => i.ToString()));
                }
            }
        }

        public double? Value
        {
            get
            {
                if (_combo.SelectedValueIndex < 0)
                {
                    return null;
                }
                // This works because the combo strings share _items' order: with items {0.5, 1, 2}
                // and index 2, the result is 2.
                return _items[SelectedIndex];
            }
            set
            {
                using (new SetFlag(_settingValue, true))
                {
                    // A value that is not in the list gives -1 and clears the selection; for
                    // example, Value = 3 against {0.5, 1, 2}.
                    _combo.SelectedValueIndex = _items.IndexOf(value);
                }
            }
        }

        public string Hint
        {
            get => ToolTip?.Text;
            set
            {
                using (new SetFlag(_settingValue, true))
                {
                    // Null or empty text removes the tooltip instead of showing an empty one.
                    if (string.IsNullOrEmpty(value))
                    {
                        ToolTip = null;
                    }
                    else
                    {
                        ToolTip = new MelmedexOptionToolTipViewModel { Text = value };
                    }
                }
            }
        }
        public string OverlayHelpId { get; set; }

        public string CommandName => null;
        private readonly JournalExecutableAction _journalAction;
        private readonly IHasIsActive _hasIsActive;

        public void SetItems(ICollection<double?> values, double? value)
        {
            Items = values;
            // Value is matched against the new list, so a value missing from it leaves nothing
            // selected.
            Value = value;
        }

        public void SetValue(double? value)
        {
            Value = value;
        }

        public void SetSelectedIndex(int value)
        {
            // Only indexes past the end are rejected; with three items, 3 is ignored. The combo is
            // set without _settingValue, so this change is journaled and raises ValueChanged like
            // a user pick.
            if (value > Items.Count - 1)
            {
                return;
            }
            _combo.SelectedValueIndex = value;
        }
        public void Dispose()
        {
            
        }
    }

}
