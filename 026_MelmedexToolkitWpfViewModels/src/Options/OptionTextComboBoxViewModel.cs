using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Base class for any text combo box view model.
    /// </summary>
    public class OptionTextComboBoxViewModel : OptionBaseViewModel, IOptionTextComboBoxViewModel
    {
        /// <summary>
        /// Left null until assigned, so readers must handle a combo box with no values.
        /// </summary>
        private ObservableCollection<string> _values;
        /// <summary>
        /// Text is kept separately from the selected value, so typed text need not match any entry
        /// in Values.
        /// </summary>
        private string _text;
        /// <summary>
        /// -1 means no item is selected, which is the starting state.
        /// </summary>
        private int _selectedValueIndex = -1;
        /// <summary>
        /// False by default, so the text can be edited in place.
        /// </summary>
        private bool _readOnly;
        private OptionTextBoxTreatment _textBoxTreatment;
        /// <summary>
        /// The control stretches in both directions by default, while its content sits left and
        /// vertically centred.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        private OptionHorizontalAlignment _horizontalContentAlignment = OptionHorizontalAlignment.Left;
        private OptionVerticalAlignment _verticalContentAlignment = OptionVerticalAlignment.Center;

        /// <summary>
        /// Gets or sets the collection of possible string values.
        /// </summary>
        public ObservableCollection<string> Values
        {
            get { return _values; }
            set { SetProperty(ref _values, value); }
        }

        /// <summary>
        /// Gets or sets the text in the box.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the box can be modified in place.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set { SetProperty(ref _readOnly, value); }
        }

        /// <summary>
        /// Gets or sets the index of the currently selected item in the text box drop-down menu.
        /// </summary>
        public int SelectedValueIndex
        {
            get { return _selectedValueIndex; }
            // The setter does not check the index against Values; keep it at -1 or within the
            // range of the current list.
            set { SetProperty(ref _selectedValueIndex, value); }
        }

        /// <summary>
        /// Gets or sets the appearance and type of text box.
        /// </summary>
        public OptionTextBoxTreatment TextBoxTreatment
        {
            get { return _textBoxTreatment; }
            // Left at the enum's default member until assigned.
            set { SetProperty(ref _textBoxTreatment, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment.
        /// </summary>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment; }
            set { SetProperty(ref _horizontalAlignment, value); }
        }

        /// <summary>
        /// Gets or sets the vertical alignment.
        /// </summary>
        public OptionVerticalAlignment VerticalAlignment
        {
            get { return _verticalAlignment; }
            set { SetProperty(ref _verticalAlignment, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal content alignment.
        /// </summary>
        public OptionHorizontalAlignment HorizontalContentAlignment
        {
            get { return _horizontalContentAlignment; }
            set { SetProperty(ref _horizontalContentAlignment, value); }
        }

        /// <summary>
        /// Gets or sets the vertical content alignment.
        /// </summary>
        public OptionVerticalAlignment VerticalContentAlignment
        {
            get { return _verticalContentAlignment; }
            set { SetProperty(ref _verticalContentAlignment, value); }
        }
    }
}
