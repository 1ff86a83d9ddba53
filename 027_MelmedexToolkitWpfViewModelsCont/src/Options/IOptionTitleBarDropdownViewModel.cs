namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a title bar dropdown option; views pick its template by this type.
    /// </summary>
    public interface IOptionTitleBarDropdownViewModel : IOptionBaseViewModel
    {
    }
}
