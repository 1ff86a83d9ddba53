namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a item of a specialized list; views pick its template by this type.
    /// </summary>
    public interface IOptionSpecializedListItemViewModel : IOptionBaseViewModel
    {
    }
}
