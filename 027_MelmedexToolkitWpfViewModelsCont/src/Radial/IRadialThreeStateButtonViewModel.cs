namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial
{
    /// <summary>
    /// A three-state button of a radial menu.
    /// </summary>
    public interface IRadialThreeStateButtonViewModel : IRadialButtonBaseViewModel
    {
    }
}
