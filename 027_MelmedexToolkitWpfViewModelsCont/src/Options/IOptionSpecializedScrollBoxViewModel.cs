using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionSpecializedScrollBoxViewModel class.
    /// Defines a scroll box option with option values to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionSpecializedScrollBoxViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseOptionValueSelectionViewModel,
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
