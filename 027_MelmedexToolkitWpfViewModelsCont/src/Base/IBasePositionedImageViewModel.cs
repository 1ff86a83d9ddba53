namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A positioned image view-model.
    /// </summary>
    public interface IBasePositionedImageViewModel : IBaseImageViewModel
    {
        /// <summary>
        /// Gets or sets where the image is to be positioned.
        /// </summary>
        OptionLayoutPosition ImagePosition { get; set; }
    }
}
