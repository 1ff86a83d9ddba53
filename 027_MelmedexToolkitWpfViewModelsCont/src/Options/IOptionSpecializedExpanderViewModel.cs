using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionSpecializedExpanderViewModel class.
    /// Defines a user control with an option list box to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionSpecializedExpanderViewModel : IOptionBaseExpanderViewModel, IBaseAlignableViewModel
    {
        /// <summary>
        /// Gets or sets a value that determines whether the expander header should be hidden.
        /// </summary>
        bool HeaderCondensed { get; set; }

        /// <summary>
        /// Gets or sets the option to display in the header.
        /// </summary>
        IOptionBaseViewModel HeaderOption { get; set; }
    }
}
