using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for any option which is to function as an expander.
    /// </summary>
    public interface IOptionBaseExpanderViewModel : IBaseAlignableViewModel,
                                                    IBaseAlignableContentViewModel,
                                                    IBaseAlignableButtonViewModel,
                                                    IBaseAlignableButtonContentViewModel,
                                                    IOptionBaseViewModel,
                                                    IBaseImageSizeViewModel,
                                                    IBaseImageViewModel,
                                                    IBasePositionedImageViewModel,
                                                    IBaseOptionListViewModel,
                                                    IBaseExpandableViewModel,
                                                    IBaseOrientedViewModel
    {
        /// <summary>
        /// Gets or sets the type of expander to be used.
        /// </summary>
        OptionExpanderTreatment ExpanderTreatment { get; set; }

        /// <summary>
        /// Gets or sets whether to automatically expand the content when loaded.
        /// </summary>
        bool AutoExpand { get; set; }

        /// <summary>
        /// Gets or sets the direction the expander will move when expanding.
        /// </summary>
        OptionLayoutPosition ExpandDirection { get; set; }
    }
}
