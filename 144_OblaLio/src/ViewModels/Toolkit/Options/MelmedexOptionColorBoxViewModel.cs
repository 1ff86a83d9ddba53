/*
 * Shows a label and a color box as one option row, and keeps the box's color in step with a
 * journal action. A color the user picks is written to the journal as a "#AARRGGBB" string and
 * raises ValueChanged. A journal replay parses that string back into the box. Two flags separate
 * the paths: _settingValue marks sets that come from code, which are neither journaled nor
 * reported, and _writingJournal marks the time while an entry is being written, when replays are
 * ignored.
 */
using System;
using System.ComponentModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System.Windows.Media;
using DrawingColor = System.Drawing.Color;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionColorBoxViewModel : OptionRowContainerViewModel, IColorOption
    {
        private readonly IOptionLabelViewModel _label;
        private readonly IOptionColorBoxViewModel _colorBox;
        /// <summary>
        /// Set while the Value setter pushes a color into the box, so that ColorBoxPropertyChanged
        /// neither journals the change nor raises ValueChanged.
        /// </summary>
        private readonly Flag _settingValue;
        private readonly JournalExecutableAction _journalAction;
        /// <summary>
        /// Set while a journal entry is being written, so that JournalAction_Execute ignores calls
        /// during that time.
        /// </summary>
        private readonly Flag _writingJournal;
        private readonly IHasIsActive _hasIsActive;

        private string _hint, _overlayHelpId;

        public MelmedexOptionColorBoxViewModel(string journalActionName, IHasIsActive hasIsActive, string label)
        {
            _hasIsActive = hasIsActive;
            _settingValue = new Flag();
            _writingJournal = new Flag();
            _journalAction = new JournalExecutableAction(journalActionName);
            _journalAction.Execute += JournalAction_Execute;
            _label = new OptionLabelViewModel { Text = label };
            _colorBox = new OptionColorBoxViewModel();
            _colorBox.PropertyChanged += ColorBoxPropertyChanged;
            Options = new System.Collections.ObjectModel.ObservableCollection<IOptionBaseViewModel> { _label, _colorBox };
        }

        #region From older MelmedexOptionColorBoxViewModel which had color property directly

        /// <summary>
        /// Nothing is replayed while the owner is inactive. A replay sets the box without
        /// _settingValue, so ColorBoxPropertyChanged then journals the color again and raises
        /// ValueChanged.
        /// </summary>
        private void JournalAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (!_hasIsActive.IsActive)
                return;
            if (_writingJournal.Value)
                return;
            // Only a single-parameter entry is read; for example "#FF0000FF" parses to A=255, R=0,
            // G=0, B=255 and then becomes the same System.Drawing color.
            if (e.Parameters.Length == 1)
            {
                var m = (Color)ColorConverter.ConvertFromString(e.Parameters[0]);
                _colorBox.Value = DrawingColor.FromArgb(m.A, m.R, m.G, m.B);
            }
        }

        private void ColorBoxPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other box property are ignored.
            if (e.PropertyName == "Value")
            {
                if (!_settingValue.Value)
                {
                    using (new SetFlag(_writingJournal, true, true))
                    {
                        // The System.Drawing value is rebuilt as a WPF Color because its ToString
                        // gives the "#AARRGGBB" text that ColorConverter reads back during a
                        // replay.
                        _journalAction.DoJournalIn(Color.FromArgb( Value.A, Value.R, Value.G, Value.B).ToString());
                    }
                    if (ValueChanged != null)
                        ValueChanged(this, new EventArgs());
                }
            }
        }

        #endregion

        #region IOption implementation

        public event EventHandler ValueChanged;

        public string CommandName => null;

        public string Hint
        {
            get { return _hint; }
            set
            {
                // The tooltip is rebuilt only when the text really changes; a null or empty hint
                // removes it.
                if (_hint != value)
                {
                    _hint = value;
                    if (!string.IsNullOrEmpty(_hint))
                        ToolTip = new MelmedexOptionToolTipViewModel { Text = _hint } ;
                    else
                        ToolTip = null;
                }
            }
        }

        public string OverlayHelpId
        {
            get { return _overlayHelpId; }
            set { _overlayHelpId = value; }
        }

        public DrawingColor Value
        {
            get { return _colorBox.Value; }
            // Sets from code go through the _settingValue flag, so they are neither journaled nor
            // reported through ValueChanged.
            set{ using (new SetFlag(_settingValue, true, true)){ _colorBox.Value = value; }}
        }

        public void Dispose()
        { }
        #endregion
    }
}
