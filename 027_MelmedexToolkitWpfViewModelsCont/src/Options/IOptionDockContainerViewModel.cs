using System.Collections.ObjectModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for any option which will function as a docking panel organizational container.
    /// </summary>
    public interface IOptionDockContainerViewModel : IOptionBaseViewModel
    {
        /// <summary>
        /// Gets or sets the collection of viewmodels describing the options and their positions in the dock container.
        /// </summary>
        ObservableCollection<IOptionDockContainerItemViewModel> Options { get; set; }

        /// <summary>
        /// Gets or sets whether the last item in the collection should always fill the container.
        /// </summary>
        bool LastChildFill { get; set; }
    }
}
