using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Base class for any text box view model.
    /// </summary>
    public class OptionTextBoxViewModel : OptionBaseTextBoxViewModel, IOptionTextBoxViewModel
    {
        /// <summary>
        /// Key state is pushed in by the view, so these flags only hold what the view last
        /// reported.
        /// </summary>
        private bool _ctrlKeyPressed;
        private bool _shiftKeyPressed;
        private bool _altKeyPressed;
        /// <summary>
        /// Null means no single-character shortcut is set.
        /// </summary>
        private string _singleCharacterShort;
        private string _singleCharacterLong;
        /// <summary>
        /// Left at the enum's default member until assigned.
        /// </summary>
        private OptionTextBoxMode _mode;
        /// <summary>
        /// Defaults to updating the source on every property change rather than waiting for another
        /// trigger.
        /// </summary>
        private OptionSourceUpdatedMode _updatedMode = OptionSourceUpdatedMode.PropertyChanged;

        /// <summary>
        /// Gets or sets a value indicating whether the Control key is currently being pressed.
        /// </summary>
        public bool CtrlKeyPressed
        {
            get { return _ctrlKeyPressed; }
            // Each key flag changes independently; a combination is seen only by reading all
            // three.
            set { SetProperty(ref _ctrlKeyPressed, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Shift key is currently being pressed.
        /// </summary>
        public bool ShiftKeyPressed
        {
            get { return _shiftKeyPressed; }
            set { SetProperty(ref _shiftKeyPressed, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Alt key is currently being pressed.
        /// </summary>
        public bool AltKeyPressed
        {
            get { return _altKeyPressed; }
            set { SetProperty(ref _altKeyPressed, value); }
        }

        /// <summary>
        /// Gets or sets the single character used as a shortcut for editing.
        /// </summary>
        public string SingleCharacterShort
        {
            get { return _singleCharacterShort; }
            set { SetProperty(ref _singleCharacterShort, value); }
        }

        /// <summary>
        /// Gets or sets the single character used as a shortcut for editing (Shift is included in the option).
        /// </summary>
        public string SingleCharacterLong
        {
            // Unlike SingleCharacterShort, this shortcut already includes Shift.
            get { return _singleCharacterLong; }
            set { SetProperty(ref _singleCharacterLong, value); }
        }

        /// <summary>
        /// Gets or sets an option indicating whether the text content can span multiple lines.
        /// </summary>
        public OptionTextBoxMode Mode
        {
            get { return _mode; }
            set { SetProperty(ref _mode, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating how the binding source is updated.
        /// </summary>
        public OptionSourceUpdatedMode UpdatedMode
        {
            get { return _updatedMode; }
            set { SetProperty(ref _updatedMode, value); }
        }
    }
}
