using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionScrollBoxViewModel class.
    /// Defines a scroll box option to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionScrollBoxViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseStringValueSelectionViewModel,
                                                 IBaseReadOnlyViewModel, IBaseExpandableViewModel, IBaseTextBoxTreatmentViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether the ListBox will synchronize scroll location with CurrentItem.
        /// </summary>
        bool? IsSynchronizedWithCurrentItem { get; set; }

        /// <summary>
        /// Gets or sets a value representing the delay in scroll synchronization when the CurrentItem changes.
        /// </summary>
        OptionScrollBoxDelay Delay { get; set; }
    }
}
