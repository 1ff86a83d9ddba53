/*
 * Holds the settings for an option that renders text as a list of IInlineBaseViewModel inlines,
 * together with horizontal and vertical placement, wrapping, text alignment and trimming. It
 * mirrors the selectable inline text option member for member and default for default, differing
 * only in implementing IOptionInlineTextViewModel. Each property reads its field and writes
 * through the base SetProperty.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionInlineTextViewModel : OptionBaseViewModel, IOptionInlineTextViewModel
    {
        /// <summary>
        /// Null until assigned. Swapping in a new ObservableCollection goes through the setter and
        /// SetProperty. Changes to the items of an existing collection never reach this setter and
        /// are signalled by that collection instead.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<IInlineBaseViewModel> _inlines;
        private OptionHorizontalAlignment _horizontalAlignment;
        /// <summary>
        /// Top and NoWrap are the only explicit defaults; the other three settings begin at their
        /// enums' zero values.
        /// </summary>
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Top;
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;

        ///<inheritdoc cref="IOptionInlineTextViewModel.Inlines"/>
        public System.Collections.ObjectModel.ObservableCollection<IInlineBaseViewModel> Inlines
        {
            get => _inlines;
            set => SetProperty(ref _inlines, value);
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
    }
}
