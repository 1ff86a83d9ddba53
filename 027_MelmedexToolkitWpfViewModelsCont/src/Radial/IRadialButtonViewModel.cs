namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial
{
    /// <summary>
    /// A button of a radial menu.
    /// </summary>
    public interface IRadialButtonViewModel : IRadialButtonBaseViewModel
    {
    }
}
