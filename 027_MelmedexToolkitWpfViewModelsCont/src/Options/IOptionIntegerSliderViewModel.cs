namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a integer slider option; views pick its template by this type.
    /// </summary>
    public interface IOptionIntegerSliderViewModel : IOptionBaseViewModel
    {
    }
}
