namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An image with tooltip view-model.
    /// </summary>
    public interface IBaseImageWithToolTipViewModel : IBaseImageViewModel, IBasePositionedImageViewModel
    {
        /// <summary>
        /// Gets or sets image tooltip.
        /// </summary>
        IOptionToolTipViewModel ImageToolTip { get; set; }
    }
}
