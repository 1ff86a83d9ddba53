/*
 * Holds the settings for an option whose text is built from a sequence of inline view models,
 * along with its placement, wrapping, text alignment and trimming. Its members and defaults match
 * the non-selectable inline text option; only the implemented interface,
 * IOptionInlineSelectableTextViewModel, differs. Every setter passes its backing field by
 * reference to the base SetProperty.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionInlineSelectableTextViewModel : OptionBaseViewModel, IOptionInlineSelectableTextViewModel
    {
        /// <summary>
        /// The collection starts null, so a consumer must assign one before adding items. Replacing
        /// the whole collection goes through SetProperty, while adding or removing items only
        /// raises the collection's own CollectionChanged event.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<IInlineBaseViewModel> _inlines;
        private OptionHorizontalAlignment _horizontalAlignment;
        /// <summary>
        /// Vertical alignment defaults to Top and wrapping to NoWrap. Horizontal alignment, text
        /// alignment and trimming start at their enums' zero values.
        /// </summary>
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Top;
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;

        ///<inheritdoc cref="IOptionInlineSelectableTextViewModel.Inlines"/>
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
