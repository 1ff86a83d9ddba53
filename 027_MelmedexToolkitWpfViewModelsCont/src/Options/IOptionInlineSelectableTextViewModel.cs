using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for any option which is to enable inline text with the ability to change the text property. As a limited richtext representation
    /// </summary>
    public interface IOptionInlineSelectableTextViewModel : IOptionBaseViewModel,
                                                            IBaseAlignableTextViewModel,
                                                            IBaseAlignableViewModel
    {
        /// <summary>
        /// Gets or sets a collection of the inline viewmodels (e.g. plaintext, headertext, and linktext) to be displayed within an editible and selectable text field.
        /// </summary>
        ObservableCollection<IInlineBaseViewModel> Inlines { get; set; }
    }
}
