using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// This is the OptionStackedMenuViewModel class.
    /// Determines properties and methods that handle option base model for stacked menu.
    /// </summary>
    public class OptionStackedMenuViewModel : OptionBaseViewModel, IOptionStackedMenuViewModel
    {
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
        /// var <see cref="Options"/>
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options;

        /// <inheritdoc/>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            // Options starts as null here, so a caller must assign a collection before adding to
            // it or enumerating it.
            get => _options;
            // Only replacing the whole collection raises a notification from this property. Item
            // changes come from the collection's own events.
            set => SetProperty(ref _options, value);
        }
    }
}
