namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial
{
    using System.Collections.Generic;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// Gives the halo options shown around a focused option.
    /// </summary>
    public interface IRadialHaloViewModelProvider
    {
        /// <summary>
        /// Gets the halo options of <paramref name="viewModel"/>, or null or none when it has no halo;
        /// the provider may change where the halo is aligned.
        /// </summary>
        IEnumerable<IRadialButtonBaseViewModel> GetOptions(IOptionBaseViewModel viewModel, ref OptionVerticalAlignment verticalAlignment);
    }
}
