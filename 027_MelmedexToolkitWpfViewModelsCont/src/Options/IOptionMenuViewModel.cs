namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a menu option; views pick its template by this type.
    /// </summary>
    public interface IOptionMenuViewModel : IOptionBaseViewModel
    {
    }
}
