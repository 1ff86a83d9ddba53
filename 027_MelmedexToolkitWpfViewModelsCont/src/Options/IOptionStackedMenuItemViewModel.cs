namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a item of a stacked menu; views pick its template by this type.
    /// </summary>
    public interface IOptionStackedMenuItemViewModel : IOptionBaseViewModel
    {
    }
}
