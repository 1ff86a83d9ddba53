using System.Collections.ObjectModel;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// This is the OptionTabItemViewModel class.
    /// Determines properties and methods that handle option base model related to tab item.
    /// </summary>
    public class OptionTabItemViewModel : OptionBaseViewModel, IOptionTabItemViewModel
    {
        /// <summary>
        /// var <see cref="Options"/>
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();

        /// <inheritdoc/>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            // Options starts as an empty collection, so content can be added to a new tab without
            // assigning a collection first.
            get => _options;
            set => SetProperty(ref _options, value);
        }

        /// <summary>
        /// var <see cref="Orientation"/>
        /// </summary>
        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.LeftToRight;

        /// <inheritdoc/>
        public OptionLayoutOrientation Orientation
        {
            // LeftToRight is the explicit starting orientation, while the split button leaves its
            // Orientation at the enum default.
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }

        /// <summary>
        /// var <see cref="VerticalScrollVisibility"/>
        /// </summary>
        private OptionScrollBarVisibility _verticalScrollVisibility = OptionScrollBarVisibility.Auto;

        /// <inheritdoc/>
        public OptionScrollBarVisibility VerticalScrollVisibility
        {
            // Vertical scrolling starts as Auto, while horizontal visibility keeps its enum
            // default. The two axes therefore start with different settings.
            get => _verticalScrollVisibility;
            set => SetProperty(ref _verticalScrollVisibility, value);
        }

        /// <summary>
        /// var <see cref="VerticalScrollPosition"/>
        /// </summary>
        private OptionVerticalScrollPosition _verticalScrollPosition;

        /// <inheritdoc/>
        public OptionVerticalScrollPosition VerticalScrollPosition
        {
            // The scroll positions are stored values only. This class never moves them when the
            // Options collection changes.
            get => _verticalScrollPosition;
            set => SetProperty(ref _verticalScrollPosition, value);
        }

        /// <summary>
        /// var <see cref="HorizontalScrollVisibility"/>
        /// </summary>
        private OptionScrollBarVisibility _horizontalScrollVisibility;

        /// <inheritdoc/>
        public OptionScrollBarVisibility HorizontalScrollVisibility
        {
            get => _horizontalScrollVisibility;
            set => SetProperty(ref _horizontalScrollVisibility, value);
        }

        /// <summary>
        /// var <see cref="HorizontalScrollPosition"/>
        /// </summary>
        private OptionHorizontalScrollPosition _horizontalScrollPosition;

        /// <inheritdoc/>
        public OptionHorizontalScrollPosition HorizontalScrollPosition
        {
            get => _horizontalScrollPosition;
            set => SetProperty(ref _horizontalScrollPosition, value);
        }

        /// <summary>
        /// var <see cref="Expanded"/>
        /// </summary>
        private bool _expanded = true;

        /// <inheritdoc/>
        public bool Expanded
        {
            // Expanded starts true here, while the split button's Expanded starts false.
            get => _expanded;
            set => SetProperty(ref _expanded, value);
        }

        /// <summary>
        /// var <see cref="Text"/>
        /// </summary>
        private string _text;

        /// <inheritdoc/>
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <summary>
        /// var <see cref="ImageKey"/>
        /// </summary>
        private object _imageKey;

        /// <inheritdoc/>
        public object ImageKey
        {
            // ImageKey and ImageSource are untyped and start as null, and this class does not
            // prefer either one.
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
        }

        /// <summary>
        /// var <see cref="ImageSource"/>
        /// </summary>
        private object _imageSource;

        /// <inheritdoc/>
        public object ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }

        /// <summary>
        /// var <see cref="ImageStretch"/>
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;

        /// <inheritdoc/>
        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            set => SetProperty(ref _imageStretch, value);
        }

        /// <summary>
        /// var <see cref="Selected"/>
        /// </summary>
        private bool _selected;

        /// <inheritdoc/>
        public bool Selected
        {
            get => _selected;
            // Selected is a flag per tab. Nothing here stops several tabs in one container from
            // being selected at the same time.
            set => SetProperty(ref _selected, value);
        }

        /// <summary>
        /// var <see cref="ImagePosition"/>
        /// </summary>
        private OptionLayoutPosition _imagePosition;

        /// <inheritdoc/>
        public OptionLayoutPosition ImagePosition
        {
            get => _imagePosition;
            set => SetProperty(ref _imagePosition, value);
        }

        /// <summary>
        /// var <see cref="ClosePosition"/>
        /// </summary>
        private OptionTabClosePosition _closePosition;

        /// <inheritdoc/>
        public OptionTabClosePosition ClosePosition
        {
            get => _closePosition;
            // ClosePosition, CloseCommand and CloseCommandParameter are only stored. Closing does
            // not remove the tab from any container in this class.
            set => SetProperty(ref _closePosition, value);
        }

        /// <summary>
        /// var <see cref="CloseCommand"/>
        /// </summary>
        private ICommand _closeCommand;

        /// <inheritdoc/>
        public ICommand CloseCommand
        {
            get => _closeCommand;
            // CloseCommand starts as null, and nothing here supplies a default close action.
            set => SetProperty(ref _closeCommand, value);
        }

        /// <summary>
        /// var <see cref="CloseCommandParameter"/>
        /// </summary>
        private object _closeCommandParameter;

        /// <inheritdoc/>
        public object CloseCommandParameter
        {
            get => _closeCommandParameter;
            set => SetProperty(ref _closeCommandParameter, value);
        }
    }
}
