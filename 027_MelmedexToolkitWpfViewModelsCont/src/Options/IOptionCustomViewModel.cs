using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for a viewmodel which will host a custom control in a option control container.
    /// </summary>
    public interface IOptionCustomViewModel : IOptionBaseViewModel
    {
        /// <summary>
        /// Gets or sets the viewmodel {custom control) to be hosted inside the Option control.
        /// </summary>
        object ViewModel { get; set; }
    }
}
