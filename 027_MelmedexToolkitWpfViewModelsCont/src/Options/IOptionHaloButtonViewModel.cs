using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the halo button functioning as a radio button group contract.
    /// </summary>
    public interface IOptionHaloButtonViewModel : IOptionBaseViewModel,
                                                  IBaseAlignableViewModel,
                                                  IBaseImageSizeViewModel,
                                                  IBaseImageViewModel,
                                                  IBasePositionedImageViewModel,
                                                  IBaseButtonTreatmentViewModel,
                                                  IBaseCheckableViewModel,
                                                  IBasePinnableViewModel,
                                                  IBaseScrollViewModel
    {
        /// <summary>
        /// Gets or sets a collection of the IRadialButtonBaseViewModel options to be shown within the halo.
        /// </summary>
        ObservableCollection<IRadialButtonBaseViewModel> Options { get; set; }

        /// <summary>
        /// Gets or sets the shape for the button appearance.
        /// </summary>
        OptionHaloButtonShape ButtonShape { get; set; }

        /// <summary>
        /// Gets or sets the size of buttons to be displayed in the halo.
        /// </summary>
        OptionHaloButtonSize ButtonSize { get; set; }

        /// <summary>
        /// Gets or sets the separation treatment for the halo.
        /// </summary>
        OptionHaloSeparation HaloSeparation { get; set; }

        /// <summary>
        /// Gets or sets the size of the Halo.
        /// </summary>
        OptionHaloSize HaloSize { get; set; }

        /// <summary>
        /// Gets or sets the type of halo to be shown.
        /// </summary>
        OptionHaloType HaloType { get; set; }

        /// <summary>
        /// Gets or sets whether the halo is currently opened.
        /// </summary>
        bool Opened { get; set; }
    }
}
