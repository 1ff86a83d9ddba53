using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for the option which will display a bitmap within the option.
    /// </summary>
    public interface IOptionBitmapViewModel : IOptionBaseViewModel, IBasePanZoomViewModel
    {
        /// <summary>
        /// Gets or sets the raw bitmap data to be displayed.
        /// </summary>
        object Bitmap { get; set; }
    }
}
