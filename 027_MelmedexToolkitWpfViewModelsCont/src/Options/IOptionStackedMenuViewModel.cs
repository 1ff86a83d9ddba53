namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a stacked menu option; views pick its template by this type.
    /// </summary>
    public interface IOptionStackedMenuViewModel : IOptionBaseViewModel
    {
    }
}
