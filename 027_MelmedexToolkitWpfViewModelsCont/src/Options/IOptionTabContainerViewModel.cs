using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionTabContainerViewModel class.
    /// Defines a tabbed user interface with options for the body content of each tab item
    /// to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionTabContainerViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel
    {
        /// <summary>
        /// Gets or sets the list of globally available tabs in the tab control.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<IOptionTabItemViewModel> Tabs { get; set; }

        /// <summary>
        /// Gets or sets the tab control treatment.
        /// </summary>
        OptionTabControlTreatment TabControlTreatment { get; set; }

        /// <summary>
        /// Gets or sets the backgroud treatment of the tab control.
        /// </summary>
        OptionTabControlBackgroundTreatment TabControlBackgroundTreatment { get; set; }

        /// <summary>
        /// Gets or sets the border treatment of the tab control.
        /// </summary>
        OptionTabControlBorderTreatment TabControlBorderTreatment { get; set; }

        /// <summary>
        /// Gets or sets the header option.
        /// </summary>
        IOptionBaseViewModel HeaderOption { get; set; }

        /// <summary>
        /// Gets or sets the after tab option.
        /// </summary>
        IOptionBaseViewModel AfterTabOption { get; set; }
    }
}
