namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An item of a radial menu, halo or radial flyout list; the radial controls take only such items.
    /// </summary>
    public interface IRadialButtonBaseViewModel : IOptionBaseViewModel
    {
    }
}
