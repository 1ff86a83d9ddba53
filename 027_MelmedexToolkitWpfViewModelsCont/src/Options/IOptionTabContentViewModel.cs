namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a content of a tab; views pick its template by this type.
    /// </summary>
    public interface IOptionTabContentViewModel : IOptionBaseViewModel
    {
    }
}
