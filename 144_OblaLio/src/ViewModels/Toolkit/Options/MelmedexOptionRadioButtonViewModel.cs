/*
 * Wraps a UI command as a radio button row and keeps the two in step both ways. OnUpdate copies
 * the command's Checked and Text into the row. A Checked change on the row is written back to the
 * command and announced through CheckedChanged. The row is its own ICommand, so activating it goes
 * through OnExecute and then the base command handling.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Journal;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionRadioButtonViewModel : MelmedexOptionCommandViewModel, IOptionRadioButtonViewModel, ICheckBoxOption
    {
        public event EventHandler CheckedChanged;

        public MelmedexOptionRadioButtonViewModel(string commandName, bool hideOnDisabled = false) : base(commandName, hideOnDisabled)
        {
            // Update runs once here so the row starts with the command's current checked state and
            // text.
            Command = this;
            Update();
        }

        protected override void OnUpdate(UICommand command)
        {
            // Assigns only when the values differ, so an unchanged command never sends a Checked
            // write back through OnPropertyChanged.
            if (Checked != command.Checked)
            {
                Checked = command.Checked;
            }
            if (Text != command.Text)
            {
                Text = command.Text;
            }
        }

        protected override void OnExecute(UICommand command)
        {
            // During journal replay, the row checks itself before the command runs, so the
            // replayed run leaves the row checked.
            if (JournalManager.Instance.IsJournalRunning)
            {
                Checked = true;
            }
            base.OnExecute(command);
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The inequality test stops the echo when the change came from OnUpdate.
            // CheckedChanged fires whenever the row's checked state changes.
            if (propertyName == "Checked")
            {
                if (UICommand.Checked != Checked)
                {
                    UICommand.Checked = Checked;
                }
                CheckedChanged?.Invoke(this, new EventArgs());
            }
            base.OnPropertyChanged(propertyName);
        }

        private string _text;
        public virtual string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        private ICommand _command;
        public virtual ICommand Command
        {
            get { return _command; }
            set { SetProperty(ref _command, value); }
        }

        private bool _checked;
        public virtual bool Checked
        {
            get { return _checked; }
            set { SetProperty(ref _checked, value); }
        }

        private string _group;
        public virtual string Group
        {
            get { return _group; }
            set { SetProperty(ref _group, value); }
        }
    }
}
