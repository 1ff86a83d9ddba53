using System.Collections;
using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for any option that will show a accordion control which groups this into expanders.
    /// </summary>
    public interface IOptionAccordionViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseDragDropListViewModel
    {
        /// <summary>
        /// Gets or sets the expanders to be displayed by this option.
        /// </summary>
        ObservableCollection<IOptionBaseExpanderViewModel> Expanders { get; set; }

        /// <summary>
        /// Gets or sets the binding path for the Selected(Item) properties.
        /// </summary>
        IEnumerable Selection { get; set; }
    }
}
