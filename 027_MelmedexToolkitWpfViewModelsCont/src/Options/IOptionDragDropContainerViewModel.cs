using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for any option which can hosts drag and drop reorderable child options.
    /// </summary>
    public interface IOptionDragDropContainerViewModel : IOptionBaseViewModel,
                                                         IBaseAlignableViewModel,
                                                         IBaseOptionListViewModel,
                                                         IBaseDragDropListViewModel,
                                                         IBaseSelectableItemsViewModel
    {
        /// <summary>
        /// Gets or sets the type of visual item selection mechanism to apply to the control.
        /// </summary>
        OptionDragDropItemSelectionTreatment SelectionTreatment { get; set; }
    }
}
