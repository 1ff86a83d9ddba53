/*
 * A labelled text-box option row that keeps its text box and a journal action in step. User edits
 * to the text are written to the journal and raise ValueChanged, and journal playback sets Value.
 * Two flags stop the two from feeding each other: _settingValue marks writes made in code, so
 * TextBoxPropertyChanged does not journal them, and _writingJournal marks journaling in progress,
 * so the playback handler ignores it. Dispose only sets _disposed, which playback and SetValue
 * check.
 */
using System;
using System.ComponentModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using OblaLio.Journal;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionTextBoxViewModel : Melmedex.Toolkit.Wpf.ViewModels.Options.OptionRowContainerViewModel,
        ITextInputOption
    {
        private readonly Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionLabelViewModel _label;
        protected readonly Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionTextBoxViewModel _textBox;
        private string _hint;
        /// <summary>
        /// Protected so derived rows can mark their own writes made in code.
        /// </summary>
        protected readonly Flag _settingValue;
        private readonly Flag _writingJournal;
        private readonly JournalExecutableAction _journalAction;
        /// <summary>
        /// Playback is applied only while this reports active.
        /// </summary>
        private readonly IHasIsActive _hasIsActive;
        protected bool _disposed;

        public MelmedexOptionTextBoxViewModel(string label, string journalActionName, IHasIsActive hasIsActive)
        {
            this._hasIsActive = hasIsActive;
            this._settingValue = new Flag();
            this._writingJournal = new Flag();
            this._journalAction = new JournalExecutableAction(journalActionName);
            this._journalAction.Execute += this.JournalAction_Execute;
            this._label = new Melmedex.Toolkit.Wpf.ViewModels.Options.OptionLabelViewModel { Text = label };
            this._textBox = new Melmedex.Toolkit.Wpf.ViewModels.Options.OptionTextBoxViewModel();
            this._textBox.PropertyChanged += this.TextBoxPropertyChanged;
            // The row shows the label first, then the text box.
            this.Options = new System.Collections.ObjectModel.ObservableCollection<IOptionBaseViewModel> { this._label, this._textBox };
        }

        private void JournalAction_Execute(object sender, JournalActionEventArgs e)
        {
            while (true)
            {
                if (this._disposed)
                    return;
                // Playback is ignored while the owner is inactive.
                if (!this._hasIsActive.IsActive)
                    return;
                // Skips playback while this object is writing its own entry, so that entry is not
                // applied back to the text box.
                if (this._writingJournal.Value)
                    return;
                // One parameter sets the text, none clears it, and any other count is ignored.
                if (e.Parameters.Length == 1)
                {
                    var str = e.Parameters[0];
                    // The Value setter raises _settingValue, so this change is neither journaled
                    // again nor reported through ValueChanged.
                    this.Value = str;
                }

                if (e.Parameters.Length == 0)
                {
                    var static_str = string.Empty;
                    this.Value = static_str;
                }

                return;
            }
        }

        protected virtual void TextBoxPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Preview changes are forwarded whatever the flags, as EnterPreview when previewing
            // starts and LeavePreview when it stops.
            if (e.PropertyName == "Previewing")
            {
                if (this._textBox.Previewing && this.EnterPreview != null)
                    this.EnterPreview(this, new EventArgs());
                if (!this._textBox.Previewing && this.LeavePreview != null)
                    this.LeavePreview(this, new EventArgs());
            }

            // Only Text changes that do not come from Value or SetValue go on to be journaled.
            if (!(e.PropertyName == "Text") || this._settingValue.Value)
                return;
            using (new SetFlag(this._writingJournal, true, true))
            {
                this._journalAction.DoJournalIn(this._textBox.Text);
            }

            // Raised after the journal entry, and only for those unflagged text changes.
            if (this.ValueChanged != null)
                this.ValueChanged(this, new EventArgs());
        }

        public event EventHandler EnterPreview;

        public event EventHandler LeavePreview;

        public string CommandName => (string) null;

        public string Hint
        {
            get => this._hint;
            set
            {
                while (true)
                {
                    // An equal value changes nothing. A non-empty hint gets a new tooltip, and a
                    // null or empty hint clears the tooltip.
                    if (this._hint != value)
                    {
                        this._hint = value;
                        if (!string.IsNullOrEmpty(this._hint))
                        {
                            this.ToolTip = (Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionToolTipViewModel) new MelmedexOptionToolTipViewModel()
                            {
                                Text = this._hint
                            };
                            break;
                        }

                        this.ToolTip = (Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionToolTipViewModel) null;
                    }

                    break;
                }
            }
        }

        public virtual string Value
        {
            get => this._textBox.Text;
            set
            {
                // The write is made under _settingValue, so the text-box handler neither journals
                // it nor raises ValueChanged.
                using (new SetFlag(this._settingValue, true, true))
                {
                    this._textBox.Text = value;
                }
            }
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// The display width the tool asks for; kept here, as the toolkit's text box takes no width.
        /// </summary>
        public int Width { get; set; }

        public void Dispose()
        {
            // Makes later playback and SetValue calls do nothing. The subscriptions made in the
            // constructor stay attached.
            this._disposed = true;
        }

        public void SetValue(string value)
        {
            while (true)
            {
                if (this._disposed)
                    return;
                // Editing is turned off for the write and restored in finally, even if the write
                // throws. The break leaves the loop after the flag is released.
                var editing = this._textBox.Editing;
                try
                {
                    using (new SetFlag(this._settingValue, true, true))
                    {
                        this._textBox.Editing = false;
                        this._textBox.Text = value;
                        break;
                    }
                }
                finally
                {
                    this._textBox.Editing = editing;
                }
            }
        }
    }
}
