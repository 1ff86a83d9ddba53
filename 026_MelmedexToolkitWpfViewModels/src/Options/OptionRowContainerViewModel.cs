using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Collections.ObjectModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class for the options of <see cref="RowContainer"/>s.
    /// </summary>
    public class OptionRowContainerViewModel : OptionBaseViewModel, IOptionRowContainerViewModel
    {
        /// <summary>
        /// Starts as null, unlike the reviewer's list, so the collection must be assigned before
        /// items can be added.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options;
        /// <inheritdoc/>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get { return _options; }
            set { SetProperty(ref _options, value); }
        }

        private string _guidedHelpKey;
        /// <summary>
        /// The guided help entry shown for the row (the program's overlay help id).
        /// </summary>
        public string GuidedHelpKey
        {
            get { return _guidedHelpKey; }
            set { SetProperty(ref _guidedHelpKey, value); }
        }
    }
}
