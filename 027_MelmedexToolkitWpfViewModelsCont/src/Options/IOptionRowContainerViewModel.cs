namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a row container option; views pick its template by this type.
    /// </summary>
    public interface IOptionRowContainerViewModel : IOptionBaseViewModel
    {
    }
}
