namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a tab of a tab container; views pick its template by this type.
    /// </summary>
    public interface IOptionTabItemViewModel : IOptionBaseViewModel
    {
    }
}
