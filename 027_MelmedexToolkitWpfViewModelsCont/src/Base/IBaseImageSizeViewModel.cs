namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An image size view-model.
    /// </summary>
    public interface IBaseImageSizeViewModel : IBaseImageViewModel
    {
        /// <summary>
        /// Gets or sets size of image.
        /// </summary>
        OptionImageSize ImageSize { get; set; }

        /// <summary>
        /// Gets or sets contraint of image.
        /// </summary>
        OptionImageSizeConstraint ImageSizeConstraint { get; set; }
    }
}
