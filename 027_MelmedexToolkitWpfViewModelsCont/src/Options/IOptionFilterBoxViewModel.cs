namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a filter box option; views pick its template by this type.
    /// </summary>
    public interface IOptionFilterBoxViewModel : IOptionBaseViewModel
    {
    }
}
