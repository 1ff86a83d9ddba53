using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Base of the text box options: the text, its entry command, watermark, editing, focus,
    /// alignment, treatment and scrolling a text box view binds to.
    /// </summary>
    public abstract class OptionBaseTextBoxViewModel : OptionBaseViewModel, IBaseTextBoxViewModel
    {
        private string _text;
        private ICommand _textEnteredCommand;
        private string _watermark;
        private bool _readOnly;
        private bool _autoFocus;
        private bool _editing;
        private OptionTextBoxEditMode _editMode;
        /// <summary>
        /// A text box edits its text unless told otherwise.
        /// </summary>
        private bool _canEditText = true;
        private OptionTextWrapping _textWrapping;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;
        private OptionTextBoxTreatment _textBoxTreatment;
        /// <summary>
        /// Outer alignment defaults to Stretch, as the numeric text box's does.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        private OptionHorizontalAlignment _horizontalContentAlignment;
        private OptionVerticalAlignment _verticalContentAlignment;
        private OptionScrollBarVisibility _horizontalScrollVisibility;
        private OptionScrollBarVisibility _verticalScrollVisibility;
        private bool _returnTreatedAsCharacter;
        /// <summary>
        /// No limit on the number of lines (the WPF text box's own default).
        /// </summary>
        private int _maxLines = int.MaxValue;
        private bool _showOverflowTooltip;

        /// <inheritdoc/>
        public event EventHandler Focus;

        /// <inheritdoc/>
        public string Text { get => _text; set => SetProperty(ref _text, value); }

        /// <inheritdoc/>
        public ICommand TextEnteredCommand { get => _textEnteredCommand; set => SetProperty(ref _textEnteredCommand, value); }

        /// <inheritdoc/>
        public string Watermark { get => _watermark; set => SetProperty(ref _watermark, value); }

        /// <inheritdoc/>
        public bool ReadOnly { get => _readOnly; set => SetProperty(ref _readOnly, value); }

        /// <inheritdoc/>
        public bool AutoFocus { get => _autoFocus; set => SetProperty(ref _autoFocus, value); }

        /// <inheritdoc/>
        public bool Editing { get => _editing; set => SetProperty(ref _editing, value); }

        /// <inheritdoc/>
        public OptionTextBoxEditMode EditMode { get => _editMode; set => SetProperty(ref _editMode, value); }

        /// <inheritdoc/>
        public bool CanEditText { get => _canEditText; set => SetProperty(ref _canEditText, value); }

        /// <inheritdoc/>
        public OptionTextWrapping TextWrapping { get => _textWrapping; set => SetProperty(ref _textWrapping, value); }

        /// <inheritdoc/>
        public OptionTextAlignment TextAlignment { get => _textAlignment; set => SetProperty(ref _textAlignment, value); }

        /// <inheritdoc/>
        public OptionTextTrimming TextTrimming { get => _textTrimming; set => SetProperty(ref _textTrimming, value); }

        /// <inheritdoc/>
        public OptionTextBoxTreatment TextBoxTreatment { get => _textBoxTreatment; set => SetProperty(ref _textBoxTreatment, value); }

        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalAlignment { get => _horizontalAlignment; set => SetProperty(ref _horizontalAlignment, value); }

        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalAlignment { get => _verticalAlignment; set => SetProperty(ref _verticalAlignment, value); }

        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalContentAlignment { get => _horizontalContentAlignment; set => SetProperty(ref _horizontalContentAlignment, value); }

        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalContentAlignment { get => _verticalContentAlignment; set => SetProperty(ref _verticalContentAlignment, value); }

        /// <inheritdoc/>
        public OptionScrollBarVisibility HorizontalScrollVisibility { get => _horizontalScrollVisibility; set => SetProperty(ref _horizontalScrollVisibility, value); }

        /// <inheritdoc/>
        public OptionScrollBarVisibility VerticalScrollVisibility { get => _verticalScrollVisibility; set => SetProperty(ref _verticalScrollVisibility, value); }

        /// <inheritdoc/>
        public bool ReturnTreatedAsCharacter { get => _returnTreatedAsCharacter; set => SetProperty(ref _returnTreatedAsCharacter, value); }

        /// <inheritdoc/>
        public int MaxLines { get => _maxLines; set => SetProperty(ref _maxLines, value); }

        /// <inheritdoc/>
        public bool ShowOverflowTooltip { get => _showOverflowTooltip; set => SetProperty(ref _showOverflowTooltip, value); }

        /// <inheritdoc/>
        public void RaiseFocusEvent()
        {
            Focus?.Invoke(this, EventArgs.Empty);
        }
    }
}
