using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionListBoxViewModel class.
    /// Defines the data type, default value, and metadata for a list box option
    /// to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionListBoxViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseStringImageSelectionViewModel, IBaseStringValueSelectionViewModel, 
                                               IBaseStringToolTipSelectionViewModel, IBaseStringIdSelectionViewModel, IBaseOrientedViewModel, IBaseDeselectViewModel,
                                               IBaseListBoxTreatmentViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating if the child listboxitems will all have the same widths.
        /// </summary>
        bool UseUniformHorizontalItems { get; set; }

        /// <summary>
        /// Gets or sets the horizontal alignement of the item's text.
        /// </summary>
        OptionHorizontalAlignment ItemTextHorizontalAlignment { get; set; }
    }
}
