namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a group of line options; views pick its template by this type.
    /// </summary>
    public interface IOptionLineGroupViewModel : IOptionBaseViewModel
    {
    }
}
