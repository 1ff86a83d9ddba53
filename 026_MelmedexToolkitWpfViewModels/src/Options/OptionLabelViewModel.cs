/*
 * Holds the settings for an option that displays a single string of text: the text, its label type
 * and treatment, horizontal and vertical placement, wrapping, text alignment and trimming. Each
 * property returns its private field and passes that field by reference to the base SetProperty on
 * write. Unlike the image-label option, alignment here is one pair for the whole label.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionLabelViewModel : OptionBaseViewModel, IOptionLabelViewModel
    {
        /// <summary>
        /// Text starts null and is not replaced by any fallback here, so reads before assignment
        /// return null.
        /// </summary>
        private string _text;
        private OptionHorizontalAlignment _horizontalAlignment;
        /// <summary>
        /// Only vertical alignment (Top) and wrapping (NoWrap) have explicit defaults. Horizontal
        /// alignment, type, text alignment, trimming and label treatment start at their enums' zero
        /// values.
        /// </summary>
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Top;
        private OptionLabelType _type;
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;
        /// <summary>
        /// Label treatment is specific to this option; the image-label option carries Type but no
        /// treatment field.
        /// </summary>
        private OptionLabelTreatment _labelTreatment;

        ///<inheritdoc cref="IOptionLabelViewModel.Text"/>
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        ///<inheritdoc cref="IOptionTextViewModel.HorizontalAlignment"/>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        ///<inheritdoc cref="IOptionTextViewModel.VerticalAlignment"/>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        ///<inheritdoc cref="IOptionLabelViewModel.Type"/>
        public OptionLabelType Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        ///<inheritdoc cref="IOptionTextViewModel.TextWrapping"/>
        public OptionTextWrapping TextWrapping
        {
            get => _textWrapping;
            set => SetProperty(ref _textWrapping, value);
        }

        ///<inheritdoc cref="IOptionTextViewModel.TextAlignment"/>
        public OptionTextAlignment TextAlignment
        {
            get => _textAlignment;
            set => SetProperty(ref _textAlignment, value);
        }

        ///<inheritdoc cref="IOptionTextViewModel.TextTrimming"/>
        public OptionTextTrimming TextTrimming
        {
            get => _textTrimming;
            set => SetProperty(ref _textTrimming, value);
        }

        ///<inheritdoc cref="IOptionLabelViewModel.LabelTreatment"/>
        public OptionLabelTreatment LabelTreatment
        {
            get => _labelTreatment;
            set => SetProperty(ref _labelTreatment, value);
        }
    }
}
