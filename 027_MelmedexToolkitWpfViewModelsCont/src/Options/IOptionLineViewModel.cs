namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a line option; views pick its template by this type.
    /// </summary>
    public interface IOptionLineViewModel : IOptionBaseViewModel
    {
    }
}
