using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// This is the OptionStackedMenuItemViewModel class.
    /// Determines properties and methods that handle option base model related to stacked menu item.
    /// </summary>
    public class OptionStackedMenuItemViewModel : OptionBaseViewModel, IOptionStackedMenuItemViewModel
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
        private ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();

        /// <inheritdoc/>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            // The item starts with an empty Options collection, unlike OptionStackedMenuViewModel,
            // whose collection starts as null.
            get => _options;
            // Replacing the collection raises one change notification, and bindings then follow
            // the new instance.
            set => SetProperty(ref _options, value);
        }
    }
}
