/*
 * View models for tool option controls: a button, a check box tied to a UI command, and a numeric
 * text box led by a check box. The check box keeps its Checked and Text in step with its
 * UICommand, pushing local Checked changes back to the command and raising CheckedChanged. The
 * numeric variant puts such a check box where its base would show a label. Toggling it enables or
 * disables the text box and reports a value change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using OblaLio.Journal;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionButtonViewModel : MelmedexOptionButtonBaseViewModel, IOptionButtonViewModel
    {
        private OptionButtonClickMode _clickMode;

        public MelmedexOptionButtonViewModel(string commandName, bool showText = false, bool showImage = true, bool hideOnDisabled = false) : base(commandName, showText, showImage, hideOnDisabled)
        {
        }
        public OptionButtonTextType ButtonTextType { get; set; }

        public bool ReadOnly { get; set; }

        public OptionButtonClickMode ClickMode
        {
            get => _clickMode;
            // ClickMode goes through SetProperty. ButtonTextType and ReadOnly are plain
            // auto-properties and raise no change notice.
            set => SetProperty(ref _clickMode, value);
        }

        public object ImageSource
        {
            // ImageSource is just another name for the base ImageKey.
            get => ImageKey;
            set => ImageKey = value;
        }
    }

    internal class MelmedexOptionNumericTextBoxWithCheckViewModel : MelmedexOptionNumericTextBoxViewModel, IInputOptionWithCheck
    {
        private readonly OptionContainerViewModel _column;
        private readonly MelmedexOptionCheckBoxViewModel _checkBox;

        public event EventHandler CheckedChanged;

        /// <summary>
        /// The check box runs the UI command checkBoxCommandName (passed where other inputs pass a
        /// label) and takes the label column's place; the value follows the slider when the drag
        /// ends.
        /// </summary>
        public MelmedexOptionNumericTextBoxWithCheckViewModel(string journalActionName, IHasIsActive hasIsActive, string checkBoxCommandName, OblaLio.UserInterface.OptionValueType valueType, bool showSlider)
            : base(journalActionName, hasIsActive, checkBoxCommandName, valueType, showSlider, false)
        {
            // The check box is built from the command name that the base constructor received in
            // place of a label.
            _checkBox = new MelmedexOptionCheckBoxViewModel(checkBoxCommandName);
            _column = new OptionContainerViewModel();
            _column.Options.Add(_checkBox);
            // The base asked for the label column before the check box was made.
            Options[0] = _column;
            _checkBox.CheckedChanged += CheckBoxCheckedChanged;
            // The initial enabled state comes from the check box, which read Checked from its
            // command in its own constructor.
            TextBox.Enabled = _checkBox.Checked;
        }

        public bool Checked
        {
            get => _checkBox.Checked;
            set => _checkBox.Checked = value;
        }

        /// <summary>
        /// The text box is enabled first, then CheckedChanged is raised, then ValueChanged, so
        /// listeners read the value with the new check state already applied.
        /// </summary>
        private void CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            while (true)
            {
                TextBox.Enabled = _checkBox.Checked;

                CheckedChanged?.Invoke(this, new EventArgs());
                RaiseValueChanged();
                break;
            }
        }

        /// <summary>
        /// Returns the field as it is at call time. During base construction that is still null,
        /// which is why the constructor replaces Options[0].
        /// </summary>
        protected override IOptionBaseViewModel CreateLabelColumn(string label)
        {
            return _column;
        }
    }

    internal class MelmedexOptionCheckBoxViewModel : MelmedexOptionCommandViewModel, IOptionCheckBoxViewModel, ICheckBoxOption
    {
        private string _text;
        private ICommand _command;
        private bool _checked;

        public event EventHandler CheckedChanged;

        public MelmedexOptionCheckBoxViewModel(string commandName, bool hideOnDisabled = false) : base(commandName, hideOnDisabled)
        {
            // The view model serves as its own ICommand, and Update pulls the command's current
            // Checked and Text.
            Command = this;
            Update();
        }

        /// <summary>
        /// Values are copied only when they differ, so an unchanged command causes no property
        /// change.
        /// </summary>
        protected override void OnUpdate(UICommand command)
        {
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
            // During journal playback, Checked is flipped here before the base runs the command.
            if (JournalManager.Instance.IsJournalRunning)
            {
                Checked = !Checked;
            }
            base.OnExecute(command);
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Only a Checked change that disagrees with UICommand is written back and raises
            // CheckedChanged. A value already matching the command raises nothing extra.
            if (propertyName == "Checked" && UICommand.Checked != Checked)
            {
                UICommand.Checked = Checked;
                CheckedChanged?.Invoke(this, new EventArgs());
            }
            base.OnPropertyChanged(propertyName);
        }

        public virtual string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public virtual ICommand Command
        {
            get => _command;
            set => SetProperty(ref _command, value);
        }

        public virtual bool Checked
        {
            get => _checked;
            set => SetProperty(ref _checked, value);
        }
    }
}
