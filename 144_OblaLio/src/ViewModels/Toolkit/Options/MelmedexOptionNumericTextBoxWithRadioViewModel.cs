using System;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionNumericTextBoxWithRadioViewModel : MelmedexOptionNumericTextBoxViewModel, IInputOptionWithCheck, ICheckBoxOption
    {
        private readonly Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel _column;
        private readonly MelmedexOptionRadioButtonViewModel _radioButton;

        /// <summary>
        /// The radio button runs the UI command radioButtonCommandName (passed where other inputs
        /// pass a label) and takes the label column's place; the value follows the slider when
        /// the drag ends.
        /// </summary>
        public MelmedexOptionNumericTextBoxWithRadioViewModel(string journalActionName, IHasIsActive hasIsActive, string radioButtonCommandName, OblaLio.UserInterface.OptionValueType valueType, bool showSlider)
            : base(journalActionName, hasIsActive, radioButtonCommandName, valueType, showSlider, false)
        {
            _radioButton = new MelmedexOptionRadioButtonViewModel(radioButtonCommandName);
            _column = new Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel();
            _column.Options.Add(_radioButton);
            // The base asked for the label column before the radio button was made.
            Options[0] = _column;
            _radioButton.CheckedChanged += CheckBoxCheckedChanged;
            ((Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base.IBaseViewModel)TextBox).Enabled = _radioButton.Checked;
        }

        /// <summary>
        /// Checked lives only in the radio button, so the two always agree.
        /// </summary>
        public bool Checked
        {
            get => _radioButton.Checked;
            set => _radioButton.Checked = value;
        }

        public event EventHandler CheckedChanged;

        /// <summary>
        /// The text box is enabled only while the radio is checked. CheckedChanged is raised before
        /// ValueChanged, so listeners see the new state first.
        /// </summary>
        private void CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            ((Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base.IBaseViewModel)TextBox).Enabled = _radioButton.Checked;
            CheckedChanged?.Invoke(this, new EventArgs());
            RaiseValueChanged();
        }

        /// <summary>
        /// The label column is replaced by the column passed in at construction.
        /// </summary>
        protected override Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel CreateLabelColumn(string label)
        {
            return _column;
        }
        
    }
}
