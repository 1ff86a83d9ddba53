using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for any option which is to behave as a label control, to label a GUI sub-element.
    /// </summary>
    public interface IOptionImageLabelViewModel : IOptionBaseViewModel,
                                                  IBaseImageSizeViewModel,
                                                  IBaseImageViewModel,
                                                  IBaseTextViewModel,
                                                  IBaseAlignableTextViewModel,
                                                  IBaseLabelTypeViewModel
    {
        /// <summary>
        /// Gets or sets the size of the text.
        /// </summary>
        OptionTextSize TextSize { get; set; }

        /// <summary>
        /// Gets or sets the horizontal alignment of the option's image.
        /// </summary>
        OptionHorizontalAlignment ImageHorizontalAlignment { get; set; }

        /// <summary>
        /// Gets or sets the vertical alignment of the option's image.
        /// </summary>
        OptionVerticalAlignment ImageVerticalAlignment { get; set; }

        /// <summary>
        /// Gets or sets the horizontal alignment of the option's text.
        /// </summary>
        OptionHorizontalAlignment TextHorizontalAlignment { get; set; }

        /// <summary>
        /// Gets or sets the vertical alignment of the option's text.
        /// </summary>
        OptionVerticalAlignment TextVerticalAlignment { get; set; }
    }
}
